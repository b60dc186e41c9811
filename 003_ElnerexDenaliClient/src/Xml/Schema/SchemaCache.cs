using System;
using System.Collections.Generic;
using Elnerex.Denali.Client.ContextBase;
using System.Xml;
using System.Xml.Schema;

namespace Elnerex.Denali.Client.Xml.Schema
{
	/// <summary>
	/// Keeps track of the schemata used for validation, and provides methods
	/// for working with the schemata.
	/// </summary>
	/// <remarks>
	/// <para>In particular, this class caches information from the schemata that
	/// is needed by SchemaElementTransformer when transforming data from the
	/// cache or services into data that may be deserialized by
	/// XmlObjectDeserializer, and from XmlObjectSerializer into data that may be
	/// stored in the cache or sent to services. For example, this class
	/// determines which elements should be pre-populated with child elements
	/// (such as when reading data from the cache), and which elements must be
	/// deserialized as a certain type.</para>
	/// <para>This class provides GetPropertyContext, which determines the
	/// context associated with an element. Elements can be in the public context,
	/// the private context, or the shared context, each of which has a namespace
	/// associated with it.</para>
	/// <para>This class also contains methods for getting the timestamp
	/// attribute name and index attribute name for child objects of a given
	/// object. For functionality unrelated to schema management, see the methods
	/// in SchemaTransformerFactory.</para></remarks>
	internal class SchemaCache
	{
		private const string ValueName = "Value";
		private const string GroupName = "Group";
		private const string ObjectName = "Object";
		private const string OneObjectName = "OneObject";
		private const string ObjectsName = "Objects";
		private const string LinkName = "Link";

		private const string ContextAnnotation = "Context";
		private const string UnindexedRepeatableAnnotation = "UnindexedRepeatableProperty";
		private const string MirroredAnnotation = "Mirrored";
		private const string ExtensionXPathAnnotation = "ExtensionXPath";
		private const string ContainingPropertyRequiredAnnotation = "ContainingPropertyRequired";
		private const string ImmutableAnnotation = "Immutable";
		private const string PerUserNoContextAnnotation = "PerUserNoContext";
		private const string TimestampedAnnotation = "Timestamped";
		private const string CacheAvailabilityAnnotation = "CacheAvailability";

		private const string TimestampAttributeNameAnnotation = "TimestampAttributeName";
		private const string UniqueIndexAttributeNameAnnotation = "UniqueIndexAttributeName";
		private const string IndexAttributeNameAnnotation = "IndexAttributeName";
		private const string UserAttributeNameAnnotation = "UserAttributeName";
		private const string AlwaysForeignAnnotation = "AlwaysForeign";
		private const string ProcessGroupWhenInitFromCacheAnnotation = "ProcessGroupWhenInitFromCache";
		private const string WithExtractsAnnotation = "WithExtracts";
		private const string SkippableAttributesAnnotation = "SkippableAttributes";
		private const string MissingUniqueIndexXPathAnnotation = "MissingUniqueIndexXPath";
		private const string ExtractAnnotation = "Extract";

		private const string NotGenericAnnotation = "NotGeneric";
		private const string PrePopulateAnnotation = "PrePopulate";
		private const string WeightedAnnotation = "Weighted";
		private const string SkippableDuringExportAnnotation = "SkippableDuringExport";
		private const string ValidForExternalRootAnnotation = "ValidForExternalRoot";
		private const string NamespacePrefixAnnotation = "NamespacePrefix";
		private const string DenaliOnlyPropertyAnnotation = "DenaliOnlyProperty";
		private const string SortByAttributeAnnotation = "SortByAttribute";
		
		private const string PropertyAnnotationsElementName = "PropertyAnnotations";
		private const string TypeAnnotationElementName = "TypeAnnotation";
		private const string ActiveValue = "active";
		private const string IsolatedValue = "isolated";
		private const string PrivateValue = "private";
		private const string SharedValue = "shared";
		private const string TrueValue = "true";
		private const string FalseValue = "false";

		private const string GlobalValue = "global";
		private const string LocalValue = "local";

		private const string PathSeparator = "/";
		private const string PathAttributeSeparator = "/@";

		/// <summary>
		/// The schema universe.
		/// </summary>
		private XmlSchemaSet _schemaSet;
		/// <summary>
		/// Specifies whether InitializeSchemas() has been called.
		/// </summary>
		private bool _schemaInitialized;

		#region Object types
		private XmlSchemaComplexType _corValueType;
		private XmlSchemaComplexType _corGroupType;
		private XmlSchemaComplexType _corObjectType;
		private XmlSchemaComplexType _corOneObjectType;
		private XmlSchemaComplexType _corObjectsType;
		private XmlSchemaComplexType _apLinkType;
		#endregion

		#region Schemata and schema-related objects
		/// <summary>
		/// The cached schema information. This dictionary's keys are object
		/// type qnames and its values map schema paths within the object type
		/// to their type information.
		/// </summary>
		private IDictionary<XmlQualifiedName, IDictionary<string, SchemaTypeInfo>> _objectSchemaCache = new Dictionary<XmlQualifiedName, IDictionary<string, SchemaTypeInfo>>();
		private IDictionary<XmlQualifiedName, IList<SchemaTypeParticle>> _schemaOrder = new Dictionary<XmlQualifiedName, IList<SchemaTypeParticle>>();
		private IDictionary<XmlQualifiedName, XmlQualifiedName> _nameToTypeDictionary = new Dictionary<XmlQualifiedName, XmlQualifiedName>();

		/// <summary>
		/// Maps a parent schema path to a list of schema paths of children.
		/// </summary>
		private IDictionary<XmlQualifiedName, IDictionary<string, IList<string>>> _objectContainersByParent = new Dictionary<XmlQualifiedName, IDictionary<string, IList<string>>>();
		/// <summary>
		/// This dictionary maps object XmlQualifiedNames to dictionaries. These
		/// dictionaries map child object type names to the paths of the elements
		/// which contain the child objects.
		/// </summary>
		private IDictionary<XmlQualifiedName, IDictionary<XmlQualifiedName, string>> _containersByObject = new Dictionary<XmlQualifiedName, IDictionary<XmlQualifiedName, string>>();
		/// <summary>
		/// Keeps track of elements that have annotations. These annotations are
		/// tracked by storing them in a dictionary named entry using their schema
		/// path. Each entry key is an XmlQualifiedName that represents an object
		/// type; the entry's value is a dictionary. The value dictionary's keys
		/// are the schema paths of schema elements residing in the object type;
		/// the value dictionary's values are annotation dictionaries. Annotation
		/// dictionaries' keys the annotation names;
		/// the annotation dictionaries' values are the annotation values.
		/// </summary>
		private Dictionary<XmlQualifiedName, Dictionary<string, Dictionary<string, string>>> _annotations = new Dictionary<XmlQualifiedName, Dictionary<string, Dictionary<string, string>>>();
		private Dictionary<XmlQualifiedName, Dictionary<string, string>> _typeAnnotations = new Dictionary<XmlQualifiedName, Dictionary<string, string>>();
		/// <summary>
		/// The list of link object type names this instance has processed.
		/// </summary>
		private IList<XmlQualifiedName> _linkTypes = new List<XmlQualifiedName>();
		#endregion

		#region Schema handling
		/// <summary>
		/// Adds the given schema to the schema cache, and updates surrounding
		/// state to reflect the added schema.
		/// </summary>
		/// <param name="schemaBytes">The schema bytes to add to this instance's
		/// schema universe.</param>
		public void AddSchema(byte[] schemaBytes)
		{
			// The set is created lazily on the first added schema, so InitializeSchemas does
			// nothing until at least one schema has been added.
			if (_schemaSet == null)
			{
				_schemaSet = new XmlSchemaSet();
				// With no resolver, includes, imports and external references in a schema are not
				// fetched; every schema they need must be added explicitly through this method.
				_schemaSet.XmlResolver = null;
			}
			using (System.IO.MemoryStream msSchema = new System.IO.MemoryStream(schemaBytes))
			{
				using (XmlTextReader xtrSchema = new XmlTextReader(msSchema))
				{
					// The reader gets no resolver either, so DTD or entity references in the
					// schema bytes are not resolved from outside the supplied bytes.
					xtrSchema.XmlResolver = null;
					// A null target namespace takes the namespace declared in the schema itself; a
					// malformed schema throws here and leaves earlier schemas in the set.
					_schemaSet.Add(null, xtrSchema);
				}
			}
		}

		/// <summary>
		/// Compiles the schemata and analyzes them.
		/// </summary>
		public void InitializeSchemas()
		{
			// Initialization runs at most once; schemas added after this point are not analyzed
			// unless DropSchemas clears the set and the flag first.
			if (_schemaSet != null && !_schemaInitialized)
			{
				InitializeSchema();
				_schemaInitialized = true;
			}
		}

		/// <summary>
		/// Clears schemas and removes all schemata information from memory.
		/// </summary>
		public void DropSchemas()
		{
			// Clearing the flag lets a later AddSchema plus InitializeSchemas compile anew.
			_schemaSet = null;
			_schemaInitialized = false;
			// Each cache gets a fresh dictionary rather than Clear(), so callers still holding the
			// old dictionaries from the properties keep the old contents.
			_annotations = new Dictionary<XmlQualifiedName, Dictionary<string, Dictionary<string, string>>>();
			// unreference XmlQualifiedNames compiled into schema objects
			_containersByObject = new Dictionary<XmlQualifiedName, IDictionary<XmlQualifiedName, string>>();
			// The order map, the element name-to-type map and the base type fields are not reset
			// here and keep their previous values.
			_linkTypes = new List<XmlQualifiedName>();
			_typeAnnotations = new Dictionary<XmlQualifiedName, Dictionary<string, string>>();
			_objectContainersByParent = new Dictionary<XmlQualifiedName, IDictionary<string, IList<string>>>();
			_objectSchemaCache = new Dictionary<XmlQualifiedName, IDictionary<string, SchemaTypeInfo>>();
		}
		
		/// <summary>
		/// Compiles the schemata and stores them for re-use.
		/// </summary>
		private void InitializeSchema()
		{
			// Process schemas
			_schemaSet.Compile();

			// Record base schema types.
			_corValueType = (XmlSchemaComplexType)_schemaSet.GlobalTypes[XmlQNameFactory.GetXmlQualifiedName(ValueName, "http://schemas.elnerex.com/DalnoRix/Core/2003")];
			_corGroupType = (XmlSchemaComplexType)_schemaSet.GlobalTypes[XmlQNameFactory.GetXmlQualifiedName(GroupName, "http://schemas.elnerex.com/DalnoRix/Core/2003")];
			_corObjectType = (XmlSchemaComplexType)_schemaSet.GlobalTypes[XmlQNameFactory.GetXmlQualifiedName(ObjectName, "http://schemas.elnerex.com/DalnoRix/Core/2003")];
			_corOneObjectType = (XmlSchemaComplexType)_schemaSet.GlobalTypes[XmlQNameFactory.GetXmlQualifiedName(OneObjectName, "http://schemas.elnerex.com/DalnoRix/Core/2003")];
			_corObjectsType = (XmlSchemaComplexType)_schemaSet.GlobalTypes[XmlQNameFactory.GetXmlQualifiedName(ObjectsName, "http://schemas.elnerex.com/DalnoRix/Core/2003")];
			_apLinkType = (XmlSchemaComplexType)_schemaSet.GlobalTypes[XmlQNameFactory.GetXmlQualifiedName(LinkName, "http://schemas.elnerex.com/DalnoRix/Application/2003")];

			// Cache a ton of stuff!
			CacheSchemaObjects();
		}

		/// <summary>
		/// Caches information and key type from the schema.
		/// </summary>
		private void CacheSchemaObjects()
		{
			// Order matters: the base type fields must already be set, because the derivation
			// checks below compare against ObjectType and LinkType.
			foreach (XmlSchemaObject schemaObject in _schemaSet.GlobalTypes.Values)
			{
				XmlSchemaComplexType complexType = schemaObject as XmlSchemaComplexType;
				if (complexType != null)
				{
					// Cache annotations
					CacheSchemaComplexTypeAnnotations(complexType);

					// Only content models that are a sequence, choice or all group are traversed;
					// simple or empty content produces no order entry and no nested paths.
					XmlSchemaGroupBase groupBase =
						complexType.ContentTypeParticle as XmlSchemaGroupBase;
					if (groupBase != null)
					{
						CacheComplexTypeOrder(complexType, groupBase);
					}

					// Derived from <core:Object />?
					if (SchemaTypeInfo.IsDerivedFrom(complexType, ObjectType))
					{
						// Assigning rather than adding lets a repeated type name overwrite its
						// entry instead of throwing.
						_objectSchemaCache[complexType.QualifiedName] = new Dictionary<string, SchemaTypeInfo>();
						// Link type?
						if (SchemaTypeInfo.IsDerivedFrom(complexType, LinkType))
						{
							_linkTypes.Add(complexType.QualifiedName);
						}
						// Process any nested elements
						if (groupBase != null)
						{
							CacheSchemaComplexTypeGroupBase(
								complexType, groupBase);
						}
					}
				}
			}
		}

		/// <summary>
		/// The first group seen for a type name wins; later calls for the same name are ignored.
		/// </summary>
		private void CacheComplexTypeOrder(XmlSchemaType complexType, XmlSchemaGroupBase groupBase)
		{
			if (!_schemaOrder.ContainsKey(complexType.QualifiedName))
			{
				_schemaOrder[complexType.QualifiedName] = new List<SchemaTypeParticle>();
				ProcessSchemaCollection(groupBase.Items, _schemaOrder[complexType.QualifiedName]);
			}
		}

		/// <summary>
		/// Builds a flat list of particles, nesting choices as their options; sequences and groups
		/// inside the collection are skipped by the branches below.
		/// </summary>
		private void ProcessSchemaCollection(XmlSchemaObjectCollection collection, System.Collections.Generic.ICollection<SchemaTypeParticle> result)
		{
			foreach (XmlSchemaObject item in collection)
			{
				XmlSchemaElement element = item as XmlSchemaElement;
				XmlSchemaAny any = item as XmlSchemaAny;
				XmlSchemaChoice choice = item as XmlSchemaChoice;

				if (element != null)
				{
					SchemaTypeParticle parameter = new SchemaTypeParticle(element.QualifiedName, element.SchemaTypeName);
					result.Add(parameter);
					// Keyed by element name only, so two elements with the same qualified name but
					// different types keep the type seen last.
					_nameToTypeDictionary[element.QualifiedName] = element.SchemaTypeName;
				}
				else if (any != null)
				{
					result.Add(new SchemaTypeParticle(SchemaTypeParticleType.Any));
				}
				else if (choice != null)
				{
					SchemaTypeParticle parameter = new SchemaTypeParticle(SchemaTypeParticleType.Choice);
					result.Add(parameter);
					// Options of a nested choice are filled recursively into the choice particle,
					// so the order list mirrors the choice structure.
					ProcessSchemaCollection(choice.Items, parameter.Options);
				}
			}
		}

		#region Class annotations

		/// <summary>
		/// Cache annotations that appear in the given XmlSchemaType instance.
		/// These annotations are scoped to the <c>xsi:annotation</c> element.
		/// </summary>
		/// <param name="complexType">The complex type whose annotations are
		/// inspected.</param>
		private void CacheSchemaComplexTypeAnnotations(XmlSchemaType complexType)
		{
			if (complexType.Annotation != null)
			{
				foreach (XmlSchemaObject schemaObject in complexType.Annotation.Items)
				{
					XmlSchemaAppInfo appInfo = schemaObject as XmlSchemaAppInfo;
					if (appInfo != null)
					{
						foreach (XmlNode markup in appInfo.Markup)
						{
							// The match is on local name only, so the element's namespace is not
							// checked.
							if (markup.LocalName.Equals(PropertyAnnotationsElementName))
							{
								Dictionary<string, Dictionary<string, string>> objectCache = new Dictionary<string, Dictionary<string, string>>();
								// A second PropertyAnnotations block on the same type replaces the
								// first instead of merging with it.
								_annotations[complexType.QualifiedName] = objectCache;

								foreach (XmlNode anno in markup.ChildNodes)
								{
									DoNode(anno, objectCache);
								}
							}
							// A TypeAnnotation without attributes is ignored entirely, leaving any
							// previous entry for the type in place.
							if ((markup.LocalName.Equals(TypeAnnotationElementName)) && (markup.Attributes.Count > 0))
							{
								var annoCache = new Dictionary<string, string>();
								_typeAnnotations[complexType.QualifiedName] = annoCache;

								foreach (XmlAttribute attr in markup.Attributes)
								{
									annoCache[attr.Name] = attr.Value;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Follows child nodes of the XmlNode in order to update the provided
		/// Dictionary.
		/// </summary>
		/// <param name="node">The XmlNode whose descendants are followed. The
		/// node affects the provided Dictionary by reflecting its attributes
		/// (attribute names for keys and attribute values for values) into the
		/// Dictionary. Then, this method is called recursively for each of this
		/// node's child nodes.</param>
		/// <param name="objectCache">The Dictionary to affect using the node
		/// and its child nodes.</param>
		private void DoNode(XmlNode node, Dictionary<string, Dictionary<string, string>> objectCache)
		{
            DoNode(node, objectCache, string.Empty);
        }

		/// <summary>
		/// Follows child nodes of the XmlNode in order to update the provided
        /// Dictionary.
		/// </summary>
		/// <param name="node">The XmlNode whose descendants are followed. The
		/// node affects the provided Dictionary by reflecting its attributes
		/// (attribute names for keys and attribute values for values) into the
		/// Dictionary. Then, this method is called recursively for each of this
		/// node's child nodes.</param>
		/// <param name="objectCache">The Dictionary to affect using the node
        /// and its child nodes.</param>
        /// <param name="keySoFar">The current key</param>
        private void DoNode(XmlNode node, Dictionary<string, Dictionary<string, string>> objectCache, string keySoFar)
        {
            // Keys are slash-joined local names from the PropertyAnnotations child downward, for
            // example a node Topic with child Title gives keys "Topic" and "Topic/Title".
            string key = keySoFar + node.LocalName;
            // Text and comment nodes have null Attributes and add no key.
            if (node.Attributes != null && node.Attributes.Count > 0)
            {
                if (!objectCache.ContainsKey(key))
                    objectCache[key] = new Dictionary<string, string>();
                foreach (XmlAttribute attr in node.Attributes)
                {
                    // Attribute names include any prefix, and a later duplicate path overwrites
                    // earlier values for the same attribute.
                    objectCache[key][attr.Name] = attr.Value;
                }
            }
            foreach (XmlNode childNode in node.ChildNodes)
            {
                DoNode(childNode, objectCache, key + @"/");
            }
        }

		#endregion

		#region Schema traversal

		private void CacheSchemaComplexTypeGroupBase(XmlSchemaType complexType, XmlSchemaGroupBase groupBase)
		{
			foreach (XmlSchemaObject element in groupBase.Items)
			{
				XmlSchemaElement schemaElement = element as XmlSchemaElement;
				if (schemaElement != null)
				{
					// Each top-level element starts with an empty path and an empty stack of types
					// already on the current descent.
					DoSchemaElement(schemaElement, complexType.QualifiedName, String.Empty, new Stack<XmlQualifiedName>());
				}
			}
		}

		private void DoSchemaElement(XmlSchemaElement element, 
			XmlQualifiedName objectTypeName, string schemaPathSoFar, Stack<XmlQualifiedName> processedTypes)
		{
			// Paths are slash-joined local names from the object type downward, for example a
			// Title element under a Group element Info gives "Info/Title".
			string elementSchemaPath = schemaPathSoFar + element.QualifiedName.Name;
			// strip any trailing / from schemaPath to be in standard form
			string trimmedSchemaPath = schemaPathSoFar.TrimEnd(new char[] { '/' });
			IDictionary<string, SchemaTypeInfo> objectTypeDictionary = _objectSchemaCache[objectTypeName];
			// The stack holds the types of the enclosing elements; an element whose type is
			// already on it is skipped entirely, which stops recursive schema types from looping
			// forever.
			if (!processedTypes.Contains(element.SchemaTypeName))
			{
				SchemaTypeInfo type = new SchemaTypeInfo(element, this);
				objectTypeDictionary[elementSchemaPath] = type;
				
				// Group, Value and all other kinds read attributes and child elements the same
				// way; only containers stop descending and instead record a container relation.
				if (type.EntryType == SchemaEntryType.Group)
				{
					CacheAttributes(element.ElementSchemaType, elementSchemaPath, objectTypeDictionary);
					CacheElements(element.ElementSchemaType, objectTypeName, elementSchemaPath, processedTypes);
				}
                else if (type.EntryType == SchemaEntryType.ObjectsContainer ||
                         type.EntryType == SchemaEntryType.SingleObjectContainer)
                {
                    // Contents of a container are not walked, so objects held inside it are
                    // cataloged under their own object type, not under this one.
                    RelatePaths(objectTypeName, trimmedSchemaPath, elementSchemaPath, type.ContainedTypeName);
                }
                else if (type.EntryType == SchemaEntryType.Value)
				{
					CacheAttributes(element.ElementSchemaType, elementSchemaPath, objectTypeDictionary);
					CacheElements(element.ElementSchemaType, objectTypeName, elementSchemaPath, processedTypes);
				}
				else
				{
					CacheAttributes(element.ElementSchemaType, elementSchemaPath, objectTypeDictionary);
					CacheElements(element.ElementSchemaType, objectTypeName, elementSchemaPath, processedTypes);
				}
			}

		}
		/// <summary>
		/// Inspect and analyze the attributes indicated by the complex type
		/// element, and update the cache with the appropriate information.
		/// </summary>
		/// <param name="schemaType"></param>
		/// <param name="schemaPath"></param>
		/// <param name="typeDictionary"></param>
		private void CacheAttributes(XmlSchemaType schemaType, string schemaPath, IDictionary<string, SchemaTypeInfo> typeDictionary)
		{
			XmlSchemaComplexType concreteComplexType = schemaType as XmlSchemaComplexType;
			if (concreteComplexType != null)
			{
				// An abstract type's own attribute uses are not read; instead every global complex
				// type derived from it contributes its attributes under the same path.
				if (!concreteComplexType.IsAbstract)
				{
					// Process the attribute uses contained in this element first
					foreach (XmlQualifiedName attributeUseName in concreteComplexType.AttributeUses.Names)
					{
						XmlSchemaAttribute attribute = concreteComplexType.AttributeUses[attributeUseName] as XmlSchemaAttribute;
						if (attribute != null)
						{
							SchemaTypeInfo attributeType = new SchemaTypeInfo(attribute);
							// Attribute paths use the slash-at separator, for example element path
							// "Info" and attribute id give "Info/@id".
							string attributeSchemaPath = schemaPath + PathAttributeSeparator + attribute.Name;
							// A later attribute with the same path replaces an earlier entry, so
							// for abstract types the last derived type scanned wins on a name
							// clash.
							typeDictionary[attributeSchemaPath] = attributeType;
						}
					}
				}
				else
				{
					foreach (XmlSchemaType subType in _schemaSet.GlobalTypes.Values)
					{
						XmlSchemaComplexType concreteSubType = subType as XmlSchemaComplexType;
						if ((concreteSubType != null) && SchemaTypeInfo.IsDerivedFrom(concreteSubType, schemaType))
						{
							// Process the attribute uses contained in this element first
							foreach (XmlQualifiedName attributeUseName in concreteSubType.AttributeUses.Names)
							{
								XmlSchemaAttribute attribute = concreteSubType.AttributeUses[attributeUseName] as XmlSchemaAttribute;
								if (attribute != null)
								{
									SchemaTypeInfo attributeType = new SchemaTypeInfo(attribute);
									string attributeSchemaPath = schemaPath + PathAttributeSeparator + attribute.Name;
									typeDictionary[attributeSchemaPath] = attributeType;
								}
							}
						}
					}
				}
			}
		}

		private void CacheElements(XmlSchemaType schemaType, XmlQualifiedName objectTypeName, string schemaPath, Stack<XmlQualifiedName> processedTypes)
		{
			XmlSchemaComplexType concreteComplexType = schemaType as XmlSchemaComplexType;
			if (concreteComplexType != null)
			{
				XmlSchemaGroupBase groupBase = concreteComplexType.ContentTypeParticle as XmlSchemaGroupBase;
				if (groupBase != null)
				{
					foreach (XmlSchemaObject element in groupBase.Items)
					{
						XmlSchemaElement schemaElement = element as XmlSchemaElement;
						if (schemaElement != null)
						{
							// The current type is pushed only for the duration of each child call,
							// so the stack always reflects the ancestors of the element being
							// processed.
							processedTypes.Push(schemaType.QualifiedName);
							// The trailing slash added here is what DoSchemaElement strips to form
							// the parent key.
							DoSchemaElement(schemaElement, objectTypeName, schemaPath + PathSeparator, processedTypes);
							processedTypes.Pop();
						}
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Updates the object-container-containee cache data structures to
		/// connect the two schema paths, deduced from the parent, child, and
		/// contained-object-type.
		/// </summary>
		/// <param name="parentPath">This container's schema path. The
		/// parentPath string should not end in a trailing '/' because it will
		/// be used as a lookup key directly.</param>
		/// <param name="childPath">This child of the container's schema path.
		/// </param>
		/// <param name="containedObjectType">The type of object contained
		/// within the container.</param>
		private void RelatePaths(XmlQualifiedName objectTypeName, string parentPath, string childPath, XmlQualifiedName containedObjectType)
		{
			if (!_objectContainersByParent.ContainsKey(objectTypeName))
			{
				_objectContainersByParent[objectTypeName] = new Dictionary<string, IList<string>>();
            }

            if (!_objectContainersByParent[objectTypeName].ContainsKey(parentPath))
			{
				_objectContainersByParent[objectTypeName][parentPath] = new List<string>();
			}

			// Duplicate child paths are not filtered, so the same path can appear twice in a
			// parent's list.
			_objectContainersByParent[objectTypeName][parentPath].Add(childPath);

			if (!_containersByObject.ContainsKey(objectTypeName))
			{
				_containersByObject[objectTypeName] = new Dictionary<XmlQualifiedName, string>();
			}
			// If two containers in one object type hold the same object type, the one processed
			// last replaces the earlier path.
			_containersByObject[objectTypeName][containedObjectType] = childPath;
		}

		#endregion


		/// <summary>
		/// Gets the namespace prefix (for a namespace URI) that has been 
		/// cached for this model element expression. This namespace URI may be
		/// a cache namespace URI, or it may be one of the remaining defined
		/// namespace URIs within the model. This method looks up the
		/// namespace prefix via the model's namespace prefix annotation.
		/// If the prefix is not cached, it returns "c" by default.
		/// </summary>
		/// <param name="typeName">The model element's type.</param>
		/// <param name="path">The path to the element within the model type.
		/// </param>
		/// <returns>The prefix that represents the namespace of this model
		/// element expression.</returns>
		public string GetNamespacePrefix(XmlQualifiedName typeName, string path)
		{
			string prefix = GetAnnotation(typeName, path, NamespacePrefixAnnotation);
			// A missing annotation and one set to an empty value both fall back to the default
			// prefix.
			if (prefix.Equals(string.Empty))
			{
				return "c";
			}
			else
			{
				return prefix;
			}
		}

		/// <summary>
		/// Gets the property's context as defined in the schema cache (via
		/// context annotations present in the schema for this instance). If a
		/// value for the context is not annotated in the schema, then this
		/// method returns public as the default value.
		/// </summary>
		/// <param name="typeName">The name of the object type for which the
		/// property is being inspected.</param>
		/// <param name="path">The schema path to the element or attribute for
		/// which we are inspecting the context</param>
		/// <returns>The property context, as annotated in the schema.</returns>
		public PropertyContext GetPropertyContext(
			XmlQualifiedName typeName, string path)
		{
			string context = GetAnnotation(typeName, path, ContextAnnotation);
			// Matching is exact and case-sensitive; any other or missing value counts as public.
			switch (context)
			{
				case ActiveValue:
					return PropertyContext.Active;
				case IsolatedValue:
					return PropertyContext.Isolated;
				case PrivateValue:
					return PropertyContext.Private;
				case SharedValue:
					return PropertyContext.Shared;
				default:
					return PropertyContext.Public;
			}
		}

		public CacheAvailability GetCacheAvailability(
			XmlQualifiedName typeName, string path)
		{
			string value = GetAnnotation(typeName, path, CacheAvailabilityAnnotation);

			// Any value other than the exact strings global or local, including absence, means no
			// availability.
			switch (value)
			{
				case GlobalValue:
					return CacheAvailability.Global;
				case LocalValue:
					return CacheAvailability.Local;
				default:
					return CacheAvailability.None;
			}
		}

		public bool IsMirrored(XmlQualifiedName typeName, string path)
		{
			string isMirrored = GetAnnotation(typeName, path, MirroredAnnotation);
			// Only the exact lowercase string true counts; other spellings and absence mean false.
			return isMirrored.Equals(TrueValue);
		}

		/// <summary>
		/// Determines whether an attribute occurs multiple times in an object
		/// and must not be transformed to the Denali cache with an index
		/// attribute
		/// </summary>
		/// <param name="typeName">The name of the object in which
		/// the attribute occurs.</param>
		/// <param name="path">The schema path to the element</param>
		/// <returns>Whether the attribute occurs multiple times in an object
		/// and is not transformed with an index attribute.</returns>
		public bool IsUnindexedRepeatableProperty(XmlQualifiedName typeName,
			string path)
		{
			string isUnindexedRepeatable = GetAnnotation(typeName, path,
				UnindexedRepeatableAnnotation);

			return isUnindexedRepeatable.Equals(TrueValue);
		}

		public bool IsValidForExternalRoot(XmlQualifiedName typeName, string path)
		{
			string isValid = GetAnnotation(typeName, path, ValidForExternalRootAnnotation);
			return isValid.Equals(TrueValue);
		}

		/// <summary>
		/// Determines whether an element has an extension attribute 
		/// </summary>
		/// <param name="typeName">The type name</param>
		/// <param name="path">The input schema path</param>
		/// <returns>Whether the element has an extension attribute</returns>
		public bool HasExtensionAttribute(XmlQualifiedName typeName, string path)
		{
			// An annotation present with an empty value is treated the same as no annotation.
			return !(GetExtensionXPath(typeName, path).Equals(string.Empty));
		}

		/// <summary>
		/// Gets the value of the extension XPath metadata attribute.
		/// </summary>
		/// <param name="typeName">The object type of the element under
		/// consideration (the containing element). If the path points to an
		/// attribute, then this is the object type of the element containing
		/// the attribute.</param>
		/// <param name="path">The path to the element.</param>
		/// <returns>The value of the extension XPath metadata attribute for the
		/// specified element, empty string if it does not exist.</returns>
		public string GetExtensionXPath(XmlQualifiedName typeName, string path)
		{
			return GetAnnotation(typeName, path, ExtensionXPathAnnotation);
		}

		/// <summary>
		/// Determines if the element or attribute can be recognized by the
		/// web service.
		/// </summary>
		/// <param name="typeName">The type name of the parent element.</param>
		/// <param name="path">The schema path to the element or
		/// attribute</param>
		/// <returns>Whether the element or attribute is a Denali-only element
		/// or attribute. If so, then the caller will need to provide an
		/// extension namespace definition and validation extension schema
		/// when it communicates with the service.</returns>
		public bool IsDenaliOnlyProperty(XmlQualifiedName typeName, string path)
		{
			string isDenaliOnly =
				GetAnnotation(typeName, path, DenaliOnlyPropertyAnnotation);

			return isDenaliOnly.Equals(TrueValue);
		}

		/// <summary>
		/// Determines if the element is a weighted element.
		/// </summary>
		/// <param name="typeName">The type name.</param>
		/// <returns>Whether the element is weighted.</returns>
		public bool IsWeighted(XmlQualifiedName typeName)
		{
			string isWeighted = GetTypeAnnotation(typeName, WeightedAnnotation);
			return isWeighted.Equals(TrueValue);
		}

		/// <summary>
		/// Returns the name of the attribute in an element by which to presort the element usually by an index attribute.
		/// </summary>
		/// <param name="typeName">The type name.</param>
		/// <returns>The name of the attribute by which an element should be sorted.</returns>
		public string GetSortByAttribute(XmlQualifiedName typeName)
		{
			return GetTypeAnnotation(typeName, SortByAttributeAnnotation);
		}

		public string GetSortByAttribute(XmlQualifiedName typeName, string elementToSort)
		{
			return GetAnnotation(typeName, elementToSort, SortByAttributeAnnotation);
		}

		/// <summary>
		/// Determines whether an element is supposed to contain a particular
		/// attribute that is required (such as a child object container.)
		/// </summary>
		/// <param name="typeName">The type name of the object</param>
		/// <param name="containingProperty">The containing property</param>
		/// <returns>Whether the containing property is required</returns>
		public bool IsContainingPropertyRequired(XmlQualifiedName typeName, string containingProperty)
		{
			string isRequiredContainingProperty =
				GetAnnotation(typeName, containingProperty,
				ContainingPropertyRequiredAnnotation);

			return isRequiredContainingProperty.Equals(TrueValue);
		}

		/// <summary>
		/// Determines whether the element is meant for any implicit
		/// transformation of the element or attribute's value during
		/// deserialization or serialization.
		/// </summary>
		/// <param name="typeName">The type name of the element.</param>
		/// <param name="elementPath">The schema path to the element.</param>
		/// <returns>Whether the element requires transformation.</returns>
		internal bool IncludeElementForAutomaticTransformation(
			XmlQualifiedName typeName, string elementPath)
		{
			string isNotGeneric = GetAnnotation(typeName, elementPath,
				NotGenericAnnotation);

			// This inverts the NotGeneric flag, so elements without the annotation are included by
			// default.
			return !isNotGeneric.Equals(TrueValue);
		}

		/// <summary>
		/// Determines whether the element is meant for pre-population whenever
		/// there is no element already present in the model upon
		/// deserialization.
		/// </summary>
		/// <param name="typeName">The type name of the element.</param>
		/// <param name="path">The schema path to the element.</param>
		/// <returns>Whether the element requires pre-population.</returns>
		internal bool PrePopulate(XmlQualifiedName typeName, string path)
		{
			string needsPrepopulation = GetAnnotation(
				typeName, path, PrePopulateAnnotation);

			return needsPrepopulation.Equals(TrueValue);
		}

		/// <summary>
		/// Determines whether the element should be immutable once saved.
		/// </summary>
		/// <param name="typeName">The type name of the element.</param>
		/// <param name="path">The schema path to the element.</param>
		/// <returns>Whether the element should be immutable once saved.</returns>
		public bool IsImmutable(XmlQualifiedName typeName, string path)
		{
			string isImmutable = GetAnnotation(typeName, path, ImmutableAnnotation);

			return isImmutable.Equals(TrueValue);
		}

		/// <summary>
		/// Determines whether the property should be treated as per user but
		/// saved with no context.
		/// </summary>
		/// <param name="typeName">The type name of the element.</param>
		/// <param name="path">The schema path to the element.</param>
		/// <returns>Whether the element should be stored as per user but saved with
		/// no context.</returns>
		public bool IsPropertyPerUserNoContext(XmlQualifiedName typeName, string path)
		{
			string isPerUserNoContext = GetAnnotation(typeName, path, PerUserNoContextAnnotation);

			return isPerUserNoContext.Equals(TrueValue);
		}

		/// <summary>
		/// Determines whether the timestamp attribute is present within the
		/// parent element.
		/// </summary>
		/// <param name="typeName">The type name.</param>
		/// <param name="path">The schema path.</param>
		/// <returns>Whether the element retains a timestamp attribute.</returns>
		public bool IsTimestamped(XmlQualifiedName typeName, string path)
		{
			string isTimestamped = GetAnnotation(typeName, path, TimestampedAnnotation);
			return isTimestamped.Equals(TrueValue);
		}

		/// <summary>
		/// Gets the timestamp attribute name.
		/// </summary>
		/// <param name="typeName">The type name.</param>
		/// <param name="path">The schema path to the element.</param>
		/// <returns>The timestamp attribute name for a child object
		/// container, or empty if it is not specified in schema.</returns>
		public string GetTimestampAttributeName(XmlQualifiedName typeName, string path)
		{
			return GetAnnotation(typeName, path, TimestampAttributeNameAnnotation);
		}

		/// <summary>
		/// Gets the unique index attribute name.
		/// </summary>
		/// <param name="typeName">The type name.</param>
		/// <param name="path">The schema path to the element.</param>
		/// <returns>The unique index attribute name, or empty if it is not
		/// specified in the schema.</returns>
		public string GetUniqueIndexAttributeName(XmlQualifiedName typeName, string path)
		{
			return GetAnnotation(typeName, path, UniqueIndexAttributeNameAnnotation);
		}

		/// <summary>
		/// Gets the index attribute name.
		/// </summary>
		/// <param name="typeName">The type name.</param>
		/// <param name="path">The schema path to the element.</param>
		/// <returns>The index attribute name.</returns>
		public string GetIndexAttributeName(XmlQualifiedName typeName, string path)
		{
			return GetAnnotation(typeName, path, IndexAttributeNameAnnotation);
		}

		/// <summary>
		/// Gets the user attribute name.
		/// </summary>
		/// <param name="typeName">The type name.</param>
		/// <param name="path">The schema path to the element.</param>
		/// <returns>The user attribute name.</returns>
		public string GetUserAttributeName(XmlQualifiedName typeName, string path)
		{
			return GetAnnotation(typeName, path, UserAttributeNameAnnotation);
		}

		/// <summary>
		/// Determines whether an element may be skipped during export.
		/// </summary>
		/// <param name="typeName">The type name of the parent element.</param>
		/// <param name="path">The schema path to the element</param>
		/// <returns>Whether the element or attribute is annotated as
		/// skippable during export.</returns>
		public bool IsSkippableDuringExport(XmlQualifiedName typeName, string path)
		{
			string isSkippableDuringExport =
				GetAnnotation(typeName, path, SkippableDuringExportAnnotation);

			return isSkippableDuringExport.Equals(TrueValue);
		}

		/// <summary>
		/// @deprecated Obtains this cache's value for the AlwaysForeign metadata
		/// element.
		/// </summary>
		/// <param name="typeName">The type name of the parent element.</param>
		/// <param name="path">The schema path to the element.</param>
		/// <returns>The value of the AlwaysForeign metadata element, false if
		/// it does not exist.</returns>
		public bool IsAlwaysForeign(XmlQualifiedName typeName, string path)
		{
			string alwaysForeign = GetAnnotation(
				typeName, path, AlwaysForeignAnnotation);

			// A mirrored element is always reported as foreign even without the AlwaysForeign
			// annotation.
			return alwaysForeign.Equals(TrueValue) || IsMirrored(typeName, path);
		}

		/// <summary>
		/// Determines whether group properties get pre-populated in the
		/// ElementPropertyCache.
		/// </summary>
		/// <param name="typeName">The type name of the parent element.</param>
		/// <param name="path">The schema path to the element.</param>
		/// <returns>The value of the ProcessGroupWhenInitFromCache metadata
		/// element, defaulted to false.</returns>
		public bool ProcessGroupWhenInitFromCache(XmlQualifiedName typeName, string path)
		{
			string pgWhenInitFromCache = GetAnnotation(
				typeName, path, ProcessGroupWhenInitFromCacheAnnotation);

			return pgWhenInitFromCache.Equals(TrueValue);
		}

		/// <summary>
		/// @Deprecated Gets the UnifiedModelDataAccessWrapper schema path of the element with
		/// WithExtracts metadata element.
		/// </summary>
		/// <param name="typeName">The type name of the parent element.</param>
		/// <param name="path">The schema path to the element.</param>
		/// <returns>The schema path in service mode.</returns>
		public string GetWithExtracts(XmlQualifiedName typeName, string path)
		{
			return GetAnnotation(typeName, path, WithExtractsAnnotation);
		}

		/// <summary>
		/// Gets the skippable attributes.
		/// </summary>
		/// <param name="typeName">The type name of the parent element.</param>
		/// <param name="path">The schema path to the element.</param>
		/// <returns>The comma-separated list of attribute names.</returns>
		public string GetSkippableAttributes(XmlQualifiedName typeName, string path)
		{
			return GetAnnotation(
				typeName, path, SkippableAttributesAnnotation);
		}

		/// <summary>
		/// @Deprecated Gets the missing unique index XPath metadata element
		/// value.
		/// </summary>
		/// <param name="typeName">The type name of the parent element.</param>
		/// <param name="path">The schema path to the element.</param>
		/// <returns>The value of the MissingUniqueIndexXPath metadata element,
		/// empty if it does not exist.</returns>
		public string GetMissingUniqueIndexXPath(XmlQualifiedName typeName, string path)
		{
			return GetAnnotation(typeName, path, MissingUniqueIndexXPathAnnotation);
		}

		/// <summary>
		/// @Deprecated Gets the extract metadata element value.
		/// </summary>
		/// <param name="typeName">The type name of the parent element.</param>
		/// <param name="path">The schema path to the element.</param>
		/// <returns>The value of the Extract metadata element, empty if it does
		/// not exist.</returns>
		public string GetExtract(XmlQualifiedName typeName, string path)
		{
			return GetAnnotation(typeName, path, ExtractAnnotation);
		}

		/// <summary>
		/// Gets the value of the specified metadata attribute at the specified
		/// element.
		/// </summary>
		/// <param name="complexTypeName">The object type of the element under
		/// consideration (the containing element). If the path points to an
		/// attribute, then this is the object type of the element containing
		/// the attribute.</param>
		/// <param name="propertyPath">The path to the element.</param>
		/// <param name="annotationName">The name of the metadata attribute.
		/// </param>
		/// <returns>The value of the specified metadata attribute for the
		/// specified element. If these values are not specified, returns empty.
		/// </returns>
		public string GetAnnotation(XmlQualifiedName complexTypeName, string propertyPath, string annotationName)
		{
			// Each lookup is a plain key match on the exact path string, so a path with a trailing
			// slash or different separator finds nothing and returns empty.
			if (_annotations.ContainsKey(complexTypeName)
				&& _annotations[complexTypeName].ContainsKey(propertyPath)
				&& _annotations[complexTypeName][propertyPath].ContainsKey(annotationName))
			{
				return _annotations[complexTypeName][propertyPath][annotationName];
			}
			return string.Empty;
		}

		public string GetTypeAnnotation(XmlQualifiedName complexTypeName, string annotationName)
		{
			if (_typeAnnotations.ContainsKey(complexTypeName)
				&& _typeAnnotations[complexTypeName].ContainsKey(annotationName))
			{
				return _typeAnnotations[complexTypeName][annotationName];
			}
			return string.Empty;
		}

		/// <summary>
		/// Determines whether the element with the specified object type is a
		/// link type.
		/// </summary>
		/// <param name="objectType">Object type of the element.</param>
		/// <returns>Whether the element with the specified object type is a
		/// link type.</returns>
		public bool IsLink(XmlQualifiedName objectType)
		{
			if (_linkTypes.Contains(objectType))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the value type.
		/// </summary>
		public XmlSchemaComplexType ValueType
		{
			get
			{
				return _corValueType;
			}
		}

		/// <summary>
		/// Gets the group type.
		/// </summary>
		public XmlSchemaComplexType GroupType
		{
			get
			{
				return _corGroupType;
			}
		}

		/// <summary>
		/// Gets the object type.
		/// </summary>
		public XmlSchemaComplexType ObjectType
		{
			get
			{
				return _corObjectType;
			}
		}

		/// <summary>
		/// Gets the one object type.
		/// </summary>
		public XmlSchemaComplexType OneObjectType
		{
			get
			{
				return _corOneObjectType;
			}
		}

		/// <summary>
		/// Gets the objects type.
		/// </summary>
		public XmlSchemaComplexType ObjectsType
		{
			get
			{
				return _corObjectsType;
			}
		}

		/// <summary>
		/// Gets the link type.
		/// </summary>
		public XmlSchemaComplexType LinkType
		{
			get
			{
				return _apLinkType;
			}
		}

		/// <summary>
		/// Gets the dictionary of available object Type
		/// </summary>
		internal IDictionary<XmlQualifiedName, IDictionary<string, SchemaTypeInfo>> ObjectTypes
		{
			get
			{
				return _objectSchemaCache;
			}
		}

		internal IDictionary<XmlQualifiedName, IDictionary<XmlQualifiedName, string>> ContainersByObject
		{
			get
			{
				return _containersByObject;
			}
		}

		/// <summary>
		/// Gets the dictionary mapping object containers to their contained object contents.
		/// </summary>
		public IDictionary<XmlQualifiedName, IDictionary<string, IList<string>>> ObjectContainersByParent
		{
			get
			{
				return _objectContainersByParent;
			}
		}

		/// <summary>
		/// Gets the dictionary of annotations.
		/// </summary>
		private Dictionary<XmlQualifiedName, Dictionary<string, Dictionary<string, string>>> Annotations
		{
			get
			{
				return _annotations;
			}
		}

		/// <summary>
		/// Gets the available link object types from the schema.
		/// </summary>
		public IList<XmlQualifiedName> LinkTypes
		{
			get
			{
				return _linkTypes;
			}
		}

		/// <summary>
		/// Gets the schema set used by this cache.
		/// </summary>
		public XmlSchemaSet SchemaSet
		{
			get
			{
				return _schemaSet;
			}
		}

		public IDictionary<XmlQualifiedName, XmlQualifiedName> NameToTypeDictionary
		{
			get
			{
				return _nameToTypeDictionary;
			}
		}

		public IDictionary<XmlQualifiedName, IList<SchemaTypeParticle>> SchemaOrder
		{
			get
			{
				return _schemaOrder;
			}
		}
	}
}

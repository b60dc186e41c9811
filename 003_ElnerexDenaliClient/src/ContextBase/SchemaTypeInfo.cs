namespace Elnerex.Denali.Client.ContextBase
{
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Schema;

    /// <summary>
    /// Holds cached info about types in the M0 schema.
    /// </summary>
    internal struct SchemaTypeInfo
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SchemaTypeInfo struct based on
        /// an element in the schema. This will cache info about whether
        /// that element is a group, simple value, or container, and data about
        /// the types of items stored in the container, if any.
        /// </summary>
        /// <param name="element">A root type element being parsed.</param>
        public SchemaTypeInfo(XmlSchemaElement element)
        {
            // The type name starts from the resolved schema type here; the simple and abstract
            // branches below replace it with the declared type name instead.
            _typeName = element.ElementSchemaType.QualifiedName;
            _elementName = element.QualifiedName;
            _containedTypeName = null;

            // Order matters: group and value checks run first and return early, so a type matching
            // several bases is classified by the first match.
            if (XmlSchemaType.IsDerivedFrom(element.ElementSchemaType, ModelObject.GroupComplexType, XmlSchemaDerivationMethod.None))
            {
                _entryType = SchemaEntryType.Group;
                return;
            }

            if (XmlSchemaType.IsDerivedFrom(element.ElementSchemaType, ModelObject.ValueComplexType, XmlSchemaDerivationMethod.None))
            {
                _entryType = SchemaEntryType.Value;
                return;
            }

            bool oneObject = XmlSchemaType.IsDerivedFrom(
                element.ElementSchemaType,
                ModelObject.OneObjectComplexType,
                XmlSchemaDerivationMethod.None);

            bool manyObject = XmlSchemaType.IsDerivedFrom(
                element.ElementSchemaType,
                ModelObject.ObjectsComplexType,
                XmlSchemaDerivationMethod.None);

            // When a type derives from both container bases, the single-object classification
            // wins.
            if (oneObject || manyObject)
            {
                if (oneObject)
                {
                    _entryType = SchemaEntryType.SingleObjectContainer;
                }
                else
                {
                    // Default ObjectsContainer for ObjectsComplexType or any type derived from it
                    _entryType = SchemaEntryType.ObjectsContainer;
                }

                // Only the first item of a sequence or choice is read; if the content is not a
                // group, or the first item is not an element, the contained type name stays null.
                XmlSchemaComplexType objectContainingType = element.ElementSchemaType as XmlSchemaComplexType;

                if (objectContainingType != null)
                {
                    XmlSchemaGroupBase groupBaseType = objectContainingType.ContentTypeParticle as XmlSchemaGroupBase;
                    if (groupBaseType != null)
                    {
                        // Items[0] throws if the group has no items, since nothing checks the
                        // count first.
                        XmlSchemaElement innerElement = groupBaseType.Items[0] as XmlSchemaElement;
                        if (innerElement != null)
                        {
                            // SchemaTypeName is the declared type reference, so an inner element
                            // with an anonymous inline type yields an empty qualified name rather
                            // than null.
                            _containedTypeName = innerElement.SchemaTypeName;
                        }
                    }
                }
            }
            else
            {
                XmlSchemaComplexType complexElementType = element.ElementSchemaType as XmlSchemaComplexType;

                // Abstract complex types that match none of the known bases are kept apart from
                // simple elements so callers can tell them from plain values.
                if (complexElementType != null && complexElementType.IsAbstract)
                {
                    _entryType = SchemaEntryType.AbstractElement;
                    _typeName = element.SchemaTypeName;
                    _elementName = element.QualifiedName;
                    return;
                }

                _entryType = SchemaEntryType.SimpleElement;
                _typeName = element.SchemaTypeName;
                _elementName = element.QualifiedName;
            }
        }

        /// <summary>
        /// Initializes a new instance of the SchemaTypeInfo struct based on
        /// an attribute in the schema. This will cache info about whether
        /// we know this attribute to be required, and what type the value is.
        /// </summary>
        /// <param name="attribute">An attribute being parsed.</param>
        public SchemaTypeInfo(XmlSchemaAttribute attribute)
        {
            // Attributes never carry a contained type, so the contained name is always null for
            // them.
            _entryType = SchemaEntryType.Attribute;
            _typeName = attribute.SchemaTypeName;
            _elementName = attribute.QualifiedName;
            _containedTypeName = null;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets what class of schema entry this is, derived automatically from
        /// its base type.
        /// </summary>
        public SchemaEntryType EntryType
        {
            get { return _entryType; }
        }

        /// <summary>
        /// Gets the name of the element type a container will contain.
        /// </summary>
        public XmlQualifiedName ContainedTypeName
        {
            get { return _containedTypeName; }
        }

        /// <summary>
        /// Gets the name of this element's type in the schema document.
        /// </summary>
        public XmlQualifiedName TypeName
        {
            get { return _typeName; }
        }

        /// <summary>
        /// Gets the name of this element as it is used in nested
        /// elements and attributes.
        /// </summary>
        public XmlQualifiedName ElementName
        {
            get { return _elementName; }
        }

        #endregion Properties

        #region Fields

        // Private variables
        private SchemaEntryType _entryType;
        private XmlQualifiedName _containedTypeName;
        private XmlQualifiedName _typeName;
        private XmlQualifiedName _elementName;

        #endregion Fields
    }
}

using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using Elnerex.Denali.Client.Xml;
using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Client.Xml.Schema;

namespace Elnerex.Denali.Client.ContextBase
{
    /// <summary>
    /// This is a common model object class to represent a single model object of any type.
    /// The class makes no distinction between a DalnoRix model object and a Elnerex Cloud model object, as
    /// everything common to both types is here, with retrieval of schema entries contextualized via the type name.
    /// Given the context of Web services we wouldn't be able to reap much benefit from distinct class types.
    /// </summary>
    internal class ModelObject
    {
        /// <summary>
        /// Filled on first use by MySchema from the schema cache's ObjectTypes entry for TypeName;
        /// it is never refreshed after that, so the type name must be set before any schema lookup
        /// runs.
        /// </summary>
        private IDictionary<string, SchemaTypeInfo> _mySchemaCache;
        
        /// <summary>
        /// Lock object
        /// </summary>
        private static object _comparerGuard = new object();

        /// <summary>
        /// This defines how wide the weights are spaced apart from each other. We will begin to
        /// typically weigh in at 0 and spread out on both sides of that. This allows us space to 
        /// reweigh / rebalance our weights and leave space for the inevitable insertions. We use
        /// 2^32 here.
        /// </summary>
        private const long WeightIncrement = 4294967296L;
        
        /// <summary>
        /// This is the maximum amount of siblings we will be allowd to set a weight for using
        /// the function to equidistantly weigh a set of siblings.
        /// </summary>
        private const long WeightCountMaximum = 4294967295L;

        /// <summary>
        /// Namespace of the application schema elements.
        /// </summary>
        private const string ApplicationNamespaceName = "http://schemas.elnerex.com/DalnoRix/Application/2003";

        /// <summary>
        /// Category used for log entries of this class.
        /// </summary>
        private const string LogCategory = "XSLT";

        // The actual well-known string names of relationship and icon marker
        public const string RelationshipName = "Relationship";
        public const string IconMarkerElementName = "IconMarker";
        public const string StockIconMarkerElementName = "StockIconMarker";
        public const string CustomIconMarkerElementName = "CustomIconMarker";
        public const string IconElementName = "Icon";
        public const string IconsElementName = "Icons";
        public const string IconMarkersElementName = "IconMarkers";
        
        /// <summary>
        /// Pre-computing various separators so that we don't keep paying for
        /// them every time we run across.
        /// </summary>
        public const string PathSeparator = "/";
        public const string Dot = ".";
        public const string PathAttributeSeparator = "/@";

        /// <summary>
        /// Globally unique identifier
        /// </summary>
        protected Guid _id;

        /// <summary>
        /// Saving the string representation of the id object
        /// </summary>
        protected string _idString;

        /// <summary>
        /// Weighted list of like siblings.
        /// Just an unsorted list of items identical except for weight.
        /// Rebalance relies on these being siblings for effective operation.
        /// </summary>
        private List<ModelObject> _siblings;

        /// <summary>
        /// Parent ModelObject (can be null).
        /// </summary>
        protected ModelObject _parent;

        /// <summary>
        /// The records the name of the entry containing the particular simple
        /// object. The key in the dictionary is the name of the container
        /// property and the list contains all the SimpleObject instances with
        /// that same container property name.
        /// </summary>
        protected IDictionary<XmlQualifiedName, List<ModelObject>> _objectsByContainingProperty = new Dictionary<XmlQualifiedName, List<ModelObject>>();

        /// <summary>
        /// This is a list of simple objects that were part of a rebalance.
        /// This list is used by the exporter to ensure that newly weighted
        /// objects during an import can be properly fed to the ascend properties
        /// exporter. The alternative is to gather these objects from the indexer
        /// but it's expensive and complicated to do so.
        /// </summary>
        protected List<ModelObject> _rebalancedObjects;
        
        /// <summary>
        /// Used by the indexer to record the handle of the node it belongs to.
        /// </summary>
        protected int _handle;
        
        /// <summary>
        /// Made into an instance variable because it's constant between types
        /// </summary>
        private SchemaCache _schemaCache;
        
        /// <summary>
        /// The complex type of this object.
        /// </summary>
        private XmlQualifiedName _complexTypeName;
        
        /// <summary>
        /// A queue of enumerators from the indexer over the named set of groups
        /// used by instances of the model. The queue will contain only one set
        /// of enumerators until a new group property is finds while in 
        /// mid-process of another group. When the group has been overlapped like
        /// this it will move the group to this queue and treat the new group
        /// and properties as the current
        /// </summary>
        private Stack<IEnumerator<ModelGroup>> _groupEnumeratorStack;

        /// <summary>
        /// An enumerator from the indexer over the named set containing all the
        /// initial object values of the model.
        /// </summary>
        private IEnumerator<ModelValue> _valueEnumerator;

        /// <summary>
        /// An enumerator on the list of schema entry names for object objects
        /// whose parent is this model object
        /// </summary>
        private IEnumerator<XmlQualifiedName> _objectObjectsPropertiesEnumerator;

        /// <summary>
        /// Used to remember which object relationships were last sent to consumers.
        /// </summary>
        private int _currentRelationshipIndex;
 
        /// <summary>
        /// Used by DalnoRix to store the position of the object.  Should be 
        /// rebalanced on import by the central update engine.
        /// </summary>
        private long _weight;

        /// List of children relationships for this object if its type is one of the following:
        /// TopicID, TopicLocalID, SubtopicID, SubtopicLocalID, DependencyID, DependencyLocalID           
        private List<ModelRelationship> _relationships;
        
        /// <summary>
        /// Nested nested eunmarability names and names of contained groups
        /// including indexes on the groups to sort out multiple possible values.
        /// </summary>
        private Dictionary<string, ModelGroup> _groups;
        
        /// <summary>
        /// Names of contained property elements with simple values containing smpl in this model object.
        /// </summary>
        private List<ModelValue> _values;
        
        /// <summary>
        /// Lazy creation of the sorting comparer
        /// </summary>
        private static ModelObjectComparer _comparer;

        /// <summary>
        /// Single object constructor. Will load object with passed id and parent.
        /// </summary>
        /// <param name="id">
        /// This will hold a given single object's reference id.
        /// </param>
        /// <param name="parent">
        /// The object that this will be added to.
        /// </param>
        /// <param name="handle">
        /// The channel-based unique internal handle given to this object.
        /// </param>
        public ModelObject(Guid id, ModelObject parent, ChannelHandle handle, SchemaCache schemaCache)
        {
            // The id is kept twice: as a Guid for dictionary keys and as a Base64 string, which
            // logging uses and which the comparer uses to break ties between equal weights.
            _id = id;
            // Sixteen Guid bytes always encode to a 24-character Base64 string ending in "==", so
            // every IdString has the same length.
            _idString = Convert.ToBase64String(_id.ToByteArray());
            _parent = parent;
            // Only the integer handle is stored, not the ChannelHandle object itself.
            _handle = handle.GetHandle;
            _schemaCache = schemaCache;
        }

        /// <summary>
        /// Single object constructor. Will load object with passed id and parent.
        /// </summary>
        /// <param name="id">
        /// This will hold a given single object's reference id.
        /// </param>
        /// <param name="parent">
        /// The object that this will be added to.
        /// </param>
        /// <param name="handle">
        /// The channel-based unique internal handle given to this object.
        /// </param>
        public ModelObject(Guid id, ModelObject parent, ChannelHandle handle, XmlQualifiedName complexTypeName, SchemaCache schemaCache)
            : this(id, parent, handle, schemaCache)
        {
            // This constructor must be used whenever TypeName is needed, because the shorter
            // constructor leaves the complex type name null and every schema lookup keys on it.
            _complexTypeName = complexTypeName;
            DenaliApplication.LogWriter.Log(LogLevel.LogDebug, LogCategory, delegate
            {
                // The log message is built inside the delegate, so the string formatting only
                // happens if the log writer calls the delegate.
                string msg = string.Format("{2}: New Model Object {0} {1}", TypeName.Name, _idString, _handle);
                return LogFormatter.LogWithDescription(LogLevel.LogDebug, msg, LogCategory, msg);
            });
        }

        /// <summary>
        /// Create a weight by its position.
        /// Sets the weight of this object to a weight based on its supplied
        /// position in a sequence of an identical number of siblings.
        /// </summary>
        /// <param name="position">
        /// Position within the total count at which we're setting.
        /// </param>
        /// <param name="count">
        /// Total count of siblings being set.
        /// </param>
        /// <returns>
        /// The weight of this object (just for convenience for the caller)
        /// </returns>
        public long WeightByPositionAndCount(long position, long count)
        {
            // There is a limit on how many interleaved values there can be
            // between the existing values. To ensure one is made available
            // between new and old values we limit the count to
            // uint.MaxValue
            if (count > WeightCountMaximum)
            {
                // The count is checked before any weight is written, so an oversized count leaves
                // the existing weight unchanged.
                throw new InvalidOperationException(Resources.ErrorWeightingCountExceededMax);
            }
            // We need the position in relation to the total count we're
            // itemizing. We subtract one, to get zero based index for the
            // position and half of the count as we want the weight to be
            // 0-based and not a index within the total range of weights.
            // Finally we multiply by the WeightIncrement to give us a weight
            // that fits between the weighting space we defined.
            _weight = (position - 1 - (count / 2)) * WeightIncrement;
            // Example: count 4 gives positions 1 to 4 the multipliers -2, -1, 0 and 1, so the
            // weights are -2*2^32, -2^32, 0 and 2^32. The weights are centred on zero and spaced
            // 2^32 apart.
            return _weight;
        }

        /// <summary>
        /// Weights the object equidistantly between itself and either it's
        /// neighbor or the end of the weighting space.
        /// </summary>
        /// <param name="position">
        /// Position within the sorted siblings, if less than zero it's the front
        /// of the child list. If it's equal to or larger than the number of
        /// siblings it's going to be at the end of the child list.
        /// </param>
        public bool WeightByPosition(int position)
        {
            // Assume we don't need a rebalance
            bool rebalance = false;

            // If there are no siblings lined up to give us a weighting 
            // bracket we will weigh this object at the center.
            bool hasItemInSiblings = false;
            // With no sibling list the weight is left unchanged and no rebalance is reported.
            if (Siblings != null)
            {
                // This object is taken out of the list while its neighbours are measured, so the
                // position indexes refer only to the other siblings. It is put back afterwards.
                if (Siblings.Contains(this))
                {
                    hasItemInSiblings = true;
                    Siblings.Remove(this);
                }
                // When this object is the only member, it is placed at the centre of the weight
                // space.
                if (Siblings.Count == 0)
                {
                    _weight = 0;
                }
                else
                {
                    // The gap is computed as an unsigned value so that wide spans, which overflow
                    // a signed long, still compare correctly against WeightIncrement.
                    ulong diff;
                    // If the position is zero or less we're going to be at the
                    // front end of the child list we're going to weigh it a
                    // a distance from the minimum weight value.
                    if (position <= 0)
                    {
                        // We calculate the weighting diff and provide a default
                        // weight based on the larger of the diff or the constant
                        // weight value.
                        diff = (ulong)(Siblings[0].Weight - long.MaxValue);
                        // The front case measures the gap with long.MaxValue, while the back case
                        // below measures it with the list's minimum and maximum bounds.
                        if (diff > WeightIncrement) // 2^32
                        {
                            // The new weight is placed one full increment below the first sibling.
                            _weight = Siblings[0].Weight - WeightIncrement;
                        }
                        else if (diff > 0)
                        {
                            // Here the gap is halved and added to long.MinValue instead of being
                            // offset from the first sibling.
                            _weight = long.MinValue + ((long)diff / 2);
                        }
                        else
                        {
                            // Not enough space between the minimum and the
                            // weighted latest child in the siblings to add,
                            // we need a rebalance before calling it complete.
                            rebalance = true;
                        }
                    }
                    // If it's greater than or equal to the number of siblings it's
                    // going to be at the end of the list, so that's handled here
                    else if (position >= Siblings.Count)
                    {
                        // This is the distance from the last sibling to long.MaxValue. It is zero
                        // only when the last weight is already at the maximum.
                        diff = (ulong)(long.MaxValue - Siblings[Siblings.Count - 1].Weight);
                        if (diff > WeightIncrement) // 2^32
                        {
                            // The new weight is placed one full increment after the last sibling,
                            // which leaves the same room for later inserts as a rebalance does.
                            _weight = Siblings[Siblings.Count - 1].Weight + WeightIncrement;
                        }
                        else if (diff > 0)
                        {
                            // The new weight is placed halfway between the last sibling and
                            // long.MaxValue.
                            _weight = Siblings[Siblings.Count - 1].Weight + ((long)diff / 2);
                        }
                        else
                        {
                            // Not enough space between the maxium and the 
                            // weighted latest child in the siblings to add,
                            // we need a rebalance before calling it complete.
                            rebalance = true;
                        }
                    }
                    // And finally if the position falls somewhere between the 
                    // endpoints and the child ordinal number we're going to 
                    // insert ourselves right before that position.
                    else
                    {
                        // We're going to be inserted in the list the position 
                        // indicates. So we need to get ourselves positioned 
                        // right before the object of that position. We do that
                        // by finding the distance between the preceding object
                        // and the object in the position we're trying to insert.
                        diff = (ulong)(Siblings[position].Weight - Siblings[position - 1].Weight);
                        // The gap must be at least 2 so that a distinct integer exists between the
                        // neighbours. For example, neighbours at 10 and 14 give 12, while 10 and
                        // 11 force a rebalance.
                        if (diff > 1)
                        {
                            // Integer halving of the gap puts the new weight at the midpoint, or
                            // just below it when the gap is odd.
                            _weight = Siblings[position - 1].Weight + ((long)diff / 2);
                        }
                        else
                        {
                            // Not enough space between the preceding and the
                            // one in the requested position.
                            rebalance = true;
                        }
                    }
                }
                // The object is added back only if it was present at the start. A caller that has
                // not yet added it must add it itself.
                if (hasItemInSiblings)
                {
                    // The object is appended at the end, and the sort below moves it to its place
                    // by weight.
                    Siblings.Add(this);
                }
                // Update our sorted container now
                Siblings.Sort(Comparer);
            }
            // Return the rebalance flag
            return rebalance;
        }

        /// <summary>
        /// This is the much more effecient version of removing a self. It doesn't rely on
        /// any DalnoRix specific stuff so its inherited behaviour should work for all
        /// client/cloud model objects.
        /// </summary>
        /// <param name="modelObjects">This stores the list of model objects
        /// for later removal</param>
        /// <param name="relationships">This stores the list of relationship
        /// model objects for later removal</param>
        public virtual void RemoveSelf(Dictionary<Guid, ModelObject> modelObjects, List<ModelRelationship> relationships)
        {
            // The removal is logged before any data structures change.
            DenaliApplication.LogWriter.Log(LogLevel.LogDebug, LogCategory, delegate
            {
                string msg = string.Format("{2}: Remove {0} {1}", TypeName.Name, IdString, _handle);
                return LogFormatter.LogWithDescription(LogLevel.LogDebug, msg, LogCategory, msg);
            });
            // Here we find this object and remove it from the collection
            modelObjects.Remove(_id);
            
            // Now get all the single objects in the object structures and call remove on them as well.
            // Then the end result will be this objet being removed from it's parent.
            foreach (List<ModelObject> simpleObjects in _objectsByContainingProperty.Values)
            {
                // Child removal calls back into this object's RemoveChild, which edits these
                // lists, so the loop iterates over a snapshot array.
                ModelObject[] simpleObjectArray = new ModelObject[simpleObjects.Count];
                // List is being modified, so don't try and use the collection.
                simpleObjects.CopyTo(simpleObjectArray);
                foreach (ModelObject simpleObject in simpleObjectArray)
                {
                    // Removal is depth first: descendants are removed from modelObjects before
                    // this object is detached from its parent.
                    simpleObject.RemoveSelf(modelObjects, relationships);
                }
            }
            // This only removes this object if this object is not a parent
            if (Parent != null)
            {
                // Detaching from the parent empties it from every containing-property list the
                // parent holds, which also affects any sibling list that shares that list.
                Parent.RemoveChild(this);
            }
            // Now get all the contained objects in the objects structures and 
            // call remove on them as well. Then the end result will be this
            // object being removed from it's parents collections
            if (_relationships != null)
            {
                // Each relationship's RemoveSelf can edit this _relationships list through
                // RemoveChild, so a copy is iterated.
                ModelRelationship[] relationshipArray = new ModelRelationship[_relationships.Count];
                // List is being modified, so don't try and use the collection.
                _relationships.CopyTo(relationshipArray);
                foreach (ModelRelationship relationship in relationshipArray)
                {
                    // The shared relationships list argument is passed through unchanged, exactly
                    // as received.
                    relationship.RemoveSelf(modelObjects, relationships);
                }
                // The list is cleared only after every relationship has been processed, so later
                // lookups see no relationships.
                _relationships = null;
            }
        }

        /// <summary>
        /// This function removes a child topic from it's parent.
        /// </summary>
        /// <param name="modelObject">the child to remove from the parent</param>
        public virtual void RemoveChild(ModelObject modelObject)
        {
            // The object is removed from every containing-property list because the caller does
            // not say which property holds it. A list that does not contain it is unaffected.
            foreach (List<ModelObject> children in _objectsByContainingProperty.Values)
            {
                children.Remove(modelObject);
            }

            // Relationships are tracked separately, so a relationship child also has to be removed
            // from _relationships.
            ModelRelationship modelObjectAsRelationship = modelObject as ModelRelationship;
            if (_relationships != null && modelObjectAsRelationship != null)
            {
                _relationships.Remove(modelObjectAsRelationship);
            }
        }

        /// <summary>
        /// Returns relationship ids one per call, in list order, and returns Guid.Empty once the
        /// list is exhausted or missing. The cursor is never reset.
        /// </summary>
        public Guid GetNextRelationshipId()
        {
            if (_relationships == null || _currentRelationshipIndex >= _relationships.Count)
            {
                return Guid.Empty;
            }

            // The cursor is advanced after reading, and removing a relationship can shift later
            // ids under it.
            return _relationships[_currentRelationshipIndex++].Id;
        }

        /// <summary>
        /// Will add the passed in simple object only if the object's handle doesn't already exist.
        /// </summary>
        /// <param name="simpleObject">Object to be added.</param>
        /// <param name="containingProperty">The name of the container property element that holds simpleObject. This may be the object's root element.</param>
        public virtual void AddModelObject(ModelObject simpleObject, XmlQualifiedName containingProperty)
        {
            // The list for a property is created on first use and then shared by every child
            // stored under that property.
            if (!_objectsByContainingProperty.Keys.Contains(containingProperty))
            {
                _objectsByContainingProperty.Add(containingProperty, new List<ModelObject>());
            }
            _objectsByContainingProperty[containingProperty].Add(simpleObject);
            // Every child under the same property gets the same list instance, so a sort or edit
            // through one child's Siblings changes them all. The summary mentions a handle check
            // that this method does not perform.
            simpleObject.Siblings = _objectsByContainingProperty[containingProperty];
        }

        /// <summary>
        /// This is a shortcut method to weigh all sibling weights a common distance from each other
        /// primarily after a newly timestamped object has been added or any operation that
        /// would leave any of the siblings having an identical weight.
        /// </summary>
        /// <param name="propertyName">Property in the object whose siblings to rebalance</param>
        internal void Rebalance(XmlQualifiedName propertyName)
        {
            // Positions here are 1-based, which matches the "position - 1" step in
            // WeightByPositionAndCount.
            for (int i = 1; i <= _objectsByContainingProperty[propertyName].Count; i++)
            {
                ModelObject child = _objectsByContainingProperty[propertyName][i - 1];
                // An equidistant rebalance can throw when there are more than WeightCountMaximum
                // siblings. Weights that were assigned before the throw are kept.
                child.WeightByPositionAndCount(i, _objectsByContainingProperty[propertyName].Count);
            }
            // Sort the weights that have actually changed, so we can just
            // persist the sorted objects back only
            _objectsByContainingProperty[propertyName].Sort(Comparer);
            // This stores a reference to the live sibling list, not a copy, so later edits to that
            // list show up in _rebalancedObjects.
            _rebalancedObjects = _objectsByContainingProperty[propertyName];
        }
        
        public string GetNamespacePrefix(string path)
        {
            return _schemaCache.GetNamespacePrefix(TypeName, path);
        }

        /// <summary>
        /// This shortcuts calls to a number of methods found in the SchemaCache (because they occur a lot), 
        /// ending with a call to get the property context with which the Add method will be overloaded.
        /// </summary>
        /// <param name="path">Path to find on contained SchemaTypeInfo entries.</param>
        /// <returns>
        /// The PropertyContext of the property as held in the schema cache.
        /// </returns>
        public PropertyContext GetPropertyContext(string path)
        {
            // All of these schema lookups key on TypeName, so they depend on the complex type
            // having been supplied at construction.
            return _schemaCache.GetPropertyContext(TypeName, path);
        }

        public bool IsUnindexedRepeatableProperty(string path)
        {
            return _schemaCache.IsUnindexedRepeatableProperty(TypeName, path);
        }

        /// <summary>
        /// This determines whether an element on the schema cache should operate according to
        /// mirror behaviour from the server side. We keep this instance-propagated behaviour
        /// because at some point we can break out assumptions among subclasses by which behaviours
        /// the subclass objects use.
        /// </summary>
        /// <param name="path">
        /// Path to find on contained SchemaTypeInfo entries.
        /// </param>
        /// <returns>
        /// Whether or not the property is mirrored on the server
        /// </returns>
        public bool IsMirrored(string path)
        {
            return _schemaCache.IsMirrored(TypeName, path);
        }

        /// <summary>
        /// This determines whether an element can be used for an external root
        /// </summary>
        /// <param name="path">
        /// Path to find on contained SchemaTypeInfo entries.
        /// </param>
        /// <returns>Whether or not the property can be used for an external root</returns>
        public bool IsValidForExternalRoot(string path)
        {
            return _schemaCache.IsValidForExternalRoot(TypeName, path);
        }

        /// <summary>
        /// This determines whether the property is assigned explicit extension
        /// attributes via its ExtensionXPath element. This allows us to 
        /// shortcut various extension dependent lookups in the metadata
        /// </summary>
        /// <param name="path">
        /// Path to find on contained SchemaTypeInfo entries.
        /// </param>
        /// <returns>Whether or not the property uses extension attributes</returns>
        public bool HasExtensionAttribute(string path)
        {
            return _schemaCache.HasExtensionAttribute(TypeName, path);
        }

        public bool IsDenaliOnlyProperty(string path)
        {
            return _schemaCache.IsDenaliOnlyProperty(TypeName, path);
        }

        /// <summary>Fetch the current extension value from a parent element</summary>
        /// <param name="path">The unique path to the element</param>
        /// <param name="parentPropertyNode">The node from which to fetch the
        /// extension.</param>
        /// <returns>The current value of the extension</returns>
        public string GetExtractExtension(string path, XPathNodeIterator parentPropertyNode)
        {
            // The extension value to return
            string extractValue = string.Empty;
            // Look in the schema for the metadata about the extension element
            string extensionXPath = _schemaCache.GetExtensionXPath(TypeName, path);
            // If there is an extension defined by extenstionXPath then we need to look it up by 
            // navigating the children of the element that contains us.
            if (!extensionXPath.Equals(string.Empty) && parentPropertyNode.MoveNext())
            {
                // The iterator is consumed: each call advances it by one node.
                XPathNavigator extractNode = parentPropertyNode.Current.SelectSingleNode(extensionXPath, NamespaceManager.Manager);
                if (extractNode != null)
                {
                    extractValue = extractNode.Value;
                }
            }
            // Cut the value down to the file extension
            if (extractValue.Contains(Dot))
            {
                // Keeps the text from the last dot onward, dot included. For example,
                // "report.v2.docx" becomes ".docx", and a value with no dot is returned whole.
                extractValue = extractValue.Substring(extractValue.LastIndexOf(Dot));
            }
            return extractValue;
        }

        /// <summary>
        /// Ask the cache if the object is supposed to be weighted
        /// </summary>
        /// <returns>
        /// Whether or not the property requires weighting
        /// </returns>
        public bool IsWeighted()
        {
            return _schemaCache.IsWeighted(TypeName);
        }

        /// <param name="path">The unique path to the element</param>
        /// <returns>Whether or not the containing property must be present in order to import the element</returns>
        public bool IsContainingPropertyRequired(string path)
        {
            return _schemaCache.IsContainingPropertyRequired(TypeName, path);
        }

        /// <param name="path">The unique path to the element</param>
        /// <returns>Whether or not the element is immutable </returns>
        public bool IsImmutable(string path)
        {
            return _schemaCache.IsImmutable(TypeName, path);
        }

        /// <param name="path">The unique path to the element</param>
        /// <returns>Whether or not the element exists per cloud user and not with the context (map) </returns>
        public bool IsPropertyPerUserNoContext(string path)
        {
            return _schemaCache.IsPropertyPerUserNoContext(TypeName, path);
        }

        /// <param name="path">The unique path to the element</param>
        /// <returns>Whether or not the element is tracked through a TimeStamp</returns>
        public bool IsTimestamped(string path)
        {
            return _schemaCache.IsTimestamped(TypeName, path);
        }

        public CacheAvailability GetCacheAvailability(string path)
        {
            return _schemaCache.GetCacheAvailability(TypeName, path);
        }

        /// <summary>Get a timestamp attribute name</summary>
        /// <param name="path">The unique path to the element</param>
        /// <returns>The timestamp attribute name</returns>
        public string GetTimestampAttributeName(string path)
        {
            return _schemaCache.GetTimestampAttributeName(TypeName, path);
        }

        /// <summary>Get the unique index attribute name</summary>
        /// <param name="path">The unique path to the element</param>
        /// <returns>The attribute name of the unique index</returns>
        public string GetUniqueIndexAttributeName(string path)
        {
            return _schemaCache.GetUniqueIndexAttributeName(TypeName, path);
        }

        public string GetIndexAttributeName(string path)
        {
            return _schemaCache.GetIndexAttributeName(TypeName, path);
        }

        /// <summary>Get the user applicable attribute name</summary>
        /// <param name="path">The unique path to the element</param>
        /// <returns>The attribute name of the user</returns>
        public string GetUserAttributeName(string path)
        {
            return _schemaCache.GetUserAttributeName(TypeName, path);
        }

        /// <param name="path">The unique path to the element</param>
        /// <returns>Whether or not the element is to be skippable during export if not changed and its container not changed</returns>
        public bool IsSkippableDuringExport(string path)
        {
            return _schemaCache.IsSkippableDuringExport(TypeName, path);
        }

        /// <param name="path">The unique path to the element</param>
        /// <returns>Whether or not the element is always to be sent to the server</returns>
        public bool IsAlwaysForeign(string path)
        {
            return _schemaCache.IsAlwaysForeign(TypeName, path);
        }
        /// <param name="path">The unique path to the element</param>
        /// <returns>Whether or not to look at the extract information when importing</returns>
        public bool ProcessGroupWhenInitFromCache(string path)
        {
            return _schemaCache.ProcessGroupWhenInitFromCache(TypeName, path);
        }

        /// <param name="path">The unique path to the element</param>
        /// <returns>The xpath for the attribute that holds the extract, when exporting.</returns>
        public string GetWithExtracts(string path)
        {
            return _schemaCache.GetWithExtracts(TypeName, path);
        }

        /// <param name="path">The unique path to the element</param>
        /// <returns>The attributes applicable that can be skipped</returns>
        public string GetSkippableAttributes(string path)
        {
            return _schemaCache.GetSkippableAttributes(TypeName, path);
        }

        /// <summary>  Get Value when missing unique index </summary>
        /// <param name="path">The unique path to the element</param>
        /// <param name="iterator">The parent node from which to fetch the value.</param>
        /// <returns>A value, valid or not, depending on whether or not the value for the
        /// node was considered valid</returns>
        public string GetMissingUniqueIndexAttributeValue(string path, XPathNodeIterator iterator)
        {
            // Look for the unique element from the schema cache
            string uniqueIndexValue = string.Empty;
            string missingUniqueIndexXPath = _schemaCache.GetMissingUniqueIndexXPath(TypeName, path);
            // An empty XPath or an exhausted iterator returns string.Empty, not a generated id.
            if (!missingUniqueIndexXPath.Equals(string.Empty) && iterator.MoveNext())
            {
                // We're going to look for nodes that are just immediate children because we don't
                // know the full structure within this context browser.
                XPathNavigator uniqueIdSearch = iterator.Current.SelectSingleNode(missingUniqueIndexXPath, NamespaceManager.Manager);
                if (uniqueIdSearch != null)
                {
                    uniqueIndexValue = uniqueIdSearch.Value;
                }
                else
                {
                    // this value will be used in intantiating a ModelObject.  No need to encode
                    // it since it will be parsed out of the XML with no reliance on XPath.
                    uniqueIndexValue = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
                }
            }
            return uniqueIndexValue;
        }

        /// <param name="path">The unique path to the element</param>
        /// <returns>The xpath for the extract noted in the cache.</returns>
        public string GetExtract(string path)
        {
            return _schemaCache.GetExtract(TypeName, path);
        }

        /// <summary>
        /// When the transformation is being applied to a response from the back
        /// end, this determines if we're going to report this element to the
        /// Indexer.
        /// </summary>
        /// <param name="path">Path to find on in the SchemaTypeInfo dictionary</param>
        /// <returns>
        /// Whether or not the Indexer should receive the element. This has no 
        /// direct impact on the transformation output.
        /// </returns>
        internal bool IncludeElementForAutomaticTransformation(string path)
        {
            return _schemaCache.IncludeElementForAutomaticTransformation(TypeName, path);
        }

        /// <summary>
        /// Ask the cache if the property needs to be exploded into the client's name/index structures
        /// </summary>
        /// <returns>
        /// Whether or not the property is to be pre-populated
        /// </returns>
        internal bool PrePopulate(string path)
        {
            return _schemaCache.PrePopulate(TypeName, path);
        }

        public XmlQualifiedName GetObjectName()
        {
            // Stock and custom icon markers are reported under the one shared IconMarker name in
            // the application namespace.
            if (TypeName.Name.Equals(StockIconMarkerElementName) || TypeName.Name.Equals(CustomIconMarkerElementName))
            {
                return XmlQNameFactory.GetXmlQualifiedName(IconMarkerElementName, ApplicationNamespaceName);
            }
            return TypeName;
        }

        public bool IsTyped()
        {
            if (TypeName.Name.Equals(StockIconMarkerElementName) || TypeName.Name.Equals(CustomIconMarkerElementName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This determines whether a property element represents a single contained object in our
        /// object structure so that its nodes can be exported according to that structure.
        /// </summary>
        /// <param name="path">Path to find on contained SchemaTypeInfo entries.</param>
        /// <returns>Whether or not the cache declares the property as one containing one object.</returns>
        public bool IsSingleObjectProperty(string path)
        {
            bool answer = false;
            if (MySchema.ContainsKey(path))
            {
                // A path that is not in the schema counts as not a single-object property, and
                // nothing is thrown.
                SchemaEntryType entryType = MySchema[path].EntryType;
                answer = entryType == SchemaEntryType.SingleObjectContainer;
            }
            return answer;
        }

        /// <summary>
        /// Returns whether or not the cache declares the element as a typed element within
        /// a larger collection of typed elements
        /// </summary>
        /// <param name="elementName">Element to test for applicability in the cache</param>
        /// <returns>Whether or not the cache declares the element typical</returns>
        internal static bool IsTypedElement(XmlQualifiedName elementName)
        {
            if (elementName.Name.Equals(IconElementName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determine if containing element has containment typing
        /// </summary>
        /// <param name="elementName">Containing element name</param>
        /// <returns>Whether or not the parent element contains Denali typed objects
        /// </returns>
        public static bool PropertyContainsTypedObjects(XmlQualifiedName elementName)
        {
            // Only the local name is compared, so the namespace of elementName is ignored.
            if (elementName.Name.Equals(IconMarkersElementName) || elementName.Name.Equals(IconsElementName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method will pre-populate the group indexing structures from the schema
        /// metadata so that the overlapping method of maintaining group index ordering
        /// can operate when on the import side.
        /// </summary>
        private void PrePopulateGroups()
        {
            // Every call rebuilds the group tree from scratch. InbindIndex calls this only while
            // _groups is null.
            _groups = new Dictionary<string, ModelGroup>();
            List<string> ignoredElements = new List<string>();
            // This relies on a parent path being listed before its descendants, so the parent is
            // already in ignoredElements when a descendant is checked.
            foreach (string path in MySchema.Keys)
            {
                // The cache data sets us up with this flag so that we know 
                // which things to set up in the group indexing structures.
                // These things are hard to figure out on the fly, e.g. knowing
                // if a value is already the first value in a group list. Since
                // we use the intermediate node as a container for a group and
                // don't have to go out of band to this container during
                // processing, we wouldn't know.
                if (!PrePopulate(path))
                {
                    ignoredElements.Add(path);
                }
                else if (path.Contains(PathSeparator)) // Elements inside ignored elements are ignored as well
                {
                    // Only the immediate parent is checked. A path whose parent was ignored is
                    // added to the ignored list, so the exclusion carries down one level at a
                    // time.
                    string containingElement = path.Substring(0, path.LastIndexOf(PathSeparator));
                    if (ignoredElements.Contains(containingElement))
                    {
                        ignoredElements.Add(path);
                    }
                }
                if (!ignoredElements.Contains(path))
                {
                    SchemaTypeInfo typeInfo = MySchema[path];
                    if (typeInfo.EntryType == SchemaEntryType.Value ||
                        typeInfo.EntryType == SchemaEntryType.SingleObjectContainer ||
                        typeInfo.EntryType == SchemaEntryType.ObjectsContainer ||
                        typeInfo.EntryType == SchemaEntryType.Group)
                    {
                        int lastSlash = path.LastIndexOf(PathSeparator);
                        string renderedElement;
                        if (lastSlash != -1)
                        {
                            // Only the last path segment is used as the element name for the
                            // value.
                            renderedElement = path.Substring(lastSlash + 1);
                        }
                        else
                        {
                            renderedElement = path;
                        }
                        // Timestamp URN context objects don't need to have their xpaths included because the filter exports them to foreign
                        if (path.Contains(PathSeparator) && IncludeElementForAutomaticTransformation(path))
                        {
                            // This call goes back into InbindIndex. Because _groups is already
                            // assigned at this point, that call will not re-enter
                            // PrePopulateGroups.
                            InbindIndex(renderedElement, SchemaPathToIndexPath(path));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method takes a schema path and converts it into an index path that can be added as
        /// the group index reference as we load the property into the indexer structures.
        /// </summary>
        /// <param name="schemaPath">the canonical schema path as found in MySchema</param>
        /// <returns>An index path down to the element as found by actual Client context</returns>
        public static string SchemaPathToIndexPath(string schemaPath)
        {
            StringBuilder indexPathBuilder = new StringBuilder();

            // Example: "A/B/C" becomes "0#B#0#A#0". The element C is dropped, and each ancestor is
            // added innermost first, each with index 0.
            string[] bits = schemaPath.Split(PathSeparator[0]);
            // A single-segment path yields an empty index path, which InbindIndex treats as an
            // ungrouped value.
            if (bits.Length > 1)
            {
                indexPathBuilder.Append("0");
                for (int indexBits = bits.Length - 2; indexBits >= 0; indexBits--)
                {
                    // We walk the list backwards and leave out the element
                    // itself, which is the last bit.
                    indexPathBuilder.Append("#").Append(bits[indexBits]).Append("#0");
                }
            }
            return indexPathBuilder.ToString();
        }

        /// <summary>
        /// This id the converse of the SchemaPathToIndexPath function above -- trading it for use
        /// after a context browser has indexed an element through inbinding and needs the schema 
        /// path to find attributes on the schema and parent element structures.
        /// </summary>
        /// <param name="indexPath">an index path for the group index</param>
        /// <param name="elementName">The element name that the index path was derived for</param>
        /// <returns>A schema path to a tag in the target object</returns>
        public static string IndexPathToSchemaPath(string indexPath, string elementName)
        {
            StringBuilder schemaPath = new StringBuilder();

            // Example: "0#B#0#A#0" with element C splits into 0,B,0,A,0. The loop walks the odd
            // slots backwards to rebuild "A/B", then appends "/C". This reverses
            // SchemaPathToIndexPath.
            string[] bits = indexPath.Split('#');
            // With no '#', the result is just the element name.
            if (bits.Length != 1)
            {
                for (int indexBits = bits.Length - 2; indexBits > 0; indexBits -= 2)
                {
                    schemaPath.Append(bits[indexBits]);
                    if (indexBits > 2)
                    {
                        schemaPath.Append(PathSeparator);
                    }
                }
            }
            if (schemaPath.Length > 0)
            {
                schemaPath.Append(PathSeparator);
            }
            schemaPath.Append(elementName);
            return schemaPath.ToString();
        }

        /// <summary>
        /// This method will add an element name into the structures for 
        /// generating the proper automatic transformation output for the 
        /// client. This method is called as each suitable element in the 
        /// server index is processed. The Indexer base 
        /// transformation aspects of the schema cache will handle the client 
        /// aspects of the logic
        /// </summary>
        /// <param name="propertyElementName">The element name found in the
        /// schema cache being indexed</param>
        /// <param name="propertyIndex">The index provided by the schema cache for
        /// the element being indexed</param>
        public void InbindIndex(string propertyElementName, string propertyIndex)
        {
            // A ModelValue is added only if an equal one is not already present. This assumes
            // ModelValue equality compares names and indexes.
            if (_values == null)
            {
                _values = new List<ModelValue>();
            }
            if (propertyIndex.Length == 0)
            {
                ModelValue newValue = new ModelValue(XmlQNameFactory.GetXmlQualifiedName(propertyElementName, ApplicationNamespaceName));
                if (!_values.Contains(newValue))
                {
                    _values.Add(newValue);
                }
            }
            else
            {
                string[] indexBits = propertyIndex.Split('#');
                // An index path with no '#' is a value indexed directly on the object, with no
                // enclosing group.
                if (indexBits.Length == 1)
                {
                    ModelValue newValue = new ModelValue(XmlQNameFactory.GetXmlQualifiedName(propertyElementName, ApplicationNamespaceName), indexBits[0], propertyIndex);
                    if (!_values.Contains(newValue))
                    {
                        _values.Add(newValue);
                    }
                }
                else
                {
                    if (_groups == null)
                    {
                        // The groups are pre-populated the first time an index path containing
                        // groups is bound.
                        PrePopulateGroups();
                    }
                    Dictionary<string, ModelGroup> groups = _groups;
                    // The loop walks the pairs from the outermost group inward. For "0#B#0#A#0" it
                    // visits A (index 0), then B (index 0), and the value goes into the innermost
                    // group, B.
                    for (int pathBit = indexBits.Length - 1; pathBit > 0; pathBit -= 2)
                    {
                        XmlQualifiedName groupName = XmlQNameFactory.GetXmlQualifiedName(indexBits[pathBit - 1], ApplicationNamespaceName);
                        string groupIndex = indexBits[pathBit];
                        string key = ModelGroup.FormatKey(groupName, groupIndex);
                        ModelGroup group;
                        // ModelGroup is a struct, but its Groups and Values are reference
                        // collections, so adding through a copied group updates the stored one.
                        if (!groups.TryGetValue(key, out group))
                        {
                            group = new ModelGroup(groupName, groupIndex);
                            groups.Add(key, group);
                        }
                        if (pathBit > 2)
                        {
                            groups = group.Groups;
                        }
                        else
                        {
                            // indexBits[0] is the value's own index within the innermost group.
                            ModelValue newValue = new ModelValue(XmlQNameFactory.GetXmlQualifiedName(propertyElementName, ApplicationNamespaceName), indexBits[0], propertyIndex);
                            if (!group.Values.Contains(newValue))
                            {
                                group.Values.Add(newValue);
                            }
                        }
                    }
                }
            }
        }

        public bool IsContainedObject(string path, XmlQualifiedName objectName)
        {
            // Any object name that ends in IconMarker, stock or custom, counts as contained by a
            // path ending in IconMarkers, whatever the schema says.
            if (objectName.Name.EndsWith(IconMarkerElementName))
            {
                if (path.EndsWith(IconMarkersElementName))
                {
                    return true;
                }
            }
            else if (MySchema.ContainsKey(path))
            {
                if (MySchema[path].ContainedTypeName == objectName)
                {
                    return true;
                }
            }
            return false;
        }

        public XmlQualifiedName FindContainingProperty(XmlQualifiedName objectType)
        {
            // The indexer throws if TypeName has no entry in ContainersByObject. Only a missing
            // objectType produces a null return.
            if (_schemaCache.ContainersByObject[TypeName].ContainsKey(objectType))
            {
                string path = _schemaCache.ContainersByObject[TypeName][objectType];
                return MySchema[path].ElementName;
            }
            return null;
        }

        public string FindContainingPropertyPath(XmlQualifiedName objectType)
        {
            // An unknown object type gives an empty path, while FindContainingProperty gives null
            // for the same case.
            string path = string.Empty;
            if (_schemaCache.ContainersByObject[TypeName].ContainsKey(objectType))
            {
                path = _schemaCache.ContainersByObject[TypeName][objectType];
            }
            return path;
        }

        /// <summary>
        /// This method determines if a particular schema path exists in the schema. It is useful
        /// for determining if a current element is a special case set of attributes or if it's
        /// a actual element in the schema surrounding the typed element
        /// </summary>
        /// <param name="path">A model schema path to query on</param>
        /// <returns>A flag representing whether or not the schema contains the path given</returns>
        internal bool Exists(string path)
        {
            if (MySchema.ContainsKey(path))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method gives us the type we need when trying to figure out if a particular
        /// attribute should be muted or not.
        /// </summary>
        /// <param name="path">A model schema path to find the type name for</param>
        /// <returns>An XmlQualifiedName representing the type</returns>
        public XmlQualifiedName GetApTypeByPath(string path)
        {
            if (MySchema.ContainsKey(path))
            {
                return MySchema[path].TypeName;
            }
            return null;
        }

        /// <summary>
        /// This determines whether a property element is a just an intermediate element that
        /// groups other elements together. Until the transformation step, these kinds of
        /// properties are ignored as we add their containing properties to the indexing tree
        /// below their intermediate parents.
        /// </summary>
        /// <param name="path">A unique cache path to get test on</param>
        /// <returns>A boolean for whether or not the path represents an intermediate element</returns>
        public bool IsGroupProperty(string path)
        {
            if (MySchema.ContainsKey(path))
            {
                return MySchema[path].EntryType == SchemaEntryType.Group;
            }
            return false;
        }

        /// <summary>
        /// Returns whether or not the cache declares the element as a container with all of its
        /// contents -- which a subobject or a set of objects.
        /// </summary>
        /// <param name="path">Path to find on contained SchemaTypeInfo entries.</param>
        /// <returns>Whether or not the cache declares the property as one containing one object, or as
        /// a container that simply contains subobjects</returns>
        public bool IsOneObjectOrObjectsProperty(string path)
        {
            bool answer = false;
            if (MySchema.ContainsKey(path))
            {
                SchemaEntryType entryType = MySchema[path].EntryType;
                answer = entryType == SchemaEntryType.SingleObjectContainer || entryType == SchemaEntryType.ObjectsContainer;
            }
            return answer;
        }

        /// <summary>
        /// This determines whether a specific path represents an attribute in DalnoRix cloud
        /// </summary>
        /// <param name="path">Path to an object in DalnoRix Cloud</param>
        /// <param name="attributeName">The name of the attribute</param>
        /// <returns>Whether or not the path represents an attribute in DalnoRix cloud</returns>
        public bool IsAttribute(string path, string attributeName)
        {
            string asAttribute = path + PathAttributeSeparator + attributeName;
            return MySchema.ContainsKey(asAttribute);
        }

        /// <summary>
        /// If the property element or attribute exists in the schema, return true. Used to determine existing object structures
        /// for content containers like xhtml:p.
        /// </summary>
        /// <param name="path">Path to find on contained SchemaTypeInfo entries.</param>
        /// <param name="attributeName">Attribute name.</param>
        /// <returns>Whether or not the cache declares the property as known (e.g. has a corresponding
        /// native object to be populated with the transformed outputs)</returns>
        public bool IsKnown(string path, string attributeName)
        {
            bool answer = IsAttribute(path, attributeName);
            if (!answer)
            {
                answer = MySchema.ContainsKey(path + PathSeparator + attributeName);
            }
            return answer;
        }

        /// <summary>
        /// The function enumerates over all the possible element names of object objects that could be included
        /// in this object.
        /// It returns all possible (semantically, not necessarily instantiated) element names for this model object.
        /// This does not contain every possible element name, just the single object container elements for this object.
        /// This is called by a relevant context object asking for contained elements of this object based on the schema information
        /// in the cache combined with the objects already existing.
        /// </summary>
        /// <param name="parentPath">The path at which we start the search for contained objects</param>
        /// <param name="existingObjectContainers">The object containers already instantiated for this element</param>
        /// <returns>An enumerator of names of all possible (semantically, not necessarily instantiated) element names for this model object.</returns>
        public IEnumerator<XmlQualifiedName> GetObjectObjectsElementNames(string parentPath, XPathNodeIterator existingObjectContainers)
        {
            List<XmlQualifiedName> foundProperties = new List<XmlQualifiedName>();

            // This only looks at objects directly contained by this model object, not at
            // properties of objects contained by those. The schema may also describe
            // containers that exist as groups and not objects.
            if (_schemaCache.ObjectContainersByParent.ContainsKey(TypeName) && _schemaCache.ObjectContainersByParent[TypeName].ContainsKey(parentPath))
            {
                IList<string> objectContainers = _schemaCache.ObjectContainersByParent[TypeName][parentPath];
                foreach (string path in objectContainers)
                {
                    // Timestamp URN context objects don't need to have their xpaths included because the filter exports them to foreign
                    if (IncludeElementForAutomaticTransformation(path))
                    {
                        // This assumes every path listed in ObjectContainersByParent is also a key
                        // in MySchema.
                        foundProperties.Add(MySchema[path].ElementName);
                    }
                }
            }

            // Object containers that have already been instantiated should be added to the list as well.
            // This mainly pertains to document container, but could be useful for other things.
            if (String.IsNullOrEmpty(parentPath) && existingObjectContainers != null)
            {
                while (existingObjectContainers.MoveNext())
                {
                    XmlQualifiedName internalDocumentName = XmlQNameFactory.GetXmlQualifiedName(existingObjectContainers.Current.InnerXml, ApplicationNamespaceName);
                    // Names are deduplicated so that a container known from both the schema and
                    // the instance appears only once.
                    if (!foundProperties.Contains(internalDocumentName))
                    {
                        foundProperties.Add(internalDocumentName);
                    }
                }
            }

            return foundProperties.GetEnumerator();
        }

        /// <summary>
        /// This method is called to reset the group enumerators for this model object and return
        /// the first group name in its enumeration
        /// </summary>
        /// <returns>The first group name</returns>
        public XmlQualifiedName FirstGroupProperty()
        {
            // Before groups are pre-populated, there are no groups to enumerate.
            if (_groups == null)
            {
                return null;
            }
            if (_groupEnumeratorStack == null)
            {
                // The first call starts the top-level enumeration. Later calls instead descend
                // into the current group's child groups.
                _groupEnumeratorStack = new Stack<IEnumerator<ModelGroup>>();
                _groupEnumeratorStack.Push(_groups.Values.GetEnumerator());
            }
            else
            {
                ModelGroup group = _groupEnumeratorStack.Peek().Current;
                if (group.Groups.Count > 0)
                {
                    // Descending pushes a new enumerator, and NextGroupProperty pops it when that
                    // level is exhausted. This gives a depth-first walk.
                    _groupEnumeratorStack.Push(_groupEnumeratorStack.Peek().Current.Groups.Values.GetEnumerator());
                }
                else
                {
                    // A leaf group returns null without pushing, so the stack stays on the current
                    // level.
                    return null;
                }
            }
            if (_groupEnumeratorStack.Peek().MoveNext())
            {
                return _groupEnumeratorStack.Peek().Current.Name;
            }
            return null;
        }

        /// <summary>
        /// Since this class traverses the group name index to come up with all group names
        /// before going onto value properties, this call will move upward into parent contexts if
        /// they are available.
        /// </summary>
        /// <returns>The next group name</returns>
        public XmlQualifiedName NextGroupProperty()
        {
            if (_groupEnumeratorStack != null)
            {
                if (_groupEnumeratorStack.Peek().MoveNext())
                {
                    return _groupEnumeratorStack.Peek().Current.Name;
                }
                // When a level is exhausted it is popped, and null is returned. The caller then
                // continues the parent level with another NextGroupProperty call.
                _groupEnumeratorStack.Pop();
                if (_groupEnumeratorStack.Count == 0)
                {
                    // Setting the stack to null lets the next FirstGroupProperty restart from the
                    // top-level groups.
                    _groupEnumeratorStack = null;
                }
            }
            return null;
        }

        /// <summary>
        /// This method is called to get the index of the group element currently referenced by
        /// NextGroupProperty().
        /// </summary>
        /// <returns>The index of the group currently referenced by the group enumerator</returns>
        public string GetCurrentGroupIndex()
        {
            if (_groupEnumeratorStack != null)
            {
                return _groupEnumeratorStack.Peek().Current.Index;
            }
            return null;
        }

        /// <summary>
        /// This method is called to fetch the first value node from the model object's property elements
        /// to start the procession of the output node information per value node.
        /// </summary>
        /// <returns>The first value name</returns>
        public XmlQualifiedName FirstValueProperty()
        {
            // Inside a group walk, the values come from the current group; otherwise they come
            // from the object's own ungrouped values.
            if (_groupEnumeratorStack != null)
            {
                _valueEnumerator = _groupEnumeratorStack.Peek().Current.Values.GetEnumerator();
            }
            else
            {
                if (_values == null)
                {
                    return null;
                }
                _valueEnumerator = _values.GetEnumerator();
            }
            if (_valueEnumerator.MoveNext())
            {
                return _valueEnumerator.Current.Name;
            }
            return null;
        }


        /// <summary>
        /// This method is called to move the transformation engine to the next object.
        /// </summary>
        /// <returns>The next value name or null if there are no more values</returns>
        public XmlQualifiedName NextValueProperty()
        {
            if (_valueEnumerator != null)
            {
                if (_valueEnumerator.MoveNext())
                {
                    return _valueEnumerator.Current.Name;
                }
                // After exhaustion the enumerator is cleared, so the GetCurrentValue* accessors
                // return null.
                _valueEnumerator = null;
            }
            return null;
        }

        /// <summary>
        /// This method is called to get the current index for each value found in the model
        /// iterator
        /// </summary>
        /// <returns>The index path of the current value in the iterator</returns>
        public string GetCurrentValueIndexPath()
        {
            if (_valueEnumerator != null)
            {
                return _valueEnumerator.Current.IndexPath;
            }
            return null;
        }

        public XmlQualifiedName GetCurrentValueName()
        {
            if (_valueEnumerator != null)
            {
                return _valueEnumerator.Current.Name;
            }
            return null;
        }

        public string GetCurrentValueIndex()
        {
            if (_valueEnumerator != null)
            {
                return _valueEnumerator.Current.Index;
            }
            return null;
        }

        /// <summary>
        /// This method is called to fetch the first element name in an object's contained 
        /// object container list so that we may come up with the appropriate fragments off
        /// of the appropriate root element within that single object container.
        /// </summary>
        /// <param name="path">This is the sub-path to lookup the object objects for</param>
        /// <param name="existingObjectContainers">The object containers already instantiated for this element</param>
        /// <returns>The first object object element</returns>
        public XmlQualifiedName FirstObjectObjectsProperty(string path, XPathNodeIterator existingObjectContainers)
        {
            _objectObjectsPropertiesEnumerator = GetObjectObjectsElementNames(path, existingObjectContainers);
            if (_objectObjectsPropertiesEnumerator.MoveNext())
            {
                return _objectObjectsPropertiesEnumerator.Current;
            }
            // The enumerator is cleared when the list is empty, so NextObjectObjectsProperty
            // returns null.
            _objectObjectsPropertiesEnumerator = null;
            return null;
        }

        /// <summary>
        /// This method is called to move the transformation engine to the next object object element
        /// </summary>
        /// <returns>The next object object element</returns>
        public XmlQualifiedName NextObjectObjectsProperty()
        {
            if (_objectObjectsPropertiesEnumerator != null && _objectObjectsPropertiesEnumerator.MoveNext())
            {
                return _objectObjectsPropertiesEnumerator.Current;
            }
            _objectObjectsPropertiesEnumerator = null;
            return null;
        }

        /// <summary>
        /// This caches the local representation of the cache in a tad more exact fashion than
        /// using just the complex type name as a starting point.
        /// </summary>
        private IDictionary<string, SchemaTypeInfo> MySchema
        {
            get
            {
                if (_mySchemaCache == null)
                {
                    // The indexer throws if TypeName is not in ObjectTypes.
                    _mySchemaCache = _schemaCache.ObjectTypes[TypeName];
                }
                return _mySchemaCache;
            }
        }

        /// <summary>
        /// This returns the sibling list of this object -- all the object of a similar type that 
        /// sit on the same parent, in the order in which they would appear if you 
        /// were to traverse the exact schema structures from end to end.
        /// </summary>
        public List<ModelObject> Siblings
        {
            get
            {
                return _siblings;
            }
            set
            {
                // The assigned list is usually shared with the parent's containing-property list
                // and with the other siblings, not owned by this object.
                _siblings = value;
            }
        }

        /// <summary>
        /// Retrieves weight of this object -- used to position it in a sequence of siblings.
        /// </summary>
        public long Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                _weight = value;
            }
        }

        /// <summary>
        /// Retrieves globally unique id of this object on the DalnoRix service.
        /// </summary>
        public Guid Id
        {
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Retrieves the string value of this object's id
        /// </summary>
        public string IdString
        {
            get
            {
                return _idString;
            }
        }

        /// <summary>
        /// This returns the complex type name for context lookups and because it can be useful.
        /// </summary>
        public XmlQualifiedName TypeName
        {
            get
            {
                return _complexTypeName;
            }
        }

        public ModelObject Parent
        {
            get
            {
                return _parent;
            }
        }

        /// <summary>
        /// This is the local ordering function. Imported into the Array List .Sort method to
        /// sort the sibling objects.
        /// </summary>
        public static Comparer<ModelObject> Comparer
        {
            get
            {
                if (_comparer == null)
                {
                    // Double-checked creation means that concurrent first calls produce a single
                    // shared comparer.
                    lock (_comparerGuard)
                    {
                        if (_comparer == null)
                        {
                            _comparer = new ModelObjectComparer();
                        }
                    }
                }
                return _comparer;
            }
        }

        /// <summary>
        /// Nothing prevents adding the same relationship twice. HasRelationship can be used to
        /// check first.
        /// </summary>
        internal void AddRelationship(ModelRelationship relationship)
        {
            if (_relationships == null)
            {
                _relationships = new List<ModelRelationship>();
            }
            _relationships.Add(relationship);
        }

        internal bool HasRelationship(ModelRelationship relationship)
        {
            bool answer = false;
            if (_relationships != null)
            {
                // Relationships are matched by id, not by reference, so a different instance with
                // the same id counts as present.
                if (_relationships.Find(delegate(ModelRelationship relationshipToTest) { return relationshipToTest.Id == relationship.Id; }) != null)
                {
                    answer = true;
                }
            }
            return answer;
        }

        /// <summary>
        /// Used to sort objects in the same group.
        /// </summary>
        internal class ModelObjectComparer : Comparer<ModelObject>
        {
            /// <summary>
            /// Prevent outside instantiation
            /// </summary>
            internal ModelObjectComparer() { }

            /// <summary>
            /// Compare our object against another object
            /// </summary>
            /// <param name="x">First object</param>
            /// <param name="y">Second object</param>
            public override int Compare(ModelObject x, ModelObject y)
            {
                // The weights are different, so return negative if x < y, 0 if x = y, positive if x > y
                if (x.Weight != y.Weight)
                {
                    // Weight order is the primary key. Equal weights fall back to ordinal
                    // comparison of the id strings, so the order stays deterministic.
                    return x.Weight.CompareTo(y.Weight);
                }
                // Compare ids
                return x.IdString.CompareTo(y.IdString);
            }
        }
    }
}

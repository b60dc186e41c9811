/*
 * Keeps a channel's in-memory model: a dictionary of model objects keyed by id, where
 * relationships are also stored under each connection id, plus a separate list of relationships.
 * NewModelObject, NewRelationship and ConnectRelationship build this graph, and RemoveModelObject
 * hands removal to the object itself. Cache writes each object's weight and each relationship's
 * two connection ids to the channel manager's cache host, and GetWeights reads the weights back;
 * both do nothing when the channel has no manager. Rebalanced items are walked like a cursor: set
 * RebalancedItems, call ResetRebalancedItems, then call NextRebalancedItem before reading the
 * current id or weight.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Runtime.CompilerServices;
using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Client.Xml;
using Elnerex.Denali.Client.Xml.Schema;


namespace Elnerex.Denali.Client.ContextBase
{
	class Model
	{
        protected TransformationChannel _channel = null;
        private SchemaCache _schemaCache = null;

        private List<ModelRelationship> _relationships = new List<ModelRelationship>();
        /// <summary>
        /// Holds each object under its own id and, once ConnectRelationship runs, a relationship
        /// again under each of its connection ids, so one relationship can appear as several
        /// values.
        /// </summary>
        protected Dictionary<Guid, ModelObject> _modelObjects = new Dictionary<Guid, ModelObject>();

        protected IEnumerator<ModelObject> _rebalancedItemsEnumerator;
        /// <summary>
        /// Stays null until RebalancedItems is set; a non-null list is exactly what
        /// RebalancingHappened tests.
        /// </summary>
        protected List<ModelObject> _rebalancedItems = null;
        private int _version = 0;

		public Model(TransformationChannel channel, SchemaCache schemaCache)
		{
            _channel = channel;
            _schemaCache = schemaCache;
        }
        public void Cache()
        {
            // Entries are base64 of the 16 id bytes, a colon, the decimal weight and a semicolon,
            // so an object of weight 42 gives "<base64>:42;"; GetWeights parses this same form.
            string weightsList = string.Empty;
            if (_channel.Manager == null) {
                return;
            }

            foreach (ModelObject modelObject in _modelObjects.Values) {
                weightsList += Convert.ToBase64String(modelObject.Id.ToByteArray())
                            + ":" 
                            + modelObject.Weight
                            + ";";
            }

            _channel.Manager.CacheHost.SetInfo(_channel.ObjectId, 
                                               CacheInfoKey.Weights, 
                                               weightsList);

            foreach (Guid key in _modelObjects.Keys) {
                ModelObject modelObject = _modelObjects[key];
                ModelRelationship modelRelationship = modelObject as ModelRelationship;
                // Skips entries stored under a connection id, so each relationship is written
                // once, under its own id; Connections[0] and [1] are both read, so a relationship
                // needs two connections before caching.
                if (modelRelationship != null
                    && modelRelationship.Id == key) {
                    string relationshipId = modelRelationship.Id.ToString();
                    string connectionZero = Convert.ToBase64String(modelRelationship.Connections[0].ConnectionId.ToByteArray());
                    string connectionOne = Convert.ToBase64String(modelRelationship.Connections[1].ConnectionId.ToByteArray());
                    // The value reads "<ConnectionZero key>=<base64>; <ConnectionOne
                    // key>=<base64>" and is stored under the Relationship key followed by the
                    // relationship id in Guid text form, not base64.
                    string cacheString = string.Concat(new string[]{CacheInfoKey.ConnectionZero,
                                                                    "=",
                                                                    connectionZero,
                                                                    "; ",
                                                                    CacheInfoKey.ConnectionOne,
                                                                    "=",
                                                                    connectionOne});
                    _channel.Manager.CacheHost.SetInfo(_channel.ObjectId,
                                                       string.Concat(new string[] {CacheInfoKey.Relationship,
                                                                                    relationshipId}),
                                                       cacheString);
                }
            }
        }

        public bool GetWeights(bool throwException)
        {
            // Without a manager there is nothing to read, so success is reported.
            bool bSuccess = true;
            if (_channel.Manager == null) {
                return bSuccess;
            }

            string weightsList = _channel.Manager.CacheHost.GetInfoByGuid(_channel.ObjectId, 
                                                                           CacheInfoKey.Weights);
            string[] weightsArray = weightsList.Split(';');
            Dictionary<Guid,long>weightsHashTable = new Dictionary<Guid,long>();
            Exception exception = null;
            foreach (string weightItem in weightsArray) {
                // Split leaves an empty piece after the final semicolon, and empty pieces are
                // skipped.
                if (weightItem.Length > 0) {
                    try {
                        // Pieces are cut at a fixed position: the first IdLength characters are
                        // the base64 id, and the single character after them, the colon, is
                        // skipped.
                        string tmpId = weightItem.Substring(0, CacheInfoKey.IdLength);
                        string tmpValue = weightItem.Substring(CacheInfoKey.IdLength + 1);
                        Guid tmpIdAsGuid = new Guid(Convert.FromBase64String(tmpId));
                        long tmpWeight = long.Parse(tmpValue);
                        weightsHashTable[tmpIdAsGuid] = tmpWeight;
                    } catch(Exception e) {
                        // A malformed piece is dropped and parsing goes on; only the last such
                        // exception is kept, to become the inner exception if a weight then turns
                        // out to be missing.
                        exception = e;
                    }
                }
            }

            // Stops at the first object with no parsed weight: objects visited before it keep
            // their new weights, and the rest keep their old ones.
            foreach (ModelObject modelObject in _modelObjects.Values) {
                if (weightsHashTable.ContainsKey(modelObject.Id)) {
                    modelObject.Weight = weightsHashTable[modelObject.Id];
                } else {
                    bSuccess = false;
                    break;
                }
            }
            if (throwException && !bSuccess) {
                throw new InvalidOperationException("Failed to find weight(s)", exception);
            }
            return bSuccess;
        }
        public ModelRelationship NewRelationship(Guid relationshipId, XPathNodeIterator node)
        {
            ModelRelationship modelRelationship = null;
            if (!_modelObjects.ContainsKey(relationshipId)) {
                // The parent is the object stored under the channel's ObjectId, which must already
                // exist or the lookup throws KeyNotFoundException.
                modelRelationship = new ModelRelationship(relationshipId, _modelObjects[_channel.ObjectId], _channel.Handle, node, _schemaCache);
                _modelObjects.Add(relationshipId, modelRelationship);
                Relationships.Add(modelRelationship);
            } else {
                modelRelationship = _modelObjects[relationshipId] as ModelRelationship;
                // A repeated call only fills in a missing node; an existing node is never
                // replaced.
                if (modelRelationship.Node == null && node != null) {
                    modelRelationship.Node = node;
                }
            }
            return modelRelationship;
        }
        public void ConnectRelationship(Guid relationshipId, int connectionIndex, Guid objectId, Guid connectionId, XPathNodeIterator connectionNode)
        {
            // The relationship must already exist, for example from NewRelationship, or the lookup
            // throws.
            ModelRelationship targetRelationship = (ModelRelationship)_modelObjects[relationshipId];
            ModelObject modelObject;
            bool doesContainKey = _modelObjects.TryGetValue(objectId, out modelObject);
            // The connection is recorded on the relationship before the bookkeeping below, whether
            // or not objectId is known.
            targetRelationship.ConnectTo(objectId, connectionIndex, connectionId, connectionNode);
            // When the object is unknown, or known but not yet holding this relationship, the
            // relationship is registered under connectionId, and Add throws if that id is taken;
            // if the object already has it, nothing more happens.
            if (!doesContainKey || !modelObject.HasRelationship(targetRelationship)) {
                this._modelObjects.Add(connectionId, targetRelationship);
                if (doesContainKey) {
                    modelObject.AddRelationship(targetRelationship);
                }
            }
        }
        public void ConnectRelationship(Guid relationshipId, int connectionIndex, Guid objectId, Guid connectionId)
        {
            this.ConnectRelationship(relationshipId, connectionIndex, objectId, connectionId, null);
        }

        public List<ModelRelationship> Relationships
        {
            get { return _relationships; }
        }
        public bool HasDocumentLinkTo(Guid id) 
        {
            // Linear scan; true only for a ModelLink whose target is id and whose type has the
            // local name DocumentLink in the fixed namespace below.
            foreach (ModelObject modelObject in _modelObjects.Values) {
                ModelLink modelLink = modelObject as ModelLink;
                if (modelLink != null) {
                    if (modelLink.TargetId.Equals(id) 
                        && modelLink.TypeName.Equals(XmlQNameFactory.GetXmlQualifiedName("DocumentLink", "http://schemas.elnerex.com/DalnoRix/Application/2003"))) {
                        return true;
                    }
                }
            }
            return false;
        }
        public ModelObject GetModelObject(Guid id)
        {
            ModelObject modelObject;
            // Unknown ids give null rather than an exception.
            if (!_modelObjects.TryGetValue(id, out modelObject)) {
                modelObject = null;
            }
            return modelObject;
        }
        public ModelObject NewModelObject(Guid id, Guid parentId, XmlQualifiedName containingProperty, XmlQualifiedName type)
        {
            ModelObject parent = null;
            // Guid.Empty marks an object without a parent; any other parentId must already be
            // known or the lookup throws.
            if (parentId != Guid.Empty) {
                parent = _modelObjects[parentId];
            }

            // they have to be added in the same order in each context so we'll do it here
            ModelObject Model = null;
            // A link needs both a parent and a type the schema cache reports as a link; a link
            // type without a parent becomes a plain ModelObject.
            if (parent != null && _schemaCache.IsLink(type)) {
                // The document-link flag compares only the local name, unlike HasDocumentLinkTo,
                // which also checks the namespace; the link starts with an empty target and index
                // -1.
                Model = new ModelLink(id, parent, _channel.Handle, Guid.Empty, -1, type.Name.Equals("DocumentLink"), type, _schemaCache);
            } else {
                Model = new ModelObject(id, parent, _channel.Handle, type, _schemaCache);
            }

            if (parent != null) {
                parent.AddModelObject(Model, containingProperty);
            }
            // Add throws ArgumentException on a duplicate id, by which point the object is already
            // attached to its parent.
            _modelObjects.Add(id, Model);

            return (Model);
        }
        public virtual void RemoveModelObject(Guid id)
        {
            ModelObject targetObject;
            // Unknown ids are ignored; the object receives both the dictionary and the
            // relationship list so that it can take itself out of them.
            if (_modelObjects.TryGetValue(id, out targetObject)) {
                targetObject.RemoveSelf(_modelObjects, _relationships);
            }
        }
        public bool RebalancingHappened()
        {
            return (_rebalancedItems != null);
        }
        public void DoneRebalancing()
        {
            // Only the cursor is cleared; the list stays, so RebalancingHappened keeps returning
            // true.
            _rebalancedItemsEnumerator = null;
        }
        public bool ResetRebalancedItems()
        {
            if (this.RebalancingHappened()) {
                // A fresh enumerator starts before the first item, so NextRebalancedItem must run
                // before any Current value is read.
                _rebalancedItemsEnumerator = _rebalancedItems.GetEnumerator();
            }
            // Returns true whether or not a list was set.
            return (true);
        }
        public bool NextRebalancedItem()
        {
            bool retVal = false;
            if (this.RebalancingHappened()) {
                retVal = _rebalancedItemsEnumerator.MoveNext();
            }
            return (retVal);
        }
        public string CurrentRebalancedItemId()
        {
            string retVal = string.Empty;
            if (this.RebalancingHappened()) {
                // Uses the same base64 id form as Cache's weight entries; without a rebalancing
                // list the result is an empty string.
                retVal = Convert.ToBase64String(_rebalancedItemsEnumerator.Current.Id.ToByteArray());
            }
            return retVal;
        }
        public long CurrentRebalancedItemWeight()
        {
            long retVal = 0;
            if (this.RebalancingHappened()) {
                retVal = _rebalancedItemsEnumerator.Current.Weight;
            }
            return retVal;
        }
        public List<ModelObject> RebalancedItems
        {
            // Write-only; setting null makes RebalancingHappened false again.
            set { _rebalancedItems = value; }
        }
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }
    }
}

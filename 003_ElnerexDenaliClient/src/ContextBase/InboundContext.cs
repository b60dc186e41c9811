/*
 * Provides the extension functions an inbound XSLT calls while it loads channel XML into the
 * channel's data model. Object ids travel between the stylesheet and these methods as base64
 * strings of Guid bytes, and "nil" is accepted in several places as an absent value. Methods
 * create or find model objects, bind relationships, weights and indexes, walk properties, and look
 * up cached binaries. They also record transaction numbers, start continued retrieval and update
 * counters on the channel. Some calls share state across the transform: SetRevertHappened must run
 * before ShouldProcessTransaction is consulted, and CacheConnectionInfoPlease fills the fields
 * read by the four Current/New accessor methods.
 */
namespace Elnerex.Denali.Client.ContextBase
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Xml;
	using System.Xml.Schema;
	using System.Xml.XPath;
	using Elnerex.Denali.Client.Channels;
	using Elnerex.Denali.Client.ChannelBase;
	using Elnerex.Denali.Client.Xml;
	using Elnerex.Denali.Client.Xml.Schema;

    public class InboundContext : Context
	{
		/// <summary>
		/// Marker string the stylesheet passes in place of an id or weight to mean no value.
		/// </summary>
		protected const string NilValue = "nil";


		// Constructors and initializers....

		internal InboundContext(TransformationChannel channel, ChannelMode[] modes) : base(channel, modes)
		{
		}

		internal InboundContext(TransformationChannel channel, ChannelMode[] modes, string sessionContextKeyString) : base(channel, modes, sessionContextKeyString)
		{
		}

		#region functions called directly from xsl

        /// <summary>
        /// Sets the revert flag only when the text contains both the revert URN and this channel's
        /// ObjectId in base64 form. Always returns true; the result carries no status.
        /// </summary>
        public bool SetRevertHappened(string happened) 
        {
            if (happened.Contains(InboundContext.RevertUri)) 
            {
                if (happened.Contains(Convert.ToBase64String(Channel.ObjectId.ToByteArray()))) 
                {
                    _revertHappened = true;
                    DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "XSLT",
                                                    delegate
                                                        {
                                                            return LogFormatter.LogWithDescription(LogLevel.LogDebug,
                                                                "Revert happened", "XSLT", Channel.Handle + ": Revert happened");
                                                        }
                        );
                }
            }
            return true;
        }


        /// <summary>
        /// Returns false only after a revert was seen on a Map channel, so other channel types keep
        /// processing transactions.
        /// </summary>
        public bool ShouldProcessTransaction() 
        {
            if (_revertHappened && Channel.Type == ChannelType.Map) 
            {
                return false;
            }
            return true;
        }

		/// <summary>
		/// Creates the object only if the id is not yet in the model, so repeated calls for the
		/// same id are harmless. An empty or null parent string gives Guid.Empty as the parent. The
		/// input id string is returned so the stylesheet can keep using it.
		/// </summary>
		public string InbindSimpleObject(string base64Guid, string parentBase64Guid, string containingProperty, string name)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			ModelObject obj = DataModel.GetModelObject(id);

			if(obj == null)
			{
				Guid parentId = Guid.Empty;
				if (!string.IsNullOrEmpty(parentBase64Guid))
				{
					parentId = new Guid(Convert.FromBase64String(parentBase64Guid));
				}

				// The containing property and element name are both qualified in the application
				// schema namespace.
				DataModel.NewModelObject(id, parentId, 
					XmlQNameFactory.GetXmlQualifiedName(containingProperty, "http://schemas.elnerex.com/DalnoRix/Application/2003"),
					XmlQNameFactory.GetXmlQualifiedName(name, "http://schemas.elnerex.com/DalnoRix/Application/2003"));

				// The debug entry is written only when a new object was created.
				DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "XSLT",
												delegate 
												{
													string message = string.Format("{4}: New {0} {1} added to parent {2} into {3}", 
														name, base64Guid, parentBase64Guid, containingProperty, Channel.Handle);
													return LogFormatter.LogWithDescription(LogLevel.LogDebug, message,
																						   "XSLT", message);
												}
					);
			}

			return base64Guid;
		}

		/// <summary>
		/// Creates a parentless object with no containing property and sets its weight to 0, but
		/// only when the id is not yet in the model. The log line is written on every call.
		/// </summary>
		public string InbindSimpleObject(string base64Guid, string name)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			ModelObject obj = DataModel.GetModelObject(id);

			if(obj == null)
			{
				DataModel.NewModelObject(id, Guid.Empty, null, XmlQNameFactory.GetXmlQualifiedName(name, "http://schemas.elnerex.com/DalnoRix/Application/2003"));
				DataModel.GetModelObject(id).Weight = 0;
			}

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "XSLT",
				delegate 
				{
					string message = string.Format("{2}: New {0} {1} added", name, base64Guid, Channel.Handle);
					return LogFormatter.LogWithDescription(LogLevel.LogDebug, message, "XSLT", message);
				}
				);

			return base64Guid;
		}

		/// <summary>
		/// Reads the cache availability of the path, marks the hash as used on the channel, and
		/// links the hash to root ids only when a manager exists and its cache host already holds
		/// that binary.
		/// </summary>
		public bool MarkHashUsed(string base64Guid, string hash, string path)
		{          
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			ModelObject obj = DataModel.GetModelObject(id);
			CacheAvailability availability = obj.GetCacheAvailability(path);
			Channel.MarkHashUsed(hash);
			if(Channel.Manager != null && Channel.Manager.CacheHost.HasBinary(hash))
			{
				AssociateHashWithRootId(hash, availability);
			}
			return true;
		}

		/// <summary>
		/// Returns the first pending relationship whose two connections both have nodes, after
		/// removing it from the pending collection. Returning right after Remove means the foreach
		/// never advances over the changed collection. Returns an empty iterator when none
		/// qualifies, so the stylesheet can loop until it gets nothing.
		/// </summary>
		public XPathNodeIterator NextRelationship()
		{
			// see if there is a relationship where both endpoints alreay exist in the model.
			// in that case, we can remove it from the pending relationships collection 
			// and create the new model relationship
			foreach (ModelRelationship relationship in DataModel.Relationships)
			{
				if(relationship.Connections[0].Node != null && relationship.Connections[1].Node != null)
				{
					DataModel.Relationships.Remove(relationship);
					return relationship.Node;
				}
			}

			return Empty();
		}

		/// <summary>
		/// The index string is parsed with int.Parse, so a non-numeric value throws
		/// FormatException. The id must resolve to a ModelRelationship, or the cast throws.
		/// </summary>
		public XPathNodeIterator GetRelationshipConnectionAtIndex(string relationshipBase64Guid, string index)
		{
			Guid id = new Guid(Convert.FromBase64String(relationshipBase64Guid));
			ModelRelationship relationship = (ModelRelationship)DataModel.GetModelObject(id);
			return relationship.Connections[int.Parse(index)].Node;
		}

		/// <summary>
		/// Same lookup as above, but returns the connected object's id as a base64 string instead
		/// of the connection node.
		/// </summary>
		public string GetRelationshipEndpointAtIndex(string relationshipBase64Guid, string index)
		{
			Guid id = new Guid(Convert.FromBase64String(relationshipBase64Guid));
			ModelRelationship relationship = (ModelRelationship)DataModel.GetModelObject(id);
			return Convert.ToBase64String(relationship.Connections[int.Parse(index)].ObjectId.ToByteArray());
		}

		// this binds a relationship, in the context of a relationship
		public string InbindRelationship(string topicBase64Guid, string relationshipBase64Guid, string connectionBase64Guid, 
			string weight, XPathNodeIterator relationshipNode, XPathNodeIterator connectionNode, bool saveNode)
		{
			// Logging happens only when the channel has a manager.
			if (Channel.Manager != null)
			{
				Channel.Manager.LogWriter.Log(LogLevel.LogDebug, "XSLT",
					delegate
					{
						string message = string.Format("{4}: Inbound Relationship {0}: Connection {1}={2} to object {3}",
							relationshipBase64Guid, weight, connectionBase64Guid, topicBase64Guid, Channel.Handle);
						return LogFormatter.LogWithDescription(LogLevel.LogDebug, message, 
							"XSLT", message);
					}
					);
			}

			Guid topicId = new Guid(Convert.FromBase64String(topicBase64Guid));
			Guid relationshipId = new Guid(Convert.FromBase64String(relationshipBase64Guid));
			Guid connectionId = new Guid(Convert.FromBase64String(connectionBase64Guid));

			// When saveNode is false the relationship is created without its XML node. The weight
			// string picks the connection and must parse as an int.
			DataModel.NewRelationship(relationshipId, saveNode ? relationshipNode : null);
			DataModel.ConnectRelationship(relationshipId, int.Parse(weight), topicId, connectionId, connectionNode);
			
			// Returns an empty string so the call adds nothing to the transform output.
			return string.Empty;
		}

		/// <summary>
		/// A lookup by id can return an object whose own Id differs, as with a connection id that
		/// resolves to its relationship. That mismatch is what marks the id as a connection. Empty,
		/// "nil" and unknown ids give false.
		/// </summary>
		public bool ObjectIsConnection(string base64Guid)
		{
			if(!string.IsNullOrEmpty(base64Guid) && !base64Guid.Equals(NilValue))
			{
				Guid id = new Guid(Convert.FromBase64String(base64Guid));
				ModelObject obj = DataModel.GetModelObject(id);
				if(obj != null)
				{
					return obj.Id != id;
				}
			}
			return false;
		}

		/// <summary>
		/// For a connection id this returns the id string of the relationship the lookup resolves
		/// to. Empty, "nil" or unknown ids give an empty string.
		/// </summary>
		public string GetRelationshipIdFromConnectionId(string base64Guid)
		{
			if(!string.IsNullOrEmpty(base64Guid) && !base64Guid.Equals(NilValue))
			{
				Guid id = new Guid(Convert.FromBase64String(base64Guid));
				ModelObject obj = DataModel.GetModelObject(id);
				if(obj != null)
				{
					return obj.IdString;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Fills the four cached fields that CurrentRelationshipId, CurrentConnectionIndex,
		/// CurrentConnectedObjectId and NewConnectedObjectId return. If the id does not resolve to
		/// a relationship, the fields keep the values from the previous call.
		/// </summary>
		public string CacheConnectionInfoPlease(string connectionBase64Guid, string newOId)
		{
			Guid connectionId = new Guid(Convert.FromBase64String(connectionBase64Guid));
			ModelRelationship relationship = DataModel.GetModelObject(connectionId) as ModelRelationship;
			

			if (relationship != null)
			{
				_cachedRelationshipBase64Guid = Convert.ToBase64String(relationship.Id.ToByteArray());
				int connectionIndex;
				// The connection id must equal the ConnectionId of end 0 or end 1. Otherwise the
				// method throws.
				if (relationship.Connections[0].ConnectionId == connectionId)
				{
					connectionIndex = 0;
				} 
				else if (relationship.Connections[1].ConnectionId == connectionId)
				{
					connectionIndex = 1;
				}
				else
				{
					throw new ArgumentException("CacheConnectionInfoPlease method failed due to invalid input.");
				}

				_cachedConnectionIndexString = connectionIndex.ToString();
				// Here we are saving the original value: 
				_cachedConnectedObjectBase64Guid = Convert.ToBase64String(relationship.Connections[connectionIndex].ObjectId.ToByteArray());
				// With a non-empty newOId, that end is reconnected to the new object while the
				// cached original id is kept. Without one, the "new" and original ids are the
				// same.
				if (newOId != null && newOId.Length > 0)
				{
					Guid newOIdGuid = new Guid(Convert.FromBase64String(newOId));
					// But here we are saving the new Node.
					relationship.ConnectTo(newOIdGuid, connectionIndex, connectionId, null);
					_cachedNewConnectedObjectBase64Guid = newOId;
				} else
				{
					_cachedNewConnectedObjectBase64Guid = _cachedConnectedObjectBase64Guid;
				}
			}

			return connectionBase64Guid;
		}

		public string CurrentRelationshipId()
		{
			return (_cachedRelationshipBase64Guid);
		}

		public string NewConnectedObjectId()
		{
			return (_cachedNewConnectedObjectBase64Guid);
		}

		public string CurrentConnectedObjectId()
		{
			return (_cachedConnectedObjectBase64Guid);
		}

		public string CurrentConnectionIndex()
		{
			return (_cachedConnectionIndexString);
		}

		/// <summary>
		/// An empty or null weight is ignored. "nil" delegates to MakeWeight. Any other value must
		/// parse as a long.
		/// </summary>
		public bool SetWeight(string base64Guid, string weight)
		{  
			if(!string.IsNullOrEmpty(weight))
			{
                if (weight.Equals(InboundContext.NilValue))
                {
                    this.MakeWeight(base64Guid);
                }
                else
                {
                    Guid id = new Guid(Convert.FromBase64String(base64Guid));
                    DataModel.GetModelObject(id).Weight = long.Parse(weight);
                   
                    // Needs to keep the order of the siblings
                    if (DataModel.GetModelObject(id).Siblings != null)
                    {
                        // The siblings list is re-sorted with ModelObject.Comparer so its order
                        // follows the weight just set.
                        DataModel.GetModelObject(id).Siblings.Sort(ModelObject.Comparer);
                    }
                }
			}
			return true;
		}
        /// <summary>
        /// Passes the sibling count as the position and one more as the total. For example, with 4
        /// siblings it calls WeightByPositionAndCount(4, 5). Objects without a siblings list are
        /// left unchanged.
        /// </summary>
        public bool MakeWeight(string base64Guid) 
        {
            Guid id = new Guid(Convert.FromBase64String(base64Guid));
            ModelObject obj = DataModel.GetModelObject(id);
            if (obj.Siblings != null)
            {
                obj.WeightByPositionAndCount(obj.Siblings.Count, obj.Siblings.Count+1);
            }
            return true;
        }

        /// <summary>
        /// Returns the object's position in its siblings list as a string, or "-1" if it is not in
        /// the list.
        /// </summary>
        public string GetIndexInProperty(string base64Guid)
        {
            Guid id = new Guid(Convert.FromBase64String(base64Guid));
            ModelObject model = DataModel.GetModelObject(id);
            return model.Siblings.IndexOf(model).ToString();
        }

		public bool InbindIndex(string base64Guid, string propertyName, string index)
		{
			// Most of the time, 2.4 does not need to save the indexes from 2.3.
			// But, Specifically for ExportForD2, we cannot always rely on that.
			// For example, empty groups are the only discrepency between 2.3 and 2.4
			// group indexes, and this can alter the behavior of the entire model.
			// For all other properties, the indexes will be re-calculated based on
			// property-specific sorting routines.
			if (Modes.Contains(ChannelMode.ExportForD2))
			{
				// In ExportForD2 mode the index is dropped when the object reports the schema path
				// derived from it as skippable.
				Guid objId = new Guid(Convert.FromBase64String(base64Guid));
				if (DataModel.GetModelObject(objId).IsSkippableDuringExport(
					ModelObject.IndexPathToSchemaPath(index, propertyName)))
				{
					return true;
				}
			}

			// The outer most containing property may have an index from 2.3
			// that has been calculated incorrectly.
			// This doesn't matter.  The proper containing property for
			// the node will be calculated when the node is bound.
			// The only thing that matters is the 2.4 specific index, which is
			// calculated for all objects in InbindSimpleObject function.
			if (propertyName != "ContainingProperty")
			{
                Guid id = new Guid(Convert.FromBase64String(base64Guid));
				DataModel.GetModelObject(id).InbindIndex(propertyName, index);
			}
			return true;
		}

		public string GetRawIndex(string index)
		{
			// Strips the user part after the first "@". For example, "3@u1" gives "3". Strings
			// without "@" are returned unchanged.
			if (!string.IsNullOrEmpty(index) && index.Contains("@"))
			{
				return index.Substring(0, index.IndexOf("@"));
			}
			return index;
		}

		/// <summary>
		/// Returns the text after the first "@". For example, "3@u1" gives "u1". Without "@", or
		/// for empty input, it returns an empty string.
		/// </summary>
		public string GetUserIdFromIndex(string index)
		{
			if (!string.IsNullOrEmpty(index) && index.Contains("@"))
			{
				return index.Substring(index.IndexOf("@") + 1);
			}
			return string.Empty;
		}

		public string GetObjectName(string base64Guid)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			return DataModel.GetModelObject(id).GetObjectName().Name;
		}

		/// <summary>
		/// The object id is parsed before the "nil" check, so a malformed id throws even when the
		/// parent is "nil". A "nil" parent always matches. Otherwise the object must exist and have
		/// a parent with that id.
		/// </summary>
		public bool ParentIdMatches(string base64Guid, string parentBase64Guid)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			if (parentBase64Guid == NilValue)
            {
                return true;
            }
            else  
            {
                Guid parentId = new Guid(Convert.FromBase64String(parentBase64Guid));
                ModelObject obj = DataModel.GetModelObject(id);
                return (obj != null && obj.Parent != null && obj.Parent.Id == parentId);
            }
			
		}

		/// <summary>
		/// Identity mapping: the object name is used as its type unchanged.
		/// </summary>
		public string GetObjectApTypeFromName(string objectName)
		{
			return objectName;
		}

		/// <summary>
		/// Folds both icon marker variants into "IconMarker". Every other name passes through.
		/// </summary>
		public string GetObjectApNameFromName(string objectName)
		{
			if (! string.IsNullOrEmpty(objectName))
			{
				if (objectName.Equals("StockIconMarker") || objectName.Equals("CustomIconMarker"))
				{
					return "IconMarker";
				}
			}
			return objectName;
		}

		public string GetElementApTypeFromName(string elementName)
		{
			return elementName;
		}

        /// <summary>
        /// Falls back to the given property name when the object has no type for the path.
        /// </summary>
        public string GetElementApTypeByPath(string base64Guid, string path, string propertyName)
        {
            Guid id = new Guid(Convert.FromBase64String(base64Guid));
            ModelObject obj = DataModel.GetModelObject(id);
            XmlQualifiedName name = obj.GetApTypeByPath(path);
            if (name != null)
            {
                return name.Name;
            }
            return propertyName;
        }

		/// <summary>
		/// Maps both icon element variants to "Icon" and "Data" to "Base64". Other names pass
		/// through.
		/// </summary>
		public string GetElementApNameFromName(string elementName)
		{
			if (! string.IsNullOrEmpty(elementName))
			{
				if (elementName.Equals("StockIcon") || elementName.Equals("CustomIcon"))
				{
					return "Icon";
				}
				if (elementName.Equals("Data"))
				{
					return "Base64";
				}
			}
			return elementName;
		}

		public bool IsContainedObject(string base64Guid, string path, string objectName)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			bool contained = DataModel.GetModelObject(id).IsContainedObject(path, XmlQNameFactory.GetXmlQualifiedName(objectName,"http://schemas.elnerex.com/DalnoRix/Application/2003"));
			return contained;
		}

        public bool IsSingleObjectProperty(string base64Guid, string path)
        {
            Guid id = new Guid(Convert.FromBase64String(base64Guid));
            bool isSingleObjectProperty = DataModel.GetModelObject(id).IsSingleObjectProperty(path);
            return isSingleObjectProperty;
        }

        public bool IsDenaliOnlyProperty(string base64Guid, string path)
        {
            Guid id = new Guid(Convert.FromBase64String(base64Guid));
            bool isDLX = DataModel.GetModelObject(id).IsDenaliOnlyProperty(path);
            return isDLX;
        }

		public bool IsTypedObject(string base64Guid)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
            bool typed = DataModel.GetModelObject(id).IsTyped();
			return typed;
		}

		public bool IsTypedElement(string elementName)
		{
			return ModelObject.IsTypedElement(XmlQNameFactory.GetXmlQualifiedName(elementName, "http://schemas.elnerex.com/DalnoRix/Application/2003"));
		}

		public bool Exists(string base64Guid, string path)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			return DataModel.GetModelObject(id).Exists(path);
		}

		/// <summary>
		/// Overload without existing containers, which passes null to the three-argument form.
		/// </summary>
		public string FirstObjectObjects(string base64Guid, string path)
		{
			return FirstObjectObjects(base64Guid, path, null);
		}

		public string FirstObjectObjects(string base64Guid, string path, XPathNodeIterator existingObjectContainers)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			ModelObject modelObject = DataModel.GetModelObject(id);
            // First step of an object-property walk continued by NextObjectObjects. Both return an
            // empty string when the model object yields no name.
            XmlQualifiedName name = modelObject.FirstObjectObjectsProperty(path, existingObjectContainers);
            if (name != null)
            {
                return name.Name;
            }
			return string.Empty;
		}

        public string NextObjectObjects(string base64Guid)
        {
            Guid id = new Guid(Convert.FromBase64String(base64Guid));
            ModelObject modelObject = DataModel.GetModelObject(id);
            XmlQualifiedName name = modelObject.NextObjectObjectsProperty();
            if (name != null)
            {
                return name.Name;
            }
            return string.Empty;
        }

		public string FirstValue(string base64Guid)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			ModelObject modelObject = DataModel.GetModelObject(id);
			// FirstValue/NextValue and FirstGroup/NextGroup below follow the same pattern for
			// value and group properties, with an empty string standing for no property.
			XmlQualifiedName name = modelObject.FirstValueProperty();
			if (name != null)
			{
				return name.Name;
			}
			return string.Empty;
		}

		public string NextValue(string base64Guid)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			ModelObject modelObject = DataModel.GetModelObject(id);
			XmlQualifiedName name = modelObject.NextValueProperty();
			if (name != null)
			{
				return name.Name;
			}
			return string.Empty;
		}

		public string FirstGroup(string base64Guid)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			ModelObject modelObject = DataModel.GetModelObject(id);
			XmlQualifiedName name = modelObject.FirstGroupProperty();
			if (name != null)
			{
				return name.Name;
			}
			return string.Empty;
		}

		public string NextGroup(string base64Guid)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			ModelObject modelObject = DataModel.GetModelObject(id);
			XmlQualifiedName name = modelObject.NextGroupProperty();
			if (name != null)
			{
				return name.Name;
			}
			return string.Empty;
		}

        public string GetGroupIndex(string base64Guid)
        {
            Guid id = new Guid(Convert.FromBase64String(base64Guid));
            ModelObject modelObject = DataModel.GetModelObject(id);
            // A null or empty group index is reported as "0".
            string groupIndex = modelObject.GetCurrentGroupIndex();
            if (string.IsNullOrEmpty(groupIndex))
            {
                return 0.ToString();
            }
            return groupIndex;
        }

        /// <summary>
        /// A group index of the form "view_row_column", such as "2_0_5", gives "2" here, "0" from
        /// the row variant and "5" from the column variant. Any other shape returns the whole
        /// index.
        /// </summary>
        public string GetViewIndexForMapViewGroup(string base64Guid)
        {
            string groupIndex = GetGroupIndex(base64Guid);
            string[] parts = groupIndex.Split('_');
            if (parts.Length == 3)
            {
                return parts[0];
            }
            return groupIndex;
        }

        public string GetRowIndexForMapViewGroup(string base64Guid)
        {
            string groupIndex = GetGroupIndex(base64Guid);
            string[] parts = groupIndex.Split('_');
            if (parts.Length == 3)
            {
                return parts[1];
            }
            return groupIndex;
        }

        public string GetColumnIndexForMapViewGroup(string base64Guid)
        {
            string groupIndex = GetGroupIndex(base64Guid);
            string[] parts = groupIndex.Split('_');
            if (parts.Length == 3)
            {
                return parts[2];
            }
            return groupIndex;
        }

        // For when group doesn't exist and we need to manufacture it...
        public string GetViewIndexForMapViewGroup(string base64Guid, string index)
        {
            // Manufactured groups take a dash-separated index instead. For example, "1-4-7" yields
            // view "1", row "4" and column "7". The id argument is not used, and an index with
            // fewer parts throws IndexOutOfRangeException.
            string[] parts = index.Split('-');
            return parts[0];
        }
        public string GetRowIndexForMapViewGroup(string base64Guid, string index)
        {
            string[] parts = index.Split('-');
            return parts[1];
        }
        public string GetColumnIndexForMapViewGroup(string base64Guid, string index)
        {
            string[] parts = index.Split('-');
            return parts[2];
        }

		public string GetValueIndex(string base64Guid)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			ModelObject modelObject = DataModel.GetModelObject(id);
			string valueIndex = modelObject.GetCurrentValueIndex();
			// Only a null index becomes "0"; an empty string is returned as is.
			return (valueIndex == null ? 0.ToString() : valueIndex);
		}

		public string GetValueIndexPath(string base64Guid)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			ModelObject modelObject = DataModel.GetModelObject(id);
            string valueIndexPath = modelObject.GetCurrentValueIndexPath();
            return (valueIndexPath == null ? string.Empty : valueIndexPath);
		}

        public string GetSchemaPathFromValueIndexPath(string base64Guid)
        {
            Guid id = new Guid(Convert.FromBase64String(base64Guid));
            ModelObject modelObject = DataModel.GetModelObject(id);
            string valueIndex = modelObject.GetCurrentValueIndexPath();
            if (valueIndex == null) valueIndex = string.Empty;
            // Combines the current value index path (empty when null) with the current value's
            // name into a schema path.
            string schemaPath = ModelObject.IndexPathToSchemaPath(valueIndex, modelObject.GetCurrentValueName().Name);
            return schemaPath;
        }

        public string GetSchemaPathFromIndexPath(string indexPath, string elementName)
        {
            string schemaPath = ModelObject.IndexPathToSchemaPath(indexPath, elementName);
            return schemaPath;
        }

		// This function detaches the returned containing prop from its object
		public string GetContainingProperty(string base64Guid, string objectName)
		{
            // An empty or null id gives an empty string without any lookup.
            if (!string.IsNullOrEmpty(base64Guid))
            {
                Guid id = new Guid(Convert.FromBase64String(base64Guid));
                ModelObject modelObject = DataModel.GetModelObject(id);
                // The object name is first normalised, so icon marker variants are looked up as
                // "IconMarker".
                string name = GetObjectApNameFromName(objectName);
                XmlQualifiedName containingproperty = modelObject.FindContainingProperty(XmlQNameFactory.GetXmlQualifiedName(name, "http://schemas.elnerex.com/DalnoRix/Application/2003"));
                if (containingproperty != null)
                {
                    return containingproperty.Name;
                }
			}
			return string.Empty;
		}

		// Convert Schema Path to Index Path, translating types to indexes
		public string SchemaPathToIndexPath(string schemaPath)
		{
			return ModelObject.SchemaPathToIndexPath(schemaPath);
		}


		// This function detaches the returned containing props from their objects
		public string GetContainingPropertySchemaPath(string base64Guid, string objectName)
		{
			Guid id = new Guid(Convert.FromBase64String(base64Guid));
			ModelObject modelObject = DataModel.GetModelObject(id);

			string name = GetObjectApNameFromName(objectName);
			// Uses the same name normalisation as GetContainingProperty, but returns a property
			// path instead of a single name.
			return modelObject.FindContainingPropertyPath(XmlQNameFactory.GetXmlQualifiedName(name, "http://schemas.elnerex.com/DalnoRix/Application/2003"));
		}

		public string InbindTransaction(string transactionNumber)
		{
			// Transaction numbers must parse as long here and in the two methods below; otherwise
			// long.Parse throws.
			long number = long.Parse(transactionNumber);
			Channel.KnowTransactionNumber(number);
			return string.Empty;
		}

		/// <summary>
		/// True when the channel has not yet recorded this transaction number through
		/// InbindTransaction.
		/// </summary>
		public bool UnknownTransaction(string transactionNumber)
		{
			long number = long.Parse(transactionNumber);
			return !Channel.IsKnownTransactionNumber(number);;
		}

		public bool FoundTransaction(string transactionNumber)
		{
			long number = long.Parse(transactionNumber);
			Channel.SetLastTransactionNumber(number);
			return true;
		}

		private static string RevertUri = "urn:elnerex:Revert";
        /// <summary>
        /// Hands the stylesheet a fresh id from the base context.
        /// </summary>
        public string InbindDelta()
        {
            return NewGuid();
        }

		/// <summary>
		/// Reports false when the channel disables the binary cache or has no manager, even if the
		/// cache holds the hash.
		/// </summary>
		public bool BinaryExists(string hash)
		{
			if(!Channel.DisableBinaryCache && Channel.Manager != null)
			{
				bool exists = Channel.Manager.CacheHost.HasBinary(hash);
				return exists;
			}
			return false;
		}

		/// <summary>
		/// Prefers a binary already in the cache. Otherwise it decodes the first node of the
		/// iterator as base64 and hands the bytes to the cache host under the hash. MoveNext
		/// advances the caller's iterator. The result is an empty string when neither source
		/// applies or no manager exists.
		/// </summary>
		public string GetExternalBinaryLocation(string base64Guid, string hash, string path, XPathNodeIterator binaryIterator)
		{
			string fileName = string.Empty;

			if (Channel.Manager != null && Channel.Manager.CacheHost.HasBinary(hash))
			{
				fileName = Channel.Manager.CacheHost.GetExternalBinaryLocation(hash);
			}
			else if (binaryIterator != null && binaryIterator.MoveNext() && !string.IsNullOrEmpty(binaryIterator.Current.Value))
			{
				byte[] binary = Convert.FromBase64String(binaryIterator.Current.Value);
                if (Channel.Manager != null)
				    fileName = Channel.Manager.CacheHost.GetExternalBinaryLocation(hash, binary);
			}

			return fileName;
		}

		public XPathNodeIterator GetXmlFragment(string hash)
		{
			if (Channel.Manager == null)
			{
				return Empty();
			}
			// The cached bytes are decoded as UTF-16 text and parsed as XML. The iterator selects
			// the fragment's root node.
			byte[] binary = Channel.Manager.CacheHost.GetBinary(hash);

			string fragment = System.Text.Encoding.Unicode.GetString(binary); 
			StringReader reader = new StringReader(fragment);
			XPathDocument subDoc = new XPathDocument(reader);
			XPathNavigator subDocNavigator = subDoc.CreateNavigator();
			XPathNodeIterator fragmentIterator = subDocNavigator.Select("/");

			Channel.Manager.LogWriter.Log(LogLevel.LogDebug, "Cache",
				delegate
				{
					return LogFormatter.LogWithDescription(LogLevel.LogDebug, fragment, "Cache", 
						Channel.Handle + ": Using cached xml fragment " + hash);
				});

			return fragmentIterator;
		}

        public XPathNodeIterator ContinueRetrieve(string base64Guid)
        {
            Guid objectId = new Guid(Convert.FromBase64String(base64Guid));
            if (Channel.Manager != null)
                Channel.Manager.LogWriter.Log(LogLevel.LogInfo, "XSLT",
                    delegate
                        {
                            return LogFormatter.LogWithDescription(LogLevel.LogInfo,
                                "Init ContinueRetrieve " + base64Guid, "XSLT", Channel.Handle+": Init ContinueRetrieve " + base64Guid);
                        }
                    );

            // Synchronous form: loads the object through the channel. It returns the grandchildren
            // of the document element, or an empty iterator when no document comes back.
            XPathDocument document = Channel.ContinueOpen(objectId);
		    if (document != null)
			{
				XPathNavigator navigator = document.CreateNavigator();
                return navigator.Select("/*/*/*");
			}
			return Empty();
        }

		/// <summary>
		/// Asynchronous form: starts retrieval on the channel and returns true at once, with no
		/// document.
		/// </summary>
		public bool ContinueRetrieveAsync(string base64Guid)
		{
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			if (Channel.Manager != null)
				Channel.Manager.LogWriter.Log(LogLevel.LogInfo, "XSLT",
					delegate
						{
							return LogFormatter.LogWithDescription(LogLevel.LogInfo,
								"Init ContinueRetrieveAsync " + base64Guid, "XSLT", Channel.Handle+": Init ContinueRetrieveAsync " + base64Guid);
						}
					);
			
			Channel.ContinueRetrieve(objectId);
			return true;
		}

		public bool SetCount(string count)
		{
			int newCount;

			// A count that does not parse as an int leaves OccurrenceCount unchanged.
			if(int.TryParse(count, out newCount))
			{
				Channel.OccurrenceCount = newCount;
			}

			return true;
		}

        public bool SetNotExpired()
        {
            _cacheExpired = false;
            return true;
        }

		public bool IncrementLoadedCount(string count)
		{
			int newCount;

			// Adds to LoadedCount rather than replacing it. Unparsable input adds nothing.
			if(int.TryParse(count, out newCount))
			{
				Channel.LoadedCount += newCount;
			}

			return true;
		}

		// Properties  
		public bool CacheExpired
        {
            get { return _cacheExpired; }
        }

        public bool RevertHappened
        {
            get { return _revertHappened; }
        }
 
		#endregion

		// private members
		private bool _revertHappened = false;
		/// <summary>
		/// Starts true, and only SetNotExpired clears it; no method shown sets it back to true.
		/// </summary>
		private bool _cacheExpired = true;
		/// <summary>
		/// This field and the three below are written by CacheConnectionInfoPlease and read back by
		/// the current-connection accessors. They are empty until that method first finds a
		/// relationship.
		/// </summary>
		private string _cachedRelationshipBase64Guid = string.Empty;
		private string _cachedNewConnectedObjectBase64Guid = string.Empty;
		private string _cachedConnectedObjectBase64Guid = string.Empty;
		private string _cachedConnectionIndexString = string.Empty;
	}
}

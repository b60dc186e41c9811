#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;

using Elnerex.Denali.Client.Xml;
using Elnerex.Denali.Client.ChannelBase;

#endregion

namespace Elnerex.Denali.Client.ContextBase
{
	/// <summary>
	/// A context to manage to xml -> outbound message transformations
	/// Outbound means we are sending to the server
	/// </summary>
	public class OutboundContext : Context
	{
		// Namespace of the DalnoRix 2003 application schema
		private const string NamespaceDalnoRix2003 = "http://schemas.elnerex.com/DalnoRix/Application/2003";

		// Structure to hold all the each iteration's virtual index for a particular object
		private Dictionary<Guid, Dictionary<string, int>> _virtualIndexes = new Dictionary<Guid, Dictionary<string, int>>();

		#region Constructor

		/// <summary>
		/// Constructor for an outbound transformation.
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="modes"></param>
		/// <param name="sessionContextKeyString"></param>
		internal OutboundContext(TransformationChannel channel, ChannelMode[] modes,
			string sessionContextKeyString)
			: base(channel, modes, sessionContextKeyString)
		{
		}

		#endregion Constructor

		#region Connections & Relationships

		/// <summary>
		/// Extension function to map fake relationship connection index -> actual connection id
		/// </summary>
		/// <param name="relationshipBase64Guid">Base 64 string id of the relationship</param>
		/// <param name="connectionIndex">zero based index of connection we care about</param>
		/// <returns>connection id</returns>
		public string FindConnectionId(string relationshipBase64Guid, string connectionIndex)
		{
			// Convert relationship id from base 64 to a guid
			Guid relationshipId = new Guid(Convert.FromBase64String(relationshipBase64Guid));
			// This throws FormatException for non-numeric text coming from the stylesheet.
			int connIndex = int.Parse(connectionIndex);

			ModelRelationship relationship = DataModel.GetModelObject(relationshipId) as ModelRelationship;

			if (relationship != null)
			{
				// connIndex is not range-checked. An index outside the relationship's Connections
				// throws instead of returning the empty id.
				return Convert.ToBase64String(relationship.Connections[connIndex].ConnectionId.ToByteArray());
			}

			// Return empty guid if not found
			Guid emptyGuid = Guid.Empty;
			// A missing relationship yields the base64 form of Guid.Empty, not an empty string, so
			// callers must compare against that value.
			return Convert.ToBase64String(emptyGuid.ToByteArray());
		}

		/// <summary>
		/// Extension function to find or create a new relationship object for the model for a given id
		/// </summary>
		/// <param name="base64Guid">Base 64 string of the object's id</param>
		public string NewRelationship(string base64Guid)
		{
			// A null node is passed through to DataModel.NewRelationship unchanged.
			return NewRelationship(base64Guid, null);
		}

		/// <summary>
		/// Extension function to find or create a new relationship object for the model for a given id
		/// </summary>
		/// <param name="base64Guid">Base 64 string of the object's id</param>
		/// <param name="relationshipNode">the relationship node in the xml message</param>
		public string NewRelationship(string base64Guid, XPathNodeIterator relationshipNode)
		{
			// Convert from base 64 to Guid.
			Guid relationshipId = new Guid(Convert.FromBase64String(base64Guid));

			// Call the Model code to new up the relationship object.
			this.DataModel.NewRelationship(relationshipId, relationshipNode);

			// The input id is echoed back so the stylesheet can use the call inline as a value.
			return base64Guid;
		}

		/// <summary>
		/// Associate the given object with a specified end of the given relationship.
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <param name="connectionIndex"></param>
		/// <param name="objectBase64Guid"></param>
		public string ReconnectRelationship(string base64Guid, string connectionIndex, string objectBase64Guid)
		{
			// Convert from base 64 to Guid.
			Guid relationshipId = new Guid(Convert.FromBase64String(base64Guid));
			Guid objectId = new Guid(Convert.FromBase64String(objectBase64Guid));

			int connIndex = int.Parse(connectionIndex);

			ModelRelationship relationship = DataModel.GetModelObject(relationshipId) as ModelRelationship;
			ModelObject conn = DataModel.GetModelObject(objectId);
			// The old end is looked up before anything changes, so the object currently at this
			// index can be detached first. A connIndex outside the Connections range throws here.
			ModelObject connOld = relationship != null ? DataModel.GetModelObject(relationship.Connections[connIndex].ObjectId) : null;

			if (relationship != null)
			{
				// The existing connection id is kept, so the reattached end keeps the same id
				// rather than getting a new one.
				Guid connectionId = relationship.Connections[connIndex].ConnectionId;

				// First disconnect the old conn from the relationship
				if (connOld != null)
				{
					// The old object is detached before the new one is attached. If the same
					// object is reconnected to the same end, it is removed and then added back.
					connOld.RemoveChild(relationship);
				}

				// Now add to the new connection in the specified direction
				conn.AddRelationship(relationship);
				relationship.ConnectTo(objectId, connIndex, connectionId, null);
			}
			else
			{
				// Unlike FindConnectionId, a missing relationship is an error here and not an
				// empty-id result.
				throw new InvalidOperationException("ReconnectRelationship failed: couldn't find relationship.");
			}

			return objectBase64Guid;
		}

		private Guid GetOrMakeConnectionId(Guid relationshipId, string whichConnectionInfoKey)
		{
			string relationshipIdString = relationshipId.ToString();
			string relationshipIdBase64String = Convert.ToBase64String(relationshipId.ToByteArray());

			// The cached ids are reused only when a manager exists and the channel is initialising
			// from the cache. In every other case a fresh connection id is generated.
			if (Channel.Manager != null && Modes.Contains(ChannelMode.InitFromCache))
			{
				string info = Channel.Manager.CacheHost.GetInfoByGuid(this.Channel.ObjectId,
													CacheInfoKey.Relationship + relationshipIdString);
				// If a connection end doesn't exist return null
				if (!string.IsNullOrEmpty(info) &&
					info.Contains(CacheInfoKey.ConnectionZero) &&
					info.Contains(CacheInfoKey.ConnectionOne) &&
					info.Length >= (CacheInfoKey.ConnectionZero.Length + CacheInfoKey.ConnectionOne.Length +
					2 * CacheInfoKey.IdLength + 2))
				{
					// Skip past the key and one separator character to reach the id. Example: if
					// the key were 4 characters long and found at offset 10, the id would start at
					// 10 + 4 + 1 = 15 and run for IdLength characters.
					int i = info.IndexOf(whichConnectionInfoKey) + whichConnectionInfoKey.Length + 1;
					string connectionBase64Guid = info.Substring(i, CacheInfoKey.IdLength);
					DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "XSLT", delegate
					{										   
						string message = string.Format("{3}: Using cached {0} Id {1} for relationship {2}", 
							whichConnectionInfoKey.Replace("<", string.Empty).Replace(">", string.Empty), 
							connectionBase64Guid, relationshipIdBase64String, Channel.Handle);
						return LogFormatter.LogWithDescription(LogLevel.LogDebug, message, "XSLT", message);
					});

					return new Guid(Convert.FromBase64String(connectionBase64Guid));
				}
			}
			// This is reached when there is no manager, the mode is not InitFromCache, or the
			// cache entry lacks either end or is too short. Each call then returns a new, distinct
			// id.
			return Guid.NewGuid();
		}

		/// <summary>
		/// Associate the given object with a specified end of the given relationship.
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <param name="connectionIndex"></param>
		/// <param name="objectBase64Guid"></param>
		/// <returns>the base 64 guid of the connection record that was found/generated</returns>
		public string ConnectRelationship(string base64Guid, string connectionIndex, string objectBase64Guid)
		{
			// Convert from base 64 to Guid.
			Guid relationshipId = new Guid(Convert.FromBase64String(base64Guid));
			Guid objectId = new Guid(Convert.FromBase64String(objectBase64Guid));

			int connIndex = int.Parse(connectionIndex);

			// Any index other than 1 is looked up under the ConnectionZero key, including values
			// outside 0..1.
			string connectionString = connIndex == 1 ? CacheInfoKey.ConnectionOne : CacheInfoKey.ConnectionZero;

			// This must run before DataModel.ConnectRelationship, because the id it finds or makes
			// is the one stored on the connection and returned to the stylesheet.
			Guid connectionId = GetOrMakeConnectionId(relationshipId, connectionString);

			// Call the data model
			DataModel.ConnectRelationship(relationshipId, connIndex, objectId, connectionId);

			string connectionBase64Guid = Convert.ToBase64String(connectionId.ToByteArray());

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "XSLT", delegate
			{
				string message = string.Format("{4}: Connect relationship {0}[{1}] to {2} with conn={3}", base64Guid, connectionIndex, objectBase64Guid, connectionBase64Guid, Channel.Handle);
				return LogFormatter.LogWithDescription(LogLevel.LogDebug, message, "XSLT", message);
			}); 

			return connectionBase64Guid;
		}

		/// <summary>
		/// Returns the next available relationship id give a base64 object id
		/// </summary>
		/// <param name="base64Guid"></param>
		public string GetNextRelationshipId(string base64Guid)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			// Get the ModelObject
			ModelObject modelObject = DataModel.GetModelObject(objectId);

			// Guid.Empty from the model means there are no more relationships. modelObject is not
			// null-checked, so an unknown id throws here.
			Guid guid = modelObject.GetNextRelationshipId();
			string b64Guid = Convert.ToBase64String(guid.ToByteArray());

			// The string is converted before the check, but it is returned only for a non-empty
			// id. An empty string signals the end of the sequence.
			if (guid != Guid.Empty)
			{
				return b64Guid;
			}

			// There are no more so return a string.empty
			return string.Empty;
		}

		/// <summary>
		/// Find the connection guid for the base64Guid on a relationship if it exists.
		/// </summary>
		/// <param name="base64Guid">Base 64 string id of the object</param>
		/// <param name="relationshipBase64Guid">Base 64 string id of the relationship</param>
		/// <returns>Base 64 string id of the connection</returns>
		public string GetConnectionId(string base64Guid, string relationshipBase64Guid)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));
			Guid relationshipId = new Guid(Convert.FromBase64String(relationshipBase64Guid));

			// Get relationship, index & connection
			ModelRelationship rel = DataModel.GetModelObject(relationshipId) as ModelRelationship;

			// rel is not null-checked, so a non-relationship id throws. Only ends 0 and 1 are
			// examined.
			if (rel.Connections[0].ObjectId == objectId)
			{
				// If the object sits at both ends, end 0 wins.
				return Convert.ToBase64String(rel.Connections[0].ConnectionId.ToByteArray());
			}
			else if (rel.Connections[1].ObjectId == objectId)
			{
				return Convert.ToBase64String(rel.Connections[1].ConnectionId.ToByteArray());
			}
			// Unfortunately the xsl may call this function multiple times in the hopes we're not dealing with a relationship
			return string.Empty;
		}

		/// <summary>
		/// Find a base64Guid connection index on a relationship.
		/// </summary>
		/// <param name="base64Guid">Base 64 string id of the object</param>
		/// <param name="relationshipBase64Guid">Base 64 string id of the relationship</param>
		/// <returns>index of object on the relationship</returns>
		public int GetConnectionIndex(string base64Guid, string relationshipBase64Guid)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));
			Guid relationshipId = new Guid(Convert.FromBase64String(relationshipBase64Guid));

			// Get relationship, index & connection
			ModelRelationship rel = DataModel.GetModelObject(relationshipId) as ModelRelationship;

			// The lookup order matches GetConnectionId, so an object connected at both ends
			// reports index 0.
			if (rel.Connections[0].ObjectId == objectId)
			{
				return 0;
			}
			else if (rel.Connections[1].ObjectId == objectId)
			{
				return 1;
			}

			// Unfortunately the xsl may call this function multiple times in the hopes we're not dealing with a relationship
			return -1;
		}

		/// <summary>
		/// Return the relationship node of the specified relationship.
		/// </summary>
		/// <param name="relationshipBase64Guid">Base 64 string id of the relationship</param>
		/// <returns>The node if found. Null if not</returns>
		public XPathNodeIterator GetRelationshipNode(string relationshipBase64Guid)
		{
			// Convert relationship id from base 64 to a guid
			Guid relationshipId = new Guid(Convert.FromBase64String(relationshipBase64Guid));

			ModelRelationship relationship = DataModel.GetModelObject(relationshipId) as ModelRelationship;

			// A null result is possible when the relationship was created without a node, for
			// example through the single-argument NewRelationship.
			return relationship != null ? relationship.Node : null;
		}

		/// <summary>
		/// Determine if a relationship was printed already or not.
		/// </summary>
		/// <param name="relationshipBase64Guid">Relationship whose id you want to check</param>
		/// <returns>True if the relationship was printed out alresdy. False if it's being printed out now</returns>
		public bool IsRelationshipPrinted(string relationshipBase64Guid)
		{
			// Convert relationship id from base 64 to a guid
			Guid relationshipId = new Guid(Convert.FromBase64String(relationshipBase64Guid));
			ModelRelationship relationship = DataModel.GetModelObject(relationshipId) as ModelRelationship;
			return relationship.Printed;
		}

		/// <summary>
		/// Records that a relationship has been printed out.
		/// </summary>
		/// <param name="relationshipBase64Guid">Relationship to mark as printed.</param>
		/// <returns>True</returns>
		public bool MarkRelationshipPrinted(string relationshipBase64Guid)
		{
			// Convert relationship id from base 64 to a guid
			Guid relationshipId = new Guid(Convert.FromBase64String(relationshipBase64Guid));
			ModelRelationship relationship = DataModel.GetModelObject(relationshipId) as ModelRelationship;
			// The assignment expression yields true, which is what the stylesheet receives.
			return relationship.Printed = true;
		}

		/// <summary>
		/// Determine if an object, identified by its Id, is currently connected to any relationships.
		/// </summary>
		/// <param name="base64Guid">Object Id</param>
		/// <returns>True if it's connected to at least one relationship, false if not</returns>
		public bool IsObjectConnectedToRelationship(string base64Guid)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			// Get the ModelObject
			ModelObject modelObject = DataModel.GetModelObject(objectId);

			// Search all relationships in the model
			bool found = false;
			// Every relationship in the model is scanned on each call, so the cost grows with the
			// relationship count. As a side effect, each matching relationship is linked to the
			// object if not already linked, and this happens even when the method is used only as
			// a test.
			foreach (ModelRelationship rel in DataModel.Relationships)
			{
				// If the object we're interested in in connected to this relationship either way
				if (rel.Connections[0].ObjectId == objectId || rel.Connections[1].ObjectId == objectId)
				{
					// If the relationship isn't already a child of this object, add it
					if (!modelObject.HasRelationship(rel))
					{
						modelObject.AddRelationship(rel);
					}
					// The loop does not stop at the first match, so every connected relationship
					// gets linked.
					found = true;
				}
			}

			return found;
		}

		#endregion Connections & Relationships

		/// <summary>
		/// Gets a value indictating whether the replace mode is set.
		/// </summary>
		/// <returns></returns>
		public bool IsReplacing()
		{
			// Replace mode is read from the channel modes given at construction.
			return this.Modes.Contains(ChannelMode.Replace);
		}

		/// <summary>
		/// Extension function to just put out the index not 1 to n
		/// </summary>
		/// <param name="connectionIndex">The 0 based index of the sibling in the containing collection</param>
		/// <returns>The index of the sibling as 0 value base indicies based on it's sibling index</returns>
		public string WeightByIndex(string connectionIndex)
		{
			// The xslt position() function is 1-based
			// The Model API is 1-based. Goal is to have the DalnoRix boundary port be 0-based
			return connectionIndex;
		}

		/// <summary>
		/// Extension function which takes our object's base 64 guid and finds the
		/// modelobject associated with it and returns its first parent's guid in base 64
		/// If empty string returned, it means nobody claimed this XmlObject
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <returns></returns>
		public string FindParentId(string base64Guid)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			// Get the ModelObject
			ModelObject modelObject = DataModel.GetModelObject(objectId);
			// Assuming everything in the data model has at least 1 parent
			if (null != modelObject && null != modelObject.Parent)
			{
				// Only the direct Parent is reported, even if the object is reachable from more
				// than one place.
				return Convert.ToBase64String(modelObject.Parent.Id.ToByteArray());
			}
			// An empty string covers both an unknown id and an object with no parent.
			return string.Empty;
		}

		#region Simple Object Bind

		/// <summary>
		/// Send a simple object to the data model for future retrieval. This object will
		/// be outbound as a root object (a non-property object - e.g., DalnoRixApplication)
		/// </summary>
		/// <param name="base64Guid">the converted base guid of the object</param>
		/// <param name="type">the type of the object as it will be in the model</param>
		public string OutbindSimpleObject(string base64Guid, string type)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			// Call the Model code to mark this object as outbound.
			this.DataModel.NewModelObject(objectId, Guid.Empty, null, XmlQNameFactory.GetXmlQualifiedName(type, NamespaceDalnoRix2003));

			// Rootlevel object weight 0.
			this.DataModel.GetModelObject(objectId).Weight = 0;
			return base64Guid;
		}

		/// <summary>
		/// Sent the specified object to the data model for future retrieval. Like OutboundObject2, 
		/// but no position and count information was passed in from the client. This object will
		/// be outbound as a contained object (a sub-property - e.g., Numberings, OutlineView, etc.)
		/// </summary>
		/// <param name="base64Guid">the converted base guid of the object</param>
		/// <param name="parentBase64Guid">the converted base guid of the parent of this object</param>
		/// <param name="containingProperty">the property of the object that holds this obejct</param>
		/// <param name="type">the type of the object as it will be in the model</param>
		public string OutbindSimpleObject(string base64Guid,
			string parentBase64Guid,
			string containingProperty,
			string type)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));
			Guid parentId = new Guid(Convert.FromBase64String(parentBase64Guid));

			// Call the Model code to mark this object as outbound.
			this.DataModel.NewModelObject(
					objectId,
					parentId,
					XmlQNameFactory.GetXmlQualifiedName(containingProperty, NamespaceDalnoRix2003),
					XmlQNameFactory.GetXmlQualifiedName(type, NamespaceDalnoRix2003));

			return base64Guid;
		}


		/// <summary>
		/// Sent the specified object to the data model for future retrieval, weighted by the
		/// position and count information passed in from the client. This object will
		/// be outbound as a contained object (a sub-property - e.g., Numberings, OutlineView, etc.)
		/// </summary>
		/// <param name="base64Guid">the converted base guid of the object</param>
		/// <param name="parentBase64Guid">the converted base guid of the parent of this object</param>
		/// <param name="containingProperty">the property of the object that holds this obejct</param>
		/// <param name="type">the type of the object as it will be in the model</param>
		/// <param name="position">the position of the item in a collection</param>
		/// <param name="count">how many items are in the collection</param>
		public string OutbindSimpleObject(string base64Guid,
			string parentBase64Guid,
			string containingProperty,
			string type,
			string position,
			string count)
		{
			// The object is registered first, because the weighting below needs it to exist in the
			// model.
			this.OutbindSimpleObject(base64Guid, parentBase64Guid, containingProperty, type);

			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			ModelObject mo = this.DataModel.GetModelObject(objectId);

			// position and count are parsed as long and throw on non-numeric text.
			mo.WeightByPositionAndCount(long.Parse(position), long.Parse(count));

			// The siblings are re-sorted immediately so that list order matches the new weight
			// before the next sibling is bound.
			mo.Siblings.Sort(ModelObject.Comparer);

			return base64Guid;
		}


		/// <summary>
		/// Sent the specified object to the data model for future retrieval. Like OutboundObject2, 
		/// but no position and count information was passed in from the client. This object will
		/// be outbound as a contained object that is part of a set (a sub property - e.g., a Group in Groups,
		/// a Topic in Topics)
		/// </summary>
		/// <param name="base64Guid">the converted base guid of the object</param>
		/// <param name="parentBase64Guid">the converted base guid of the parent of this object</param>
		/// <param name="containingProperty">the property of the object that holds this obejct</param>
		/// <param name="type">the type of the object as it will be in the model</param>
		/// <param name="indexInProperty">the position of the item in a collection</param>
		public string OutbindSimpleObject(string base64Guid,
			string parentBase64Guid,
			string containingProperty,
			string type,
			string indexInProperty)
		{
			// Default/Sane weight methodology
			this.OutbindSimpleObject(base64Guid, parentBase64Guid, containingProperty, type);

			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));
			// The parent id is parsed again here because the rebalance below works on the parent's
			// collection for this property.
			Guid parentId = new Guid(Convert.FromBase64String(parentBase64Guid));

			// Store the position element
			ModelObject mo = this.DataModel.GetModelObject(objectId);
			// moParent is used only when rebalancing happens, and it is not null-checked there.
			ModelObject moParent = this.DataModel.GetModelObject(parentId);

			// Calculate the weight
			bool didRebalancing = mo.WeightByPosition(int.Parse(indexInProperty));

			// If rebalancing took place we need to make sure we update all other affected objects
			if (didRebalancing)
			{
				// The whole containing property of the parent is reweighted, not just this object.
				moParent.Rebalance(XmlQNameFactory.GetXmlQualifiedName(containingProperty, NamespaceDalnoRix2003));
				// The siblings are handed to the data model so the stylesheet can walk the changed
				// items through NextRebalancedItem and its related functions.
				this.DataModel.RebalancedItems = mo.Siblings;
			}

			return base64Guid;
		}

		/// <summary>
		/// Extension method to get the model object and return it's weight.
		/// </summary>
		/// <param name="base64Guid">the object to retrieve from the model</param>
		/// <returns>the weight of the object for sorting</returns>
		public long GetWeight(string base64Guid)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			ModelObject mo = this.DataModel.GetModelObject(objectId);

			if (null != mo)
			{
				return mo.Weight;
			}

			// An unknown object gets the largest weight, so it sorts after every known object.
			return long.MaxValue;
		}

		#endregion Simple Object Bind

		#region External Roots

		/// <summary>
		/// Extension function to return if an object is a mirrored handle or not
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool IsMirrored(string base64Guid, string path)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			// An unknown id throws here. The same applies to the other path queries that
			// dereference GetModelObject directly.
			return this.DataModel.GetModelObject(objectId).IsMirrored(path);
		}

		/// <summary>
		/// Extension function to return if an object is a valid mirrored handle for the given relative path
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool IsValidForExternalRoot(string base64Guid, string path)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			return this.DataModel.GetModelObject(objectId).IsValidForExternalRoot(path);
		}

		/// <summary>
		/// Extension fucntion which queries the model for the next available (and best choice)
		/// virtual position for the given path
		/// </summary>
		/// <param name="base64Guid">context</param>
		/// <param name="path">the path to the position item to get</param>
		/// <returns>the string index position</returns>
		public string GetNewVirtualIndex(string base64Guid, string path)
		{
			// The indexes are grouped first by object and then by path, so counters for different
			// objects or paths never interact.
			Guid guid = new Guid(Convert.FromBase64String(base64Guid));

			// Create an index structure for this node if it doesn't already exist
			Dictionary<string, int> dict;
			if (!_virtualIndexes.ContainsKey(guid))
			{
				dict = new Dictionary<string, int>();
				_virtualIndexes[guid] = dict;
			}
			else
			{
				dict = _virtualIndexes[guid];
			}

			// Add an index element for this path if it doesn't exist or add it to the 
			// existing index count which will increment it by one
			int index = 0;
			// The first request for a path returns 0. Each later request returns one more: 0, 1,
			// 2, and so on.
			if (!dict.ContainsKey(path))
			{
				dict[path] = index;
			}
			else
			{
				// The pre-increment stores the new value before returning it, so the next call
				// continues from here.
				index = ++dict[path];
			}

			// Return the virtual index
			return index.ToString();
		}

		/// <summary>
		/// Extension function to remove the virtual index<path, index> dictionary for a given child property
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <returns></returns>
		public bool ResetVirtualIndexes(string base64Guid)
		{
			Guid guid = new Guid(Convert.FromBase64String(base64Guid));
			// Removing an object that was never indexed does nothing. The next GetNewVirtualIndex
			// call for it starts again from 0.
			_virtualIndexes.Remove(guid);
			// The result is always true, so the call can sit inside a stylesheet test.
			return true;
		}

		#endregion External Roots

		#region Locking

		/// <summary>
		/// This function determines if attempting to lock or unlock an object will be allowed by
		/// the server. If the object has a lock ext attribute, it's lockable. To find the object's lock ext attribute, 
		/// call can also call GetExtractAttributeValue or check its value to see if it's null.
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool HasExtensionAttribute(string base64Guid, string path)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			return this.DataModel.GetModelObject(objectId).HasExtensionAttribute(path);
		}

		/// <summary>
		/// This function takes in an Element Path to an extension attribute.
		/// It will return the Value or String.Empty if nothing is there.
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <param name="path"></param>
		/// <param name="parentObjectNode"></param>
		/// <returns></returns>
		public string GetExtractExtension(string base64Guid, string path, XPathNodeIterator parentObjectNode)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			return this.DataModel.GetModelObject(objectId).GetExtractExtension(path, parentObjectNode);
		}
		#endregion Locking

		#region Documents

		/// <summary>
		/// Extension function to determine if an object supports the model's weighting system.
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <returns></returns>
		public bool IsObjectWeighted(string base64Guid)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			return this.DataModel.GetModelObject(objectId).IsWeighted();
		}

		/// <summary>
		/// Extension to determine if the specified element at path is ? in the schema
		/// defaultValuesEnabled="false"
		/// always_write="false"
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool IsImmutable(string base64Guid, string path)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			return this.DataModel.GetModelObject(objectId).IsImmutable(path);
		}

		#endregion Documents

		#region XSL Path Analysis

		/// <summary>
		/// Determines if the specified path refers to a child group.
		/// The child count is obtained from the schema.
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool IsGroup(string base64Guid, string path)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			return this.DataModel.GetModelObject(objectId).IsGroupProperty(path);
		}

		/// <summary>
		/// Determines if the schema is a container that has children,
		/// so we shoould always bind and re-create it.
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool IsObjectContainer(string base64Guid, string path)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			return this.DataModel.GetModelObject(objectId).IsOneObjectOrObjectsProperty(path);
		}

		/// <summary>
		/// Determines if the given element can have children of mltiple types.
		/// </summary>
		/// <param name="localName">The child element for which we are querying the weight</param>
		/// <returns></returns>
		public bool ContainsTypedObjects(string localName)
		{
			// The local name is always qualified in the DalnoRix 2003 namespace.
			return ModelObject.PropertyContainsTypedObjects(XmlQNameFactory.GetXmlQualifiedName(localName, NamespaceDalnoRix2003));
		}

		#endregion XSL Path Analysis

		#region XML Extractor

		/// <summary>
		/// Determines if the given outbound object has any XML extracts
		/// with actual values that can be bound.
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public string GetWithExtracts(string base64Guid, string path)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			return this.DataModel.GetModelObject(objectId).GetWithExtracts(path);
		}

		/// <summary>
		/// For the specified outbound object, this function will retrieve any extracts
		/// that it contains.
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <param name="path"></param>
		/// <param name="localName"></param>
		/// <returns></returns>
		public string GetExtract(string base64Guid, string path, string localName)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			// The path and local name are joined with '/' to form a single path for the lookup.
			return this.DataModel.GetModelObject(objectId).GetExtract(path + "/" + localName);
		}

		#endregion XML Extractor

		#region Extension Expansions

		/// <summary>
		/// Find attributes that are listed as ignorable in the schema
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public string GetSkippableAttributes(string base64Guid, string path)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			return this.DataModel.GetModelObject(objectId).GetSkippableAttributes(path);
		}

		#endregion Extension/Barriers/Sore spots



		#region Unique Indices

		/// <summary>
		/// Returns the command arguments ( "key=value" ) of any unique index, if any, that
		/// were not output with the object currently being transformed.
		/// </summary>
		/// <param name="base64Guid">The object currently being transformed on output.</param>
		/// <param name="path">The child propery path where this object tests can occur (e.g. "Topic/TopicProperties/RelatedTopic").</param>
		/// <param name="iterator">The iterator to perform the search on.</param>
		/// <returns>The command arguments ( "key=value" ) of the outbound child object(s), or empty string if there are none.</returns>
		/// <remarks>
		/// The xslt template that calls this function has to manually iterate with for-each over the
		/// child element named by "path", and invoke the built-in function GenerateId as is done elsewhere.
		/// This must be done since getExtractAttributeValueWith(J)Index(J) operate over arbitrary 
		/// Xml/Node(Iterator/List) parameters, and this function takes a "path" which does not already
		/// contain those extracted nodes.
		/// 
		/// This function was split off from OutboundContext.GetExtractAttributeValueWithIndex(J) 
		/// because those functions cannot handle ingress where the storage is not a document but 
		/// rather a LinkedList<Node>.
		/// 
		/// The list of unique indices is per path and per base64Guid, therefore the deletion
		/// list being checked here is only for the C/C++ data structures that hold properties
		/// of one level deeper. Thus how you call this function from within the template
		/// is critical; the element that is generating the XML must know when it's presenting
		/// a new parent or child, and emit an opening and closing check for deletions inside.
		/// For example it will be called for an object "A/B/C" within the xsl for a specific A,
		/// and potentially more than once for multiple A's, each time inside loop A1 { A2 { ... A3 { } } }
		/// to check deletions appropriate to A3 relative B and C for the specified A2 under A1.
		/// Only the child C elements have to be given explicitly; the template must know how
		/// to identify object A (in the example) in the above nesting eg A1 / A2 / A3.
		/// 
		/// In DalnoRix C/C++ code, the implementation both pushes the found options into
		/// one result std::string, as well as stores them internally to this function,
		/// thus covering both simple named topics and relationship-related topics.
		/// 
		/// The caller signals that rebalancing must be done by pushing the hard slash,
		/// '/', to the end of the result string.
		/// </remarks>
		public string GetMissingUniqueIndexAttributeValue(string base64Guid, string path,
			System.Xml.XPath.XPathNodeIterator iterator)
		{
			ModelObject mo = this.DataModel.GetModelObject(new Guid(Convert.FromBase64String(base64Guid)));
			// An unknown id leaves mo null, and the call throws.
			return mo.GetMissingUniqueIndexAttributeValue(path, iterator);
		}

		#endregion Unique Indices

		#region Cache Mobster

		/// <summary>
		/// Extensible stylesheet language function for determining whether we
		/// process groups when in cache mode.
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool ProcessGroupWhenInitFromCache(string base64Guid, string path)
		{
			// Convert from base 64 to Guid.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));

			return this.DataModel.GetModelObject(objectId).ProcessGroupWhenInitFromCache(path);
		}

		#endregion Cache Mobster

		#region Rebalancing

		/// <summary>
		/// Extension function to determine if any rebalancing happened
		/// </summary>
		/// <returns>true if rebalancing happened</returns>
		public bool RebalancingHappened()
		{
			// The data model is queried twice, once for logging and once for the result. Both
			// calls must agree for the log to match what is returned.
			if (this.DataModel.RebalancingHappened())
			{
				DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "XSLT", delegate
				{
					return LogFormatter.LogWithType(LogLevel.LogDebug, "RebalancingHappened", "XSLT");
				}); 
			}
			return this.DataModel.RebalancingHappened();
		}

		/// <summary>
		/// Extension function to determine find out all the items that are affected
		/// by rebalancing, if any.
		/// </summary>
		/// <returns>bool, if items are in teh list</returns>
		public bool ResetRebalancedItems()
		{
			return this.DataModel.ResetRebalancedItems();
		}

		/// <summary>
		/// Extension function to indicate we're done rebalancing
		/// </summary>
		/// <returns>true if rebalancing happened</returns>
		public bool DoneRebalancing()
		{
			// The return value is always true, so the call can be used inside an XPath expression.
			this.DataModel.DoneRebalancing();
			return true;
		}

		/// <summary>
		/// Extension function to query next rebalanced item in the list of rebalanced items
		/// </summary>
		/// <returns>true if there are more items in the list</returns>
		public bool NextRebalancedItem()
		{
			return this.DataModel.NextRebalancedItem();
		}

		/// <summary>
		/// Extension function to get the id of the current rebalanced item
		/// </summary>
		/// <returns>the base 64 guid as provided by the client</returns>
		public string CurrentRebalancedItemId()
		{
			return this.DataModel.CurrentRebalancedItemId();
		}

		/// <summary>
		/// Extention function to get the weight of the current rebalanced item
		/// </summary>
		/// <returns>the weigth as a string</returns>
		public string CurrentRebalancedItemWeight()
		{
			// The weight is returned as text for use in the stylesheet output.
			return this.DataModel.CurrentRebalancedItemWeight().ToString();
		}

		#endregion Rebalancing

		#region Links
		/// <summary>
		/// Determines whether the specified Link ModelObject's target is a topic or an attachment
		/// </summary>
		/// <param name="base64Guid">base64 Guid corresponding to a Link ModelObject</param>
		/// <returns>base 64 Id of the Link ModelObject target (Topic or Attachment)</returns>
		public string LinkTargetId(string base64Guid)
		{
			// Convert from base 64 to Guid and get the required Link object.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));
			// The direct cast throws InvalidCastException if the id is not a link, and a null
			// object reaches the dereference below.
			ModelLink linkObject = (ModelLink)this.DataModel.GetModelObject(objectId);

			// Return the base 64 Id of target Attachment or Add-In Link
			return Convert.ToBase64String(linkObject.TargetId.ToByteArray());
		}

		/// <summary>
		/// Determines the Space Id of the specified Link ModelObject's target
		/// </summary>
		/// <param name="base64Guid">base64 Guid corresponding to a Link ModelObject</param>
		/// <returns>Space Id (enum value) of the Link ModelObject's target</returns>
		public string LinkTargetSpaceId(string base64Guid)
		{
			// Convert from base 64 to Guid and get the required Link object.
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));
			ModelLink linkObject = (ModelLink)this.DataModel.GetModelObject(objectId);

			// Return the Space Id (enum value) of the Link object's target
			return linkObject.TargetSpaceId.ToString();
		}

		/// <summary>
		/// Determine if the Link is designated as Access Inherited (attribute 'accessinherited' = true)
		/// </summary>
		/// <param name="base64Guid"></param>
		/// <returns>false if no attribute present, true if attribute present with a value of true or 1 </returns>
		public bool IsLinkAccessInherited(string base64Guid)
		{

			// Get the object to check the property on
			Guid objectId = new Guid(Convert.FromBase64String(base64Guid));
			// The same cast applies as in the other link functions. A non-link id throws, and an
			// unknown id fails on the property read.
			ModelLink linkObject = (ModelLink)this.DataModel.GetModelObject(objectId);
			return linkObject.IsAccessInherited;
		}


		#endregion Links
	}
}

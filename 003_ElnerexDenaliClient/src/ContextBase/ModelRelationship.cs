/*
 * Models a relationship as a ModelObject with two ends, each stored as a ConnectionInfo filled in
 * by ConnectTo. RemoveSelf unwinds the relationship from the shared object map and relationship
 * list before handing over to the base class. Printed and Node are plain settable state for
 * whatever code emits the relationship.
 */
namespace Elnerex.Denali.Client.ContextBase
{
    using Elnerex.Denali.Client.ChannelBase;
    using Elnerex.Denali.Client.Xml;
    using Elnerex.Denali.Client.Xml.Schema;
    using System;
    using System.Collections.Generic;
    using System.Xml.XPath;

    internal class ModelRelationship : ModelObject
    {
        private XPathNodeIterator _node;
        private bool _alreadyOutput;
        private ConnectionInfo[] _connections;

        public ModelRelationship(Guid relationshipId, ModelObject parent, ChannelHandle handle, XPathNodeIterator node, SchemaCache schemaCache) : base(relationshipId, parent, handle, XmlQNameFactory.GetXmlQualifiedName("Relationship", "http://schemas.elnerex.com/DalnoRix/Application/2003"), schemaCache)
        {
            // Exactly two slots; ConnectTo with any index other than 0 or 1 throws
            // IndexOutOfRangeException.
            this._connections = new ConnectionInfo[2];
            this._node = node;
        }

        public void ConnectTo(Guid connectedObjectId, int connectionIndex, Guid connectionId, XPathNodeIterator node)
        {
            this._connections[connectionIndex] = new ConnectionInfo(connectedObjectId, connectionId, node);
        }

        public override void RemoveSelf(Dictionary<Guid, ModelObject> modelObjects, List<ModelRelationship> relationships)
        {
            // Both connection entries are dropped first; the connected objects themselves stay in
            // the map and are only detached from this relationship below.
            modelObjects.Remove(this._connections[0].ConnectionId);
            modelObjects.Remove(this._connections[1].ConnectionId);
            ModelObject objA = null;
            if (modelObjects.TryGetValue(this._connections[0].ObjectId, out objA))
            {
                objA.RemoveChild(this);
            }
            // If both ends point to the same object, RemoveChild runs on it twice.
            if (modelObjects.TryGetValue(this._connections[1].ObjectId, out objA))
            {
                objA.RemoveChild(this);
            }
            // Connection ids are logged as Base64 of their bytes, and the text is built inside a
            // lambda handed to the log writer.
            DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "XSLT", () => LogFormatter.LogWithDescription(LogLevel.LogDebug, $"{        this._handle}: Relationship {        this.IdString} removing self: C1={        Convert.ToBase64String(this._connections[0].ConnectionId.ToByteArray())}, C2={        Convert.ToBase64String(this._connections[1].ConnectionId.ToByteArray())}", "XSLT", $"{        this._handle}: Relationship {        this.IdString} removing self: C1={        Convert.ToBase64String(this._connections[0].ConnectionId.ToByteArray())}, C2={        Convert.ToBase64String(this._connections[1].ConnectionId.ToByteArray())}"));
            relationships.Remove(this);
            // Removal from the relationship list happens before the base class runs its own
            // RemoveSelf.
            base.RemoveSelf(modelObjects, relationships);
        }

        public ConnectionInfo[] Connections =>
            this._connections;

        public XPathNodeIterator Node
        {
            get
            {
                return this._node;
            }
            set
            {
                this._node = value;
            }
        }

        public bool Printed
        {
            get
            {
                return this._alreadyOutput;
            }
            set
            {
                this._alreadyOutput = value;
            }
        }
    }
}

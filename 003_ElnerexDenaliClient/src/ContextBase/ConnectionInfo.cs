/*
 * Value type recording one end of a relationship: the connected object's id, the connection's own
 * id and its XPath node.
 */
namespace Elnerex.Denali.Client.ContextBase
{
    using System;
    using System.Xml.XPath;

    internal struct ConnectionInfo
    {
        public Guid ObjectId;
        public Guid ConnectionId;
        public XPathNodeIterator Node;

        public ConnectionInfo(Guid connectedObjectId, Guid connectionId, XPathNodeIterator node)
        {
            this.ObjectId = connectedObjectId;
            this.ConnectionId = connectionId;
            this.Node = node;
        }
    }
}

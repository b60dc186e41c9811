/*
 * Holds an identity's connections, message ids, session id and activation flag behind COM-friendly
 * count and index accessors. Both lists keep insertion order and accept duplicates; nothing here
 * ties the session id or flag to the lists.
 */
namespace Elnerex.Denali.Client
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    [ClassInterface(ClassInterfaceType.None), Guid("E1A521BF-0024-469F-8B51-F5C2BC438E6F")]
    public class GlobalIdentity : IGlobalIdentity
    {
        /// <summary>
        /// Initialized inline, so both lists exist from construction and the count methods start at
        /// zero.
        /// </summary>
        private List<IConnection> _connections = new List<IConnection>();
        private List<Guid> _messages = new List<Guid>();
        private bool _isActivated;
        private string _sessionId;

        public void AddConnection(IConnection connection)
        {
            this._connections.Add(connection);
        }

        public void AddMessage(Guid guid)
        {
            this._messages.Add(guid);
        }

        public int GetConnectionCount()
        {
            return this._connections.Count;
        }

        public IConnection GetConnectionAt(int index)
        {
            // Out-of-range reads past the end return null instead of throwing; negative indices
            // still reach the list indexer and throw.
            if (index >= this._connections.Count)
            {
                return null;
            }
            return this._connections[index];
        }

        public bool HasConnection(Guid id)
        {
            // Linear search comparing each connection's GetId with the given id; true on the first
            // match.
            return (this._connections.Find(connection => connection.GetId() == id) != null);
        }

        public Guid GetMessageAt(int index)
        {
            // Same bounds rule as GetConnectionAt, returning Guid.Empty instead of null.
            if (index >= this._messages.Count)
            {
                return Guid.Empty;
            }
            return this._messages[index];
        }

        public int GetMessageCount()
        {
            return this._messages.Count;
        }

        public string GetSessionId()
        {
            return this._sessionId;
        }

        public void SetSessionId(string sessionId)
        {
            this._sessionId = sessionId;
        }

        public bool GetIsActivated()
        {
            return this._isActivated;
        }

        public void SetIsActivated(bool isActivated)
        {
            this._isActivated = isActivated;
        }
    }
}

/*
 * Holds one connection's id, name, address, login name, password and owner and moderator roles,
 * set only by the constructor and exposed to COM clients through IConnection getters.
 */
namespace Elnerex.Denali.Client
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM clients reach this type only
    /// through IConnection; the Guid attribute fixes its COM class id.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("E1A521BF-0023-469F-8B51-F5C2BC438E6F")]
    public class Connection : IConnection
    {
        private string _connectionName;
        private Guid _id;
        private bool _isOwner;
        private bool _isModerator;
        private string _password;
        private string _url;
        private string _userName;

        /// <summary>
        /// Leaves every field at its default: null strings, a default Guid and both roles false.
        /// </summary>
        public Connection()
        {
        }

        public Connection(Guid id, string connectionName, string address, string userName, string password, bool isOwner, bool isModerator)
        {
            this._id = id;
            this._connectionName = connectionName;
            // The address argument is what GetUrl later returns.
            this._url = address;
            this._userName = userName;
            this._password = password;
            this._isOwner = isOwner;
            this._isModerator = isModerator;
        }

        public string GetConnectionName()
        {
            return this._connectionName;
        }

        public Guid GetId()
        {
            return this._id;
        }

        public bool GetIsOwner()
        {
            return this._isOwner;
        }

        public bool GetIsModerator()
        {
            return this._isModerator;
        }

        public string GetLoginName()
        {
            return this._userName;
        }

        public string GetPassword()
        {
            return this._password;
        }

        public string GetUrl()
        {
            return this._url;
        }
    }
}

using System;
using System.Runtime.InteropServices;

namespace Elnerex.Denali.Client
{
    /// <summary>
    /// Publishes the properties and methods of the map Denali Connection object.
    /// </summary>
    [Guid("E1A521BF-0022-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConnection
    {
        /// <summary>
        /// Returns the Id of the Connection.
        /// </summary>
        Guid GetId();

        /// <summary>
        /// Returns the Url of the Connection.
        /// </summary>
        String GetUrl();

        /// <summary>
        /// Returns the LoginName of the Connection.
        /// </summary>
        String GetLoginName();

        /// <summary>
        /// Returns the Password of the Connection.
        /// </summary>
        String GetPassword();

        /// <summary>
        /// Returns the text name of the Connection.
        /// </summary>
        String GetConnectionName();

        /// <summary>
        /// Returns if the user is the owner of the Connection.
        /// </summary>
        Boolean GetIsOwner();

        /// <summary>
        /// COM clients bind to these members by vtable slot under InterfaceIsIUnknown. Existing
        /// members must keep their order, and new ones go after the last.
        /// </summary>
        Boolean GetIsModerator();
    }
}

using System;
using System.Runtime.InteropServices;

namespace Elnerex.Denali.Client
{
    /// <summary>
    /// A user of the Denali server.
    /// </summary>
    [Guid("E1A521BF-0005-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUser
    {
        /// <summary>
        /// These are IUnknown-based interfaces, so COM clients bind to the GUID and to the order of
        /// the members. Changing either, or inserting members anywhere but at the end, breaks
        /// clients built against them. Late-bound IDispatch callers cannot use them.
        /// </summary>
        string GetName();
        void SetName(string name);
        string GetCommonName();
        void SetCommonName(string commonName);
        string GetFirstName();
        void SetFirstName(string firstName);
        string GetLastName();
        void SetLastName(string lastName);
        string GetDisplayName();
        void SetDisplayName(string displayName);
        string GetEMailAddress();
        void SetEMailAddress(string emailAddress);
        int GetId();
        void SetId(int id);
        int GetHomeSId();
        void SetHomeSId(int homeSId);
        Guid GetHomeGuid();
        void SetHomeGuid(Guid homeGuid);
        /// <summary>
        /// Disabled and deleted have no setters and can only be read.
        /// </summary>
        bool GetIsDisabled();
        bool GetIsDeleted();
        IStringList GetPermissionList();
    }

    [Guid("E1A521BF-0008-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUserList
    {
        void Add(IUser user);
        IUser[] GetArray();
        IUser GetAt(int index);
        int GetCount();
    }

    /// <summary>
    /// The sessions online in a domain (user, online or gone offline), or the changes since the last list.
    /// </summary>
    [Guid("E1A521BF-0003-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOnlineList
    {
        /// <summary>
        /// GetUserIdAt and GetIsOnlineAt describe the same entry when called with the same index.
        /// </summary>
        int GetCount();
        int GetUserIdAt(int index);
        bool GetIsOnlineAt(int index);
    }

    [Guid("E1A521BF-0011-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStringList
    {
        void Add(string str);
        string[] GetArray();
        string GetAt(int index);
        int GetCount();
    }

    [Guid("E1A521BF-000E-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IIntList
    {
        void Add(int number);
        int[] GetArray();
        int GetAt(int index);
        int GetCount();
    }

    [Guid("E1A521BF-0015-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStringPairList
    {
        void Add(string key, string value);
        int GetCount();
        /// <summary>
        /// A key and its value are read with the same index.
        /// </summary>
        string GetKeyAt(int index);
        string GetValueAt(int index);
    }

    /// <summary>
    /// A feature the server offers.
    /// </summary>
    [Guid("E1A521BF-0019-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFeature
    {
        string GetName();
    }

    [Guid("E1A521BF-0017-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFeatureList
    {
        void Add(IFeature feature);
        IFeature GetAt(int index);
        int GetCount();
    }

    /// <summary>
    /// A root object and the space that holds it.
    /// </summary>
    [Guid("E1A521BF-000A-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRootIdentification
    {
        Guid GetRootId();
        void SetRootId(Guid rootId);
        int GetSpaceId();
        void SetSpaceId(int spaceId);
    }

    [Guid("E1A521BF-000B-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRootIdentificationList
    {
        void Add(IRootIdentification rootId);
        IRootIdentification[] GetArray();
    }

    [Guid("E1A521BF-0013-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISystemInformation
    {
        /// <summary>
        /// Of the version parts, only Major has a setter.
        /// </summary>
        int GetAssemblyVersionMajor();
        void SetAssemblyVersionMajor(int assemblyVersionMajor);
        int GetAssemblyVersionMinor();
        int GetAssemblyVersionBuild();
        int GetAssemblyVersionRevision();
        string GetAssemblyVersion();
        string GetDomainStorageProduct();
        string GetDomainStorageVersion();
        /// <summary>
        /// The size is in kilobytes.
        /// </summary>
        int GetMaximumRequestSizeKB();
        int GetMaximumRequestSizeKBPre80();
        IFeatureList GetFeatureList();
        IStringList GetOptionList();
        IStringList GetReasonList();
        IStringList GetDisabledFeatureList();
        IStringPairList GetCustomConfigurationList();
        IStringList GetOccurrenceTypesList();
        Guid GetDomainId();
        Guid GetStabilityId();
    }

    [Guid("E1A521BF-0021-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGlobalIdentity
    {
        void AddConnection(IConnection connection);
        void AddMessage(Guid guid);
        int GetConnectionCount();
        IConnection GetConnectionAt(int index);
        bool HasConnection(Guid id);
        Guid GetMessageAt(int index);
        int GetMessageCount();
        string GetSessionId();
        void SetSessionId(string sessionId);
        bool GetIsActivated();
        void SetIsActivated(bool isActivated);
    }

    [Guid("E1A521BF-0026-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGlobalDirectory
    {
        /// <summary>
        /// Reads the connections of a user from the global directory; the answer goes to host.
        /// </summary>
        void GetConnections(string directoryAddress, string userName, string password, string proxyUserName, string proxyPassword, IGlobalDirectoryHost host);

        /// <summary>
        /// IGlobalDirectory does not derive from IDisposable, so COM callers release it through
        /// this member.
        /// </summary>
        void Dispose();
    }

    /// <summary>
    /// The callbacks of IGlobalDirectory.GetConnections.
    /// </summary>
    [Guid("E1A521BF-0025-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGlobalDirectoryHost
    {
        void OnGetConnections(IGlobalIdentity globalIdentity);
        /// <summary>
        /// Each failure kind has its own callback and carries only a message text.
        /// </summary>
        void OnWebException(string message);
        void OnProxyAuthenticationRequired(string message);
        void OnUnauthorizedException(string message);
    }
}

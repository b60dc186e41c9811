using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Elnerex.Denali.Client
{
	/// <summary>
	/// Direct acces to the domain for testing. Usually used internally via the 
	/// channel controllers.
    /// </summary>
    [Guid( "E1A521BF-0001-469F-8B51-F5C2BC438E6F" )]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface IDomain
	{
		/// <summary>
		/// Sets the current application. Must be called directly after New.
		/// </summary>
		void SetDenaliApplication( DenaliApplication application );

		/// <summary>
		/// Sets the host for callbacks. Must be called directly after New.
		/// </summary>
		[EnvironmentPermissionAttribute( SecurityAction.LinkDemand, Unrestricted = true )]
		void SetHost( IDomainHost host );

		/// <summary>
		/// Sets the connection settings for the domain.
		/// </summary>
		void SetDomainConnectionSettings( 
			string domainAddress, 
			string userName, 
			string password,
			ClientAuthentication authentication,
			ClientProxy proxy, string proxyAddress, string proxyUserName, string proxyPassword );

		/// <summary>
		/// Call to start the domain. Host chould have directly after calling SetHost.
		/// </summary>
		void Start( object state );

		/// <summary>
		/// Call to stop domain and abort all pending calls.
		/// </summary>
		[EnvironmentPermissionAttribute( SecurityAction.LinkDemand, Unrestricted = true )]
		void Stop( StopUrgency urgency );

		/// <summary>
		/// Sets the current user id for offline purposes.
		/// </summary>
		void SetOfflineUserId( ulong userId );

		/// <summary>
		/// Sets the stability and domain ids
		/// </summary>
		void SetDomainAndStabilityIds( Guid domainId, Guid stabilityId );

		/// <summary>
		/// Sets whether or not the echoes are required.
		/// </summary>
		void SetEchoesRequired( bool required );

		/// <summary>
		/// Gets the user id of the current user
		/// </summary>
		void WhoAmI( object state );

		/// <summary>
		/// Gets the user id of the current user. Does not use the callback.
		/// </summary>
		void WhoAmISync( object state );

		/// <summary>
		/// Gets user info for the given user. Only userId and Login can be retreived.
		/// </summary>
		void WhoIs( object state, int userId );

		/// <summary>
		/// Gets user info for the given user. Only userId and Login can be retreived. 
		/// Does not use the callback.
		/// </summary>
		void WhoIsSync( object state, int userId );

		/// <summary>
		/// Lists the users currently registered to the domain. Only userId and Login can be retreived.
		/// </summary>
		void ListUsers( object state );

		/// <summary>
		/// Lists the users currently registered to the domain. Only userId and Login can be retreived. 
		/// Does not use the callback.
		/// </summary>
		void ListUsersSync( object state );

		/// <summary>
		/// Gets the current domain time, local time
		/// </summary>
		void ServerTime( object state );

		/// <summary>
		/// Gets the current domain time, local time. Does not use the callback.
		/// </summary>
		void ServerTimeSync( object state );

		/// <summary>
		/// Gets the current system information
		/// </summary>
		void GetSystemInformation( object state );

		/// <summary>
		/// Gets the current system information. Does not use the callback.
		/// </summary>
		void GetSystemInformationSync( object state );

		/// <summary>
		/// Confirm Online Status and list Onlines
		/// </summary>
		void ConfirmAndListOnlines( object state, bool isOnline, Guid sessionId, bool continueOnline );

		/// <summary>
		/// Confirm Online Status and list Onlines.  Does not use the callback.
		/// </summary>
		void ConfirmAndListOnlinesSync( object state, bool isOnline, Guid sessionId, bool continueOnline );

		/// <summary>
		/// Lists the system online status
		/// </summary>
		void ListOnlines( object state );

		/// <summary>
		/// Lists the system online status.  Does not use the call back
		/// </summary>
		void ListOnlinesSync( object state );

		/// <summary>
		/// Clears the item cache for garbage collection.
		/// </summary>
		void CleanCache();

		/// <summary>
		/// Checks if an item is in the cache.
		/// </summary>
		bool IsItemCached( string key );

		/// <summary>
		/// Gets the last time an item was access in the cache.
		/// </summary>
		DateTime GetItemLastAccessedTime( string key );

		/// <summary>
		/// Gets the item size for an item in the cache.
		/// </summary>
		long GetItemSize( string key );

		/// <summary>
		/// Gets an item from the cache.
		/// </summary>
		string GetCachedItem( string key );

		/// <summary>
		/// Removes a given item from the cache
		/// </summary>
		void RemoveKey( string key );

		/// <summary>
		/// Add a channel to the channel cache for editing. Only used internally.
		/// </summary>
		void CacheChannel( int handle, string xml, ulong lastTNum );

		/// <summary>
		/// Called by a controller to indicate to a domain that it is 
		/// currently being used and should set timers.
		/// </summary>
		void Activate();

		/// <summary>
		/// Called by a controller to indicate to a domain that it is 
		/// no longer being used and should clear timers - frees up resources.
		/// </summary>
		void Deactivate();

		/// <summary>
		/// Called by a controller to indicate to a domain that it is in use again.
		/// </summary>
		void Reactivate();

		/// <summary>
		/// Close a channel without saving modified content.
		/// </summary>
		void Close( int handle );

		/// <summary>
		/// Does a channel exist within this domain?
		/// </summary>
		bool ChannelExists( int handle );

		/// <summary>
		/// Is a channel active within this domain?
		/// </summary>
		bool ChannelIsActive( int handle );

		/// <summary>
		/// Is this domain disposed?
		/// </summary>
		bool IsDisposed();

		#region Workspace methods

		/// <summary>
		/// Creates a new workspace.
		/// </summary>
		void NewWorkspace( 
			object state,
			Guid workspaceId,
			Guid workspaceLinkId,
			string linkName );

		/// <summary>
		/// Creates a new workspace. 
		/// Does not use the callback.
		/// </summary>
		void NewWorkspaceSync(
			object state,
			Guid workspaceId,
			Guid workspaceLinkId,
			string linkName );

		/// <summary>
		/// Imports a map into the repository
		/// </summary>
		[EnvironmentPermissionAttribute( SecurityAction.LinkDemand, Unrestricted = true )]
		void ImportMap(
			object state,
			Guid mapId,
			Guid documentLinkId,
			int workspaceHandle,
			string contentXml,
			bool makeDocumentNew );

		/// <summary>
		/// Imports a map into the repository
		/// Does not use the callback.
		/// </summary>
		[EnvironmentPermissionAttribute( SecurityAction.LinkDemand, Unrestricted = true )]
		void ImportMapSync(
			object state,
			Guid mapId,
			Guid documentLinkId,
			int workspaceHandle,
			string contentXml,
			bool makeDocumentNew );
		
		/// <summary>
		/// Creates a new map on the server by cloning the inherited map. No content changes.
		/// </summary>
		int SaveMap(
			object state, 
			Guid mapId, 
			Guid documentLinkId, 
			int workspaceHandle, 
			string contentXml );
		
		/// <summary>
		/// Imports a secondary into the repository
		/// </summary>
		void ImportSecondary(
			object state,
			Guid id,
			Guid linkId,
			int workspaceHandle,
			string contentXml,
			bool makeDocumentNew );

		/// <summary>
		/// Imports a secondary into the repository.  Does not use the callback.
		/// </summary>
		void ImportSecondarySync(
			object state,
			Guid id,
			Guid linkId,
			int workspaceHandle,
			string contentXml,
			bool makeDocumentNew );

        /// <summary>
        /// Opens a profile from the repository giving back a local channel.
        /// </summary>
        int OpenProfile(
            object state,
            Guid id,
			int spaceId,
            bool disableContentCache,
            bool disableBinaryCache );

        /// <summary>
        /// Opens a profile from the repository giving back a local channel.
        /// Does not use the callback.
        /// </summary>
        int OpenProfileSync(
            object state,
            Guid id,
			int spaceId,
            bool disableContentCache,
            bool disableBinaryCache );
        
	    /// <summary>
		/// Opens the mailbox channel from the repository giving back a local channel.
	    /// </summary>
		int OpenMailboxChannel( Guid rootId, int spaceId );

		/// <summary>
		/// Opens a workspace from the repository giving back a local channel.
		/// </summary>
		int OpenWorkspace( 
			object state,
			Guid id,
			int spaceId,
			Guid versionId,
            bool disableContentCache,
            bool disableBinaryCache );

		/// <summary>
		/// Opens a workspace from the repository giving back a local channel.
		/// Does not use the callback.
		/// </summary>
		int OpenWorkspaceSync( 
			object state,
			Guid id,
			int spaceId,
			Guid versionId,
            bool disableContentCache,
            bool disableBinaryCache );

		/// <summary>
		/// Opens a map from the repository giving back a local channel.
		/// </summary>
		int OpenMap(
			object state,
			Guid id,
			int spaceId,
			Guid workspaceId,
			int workspaceSpaceId,
			Guid versionId,
            bool disableContentCache,
            bool disableBinaryCache );

        /// <summary>
		/// Opens a map from the repository giving back a local channel.
		/// Does not use the callback.
        /// </summary>
		int OpenMapSync(
			object state,
			Guid id,
			int spaceId,
			Guid workspaceId,
			int workspaceSpaceId,
			Guid versionId,
            bool disableContentCache,
            bool disableBinaryCache );

        /// <summary>
        /// Opens a map progressively.  Doesn't use the completed callback.
        /// Just the status callback.
        /// </summary>
        int OpenMapProgressive(
            object state,
			Guid id,
			int spaceId,
			Guid workspaceId,
			int workspaceSpaceId,
			Guid versionId,
            bool disableContentCache,
            bool disableBinaryCache );

		/// <summary>
		/// Opens a secondary from the repository giving back a local channel.
		/// </summary>
		void OpenSecondary(
			object state,
			Guid id,
			int spaceId,
			Guid workspaceId,
			int workspaceSpaceId,
			Guid versionId,
            bool disableContentCache,
            bool disableBinaryCache );

		/// <summary>
		/// Opens a secondary from the repository giving back a local channel.
		/// Does not use the callback
		/// </summary>
		void OpenSecondarySync(
			object state,
			Guid id,
			int spaceId,
			Guid workspaceId,
			int workspaceSpaceId,
			Guid versionId,
            bool disableContentCache,
            bool disableBinaryCache );

		/// <summary>
		/// Gets the xml for a workspace given an id.
		/// </summary>
		void GetWorkspace( 
			object state,
			Guid id,
			int spaceId,
			Guid versionId,
            bool disableContentCache,
            bool disableBinaryCache );

		/// <summary>
		/// Gets the xml for a workspace given an id.
		/// Does not use the callback.
		/// </summary>
		void GetWorkspaceSync( 
			object state,
			Guid id,
			int spaceId,
			Guid versionId,
            bool disableContentCache,
            bool disableBinaryCache );

		/// <summary>
		/// Gets the xml for a map given an id. The inherited spaceId and id will override
		/// the ones specified in the map.
		/// </summary>
		void GetMap(
			object state,
			Guid id,
			int spaceId,
			Guid inheritId,
			int inheritSpaceId,
			Guid versionId,
            bool disableContentCache,
            bool disableBinaryCache );

		/// <summary>
		/// Gets the xml for a map given an id. The inherited spaceId and id will override
		/// the ones specified in the map.
		/// Does not use the callback.
		/// </summary>
		void GetMapSync(
			object state,
			Guid id,
			int spaceId,
			Guid inheritId,
			int inheritSpaceId,
			Guid versionId,
            bool disableContentCache,
            bool disableBinaryCache );

		/// <summary>
		/// Gets the xml for a secondary given an id.
		/// </summary>
		void GetSecondary(
			object state,
			Guid id,
			int spaceId,
			Guid workspaceId,
			int workspaceSpaceId,
			Guid versionId,
            bool disableContentCache,
            bool disableBinaryCache );

		/// <summary>
		/// Gets the xml for a secondary given an id.
		/// Does not use the callback.
		/// </summary>
		void GetSecondarySync(
			object state,
			Guid id,
			int spaceId,
			Guid workspaceId,
			int workspaceSpaceId,
			Guid versionId,
            bool disableContentCache,
            bool disableBinaryCache );

		/// <summary>
		/// Deletes any item given the id.
		/// </summary>
		void Delete( object state, Guid id, int spaceId );

		/// <summary>
		/// Deletes any item given the id.
		/// Does not use the callback.
		/// </summary>
		void DeleteSync( object state, Guid id, int spaceId );

		/// <summary>
		/// Deletes any item given the id when using inheritanced items.
		/// This will always delete the locally spaced section of an item.
		/// ie. contentItem only contains inheriting node(s) and 
		/// contentItemNew contains non-inheriting node(s).
		/// </summary>
		void DeleteWithInheritance( object state, Guid id, int spaceId, Guid inheritId, int inheritSpaceId );

		/// <summary>
		/// Deletes any item given the id when using inheritanced items.
		/// This will always delete the locally spaced section of an item.
		/// ie. contentItem only contains inheriting node(s) and 
		/// contentItemNew contains non-inheriting node(s).
		/// Does not use the callback.
		/// </summary>
		void DeleteWithInheritanceSync( object state, Guid id, int spaceId, Guid inheritId, int inheritSpaceId );
		#endregion		

		/// <summary>
		/// Polls for changes to the channel changes. The changes are sent via the callback.
		/// </summary>
		void PollChannels( object state, IIntList handles );

		/// <summary>
		/// Spool back the quality stats from the last poll.
		/// </summary>
		IServiceQualityStats GetServiceQualityStats();

		/// <summary>
		/// Executes changes on the server.
		/// </summary>
		void Execute( 
			object state,
			int channelHandle, 
			string xml, 
			ExecutionPriority priority );
		
		/// <summary>
		/// Runs a search query wich results in simmilar xml as on Polling.
		/// </summary>
		void SearchWorkspace(
			object state,
			Guid workspaceId,
			int workspaceSpaceId,
			ISearchCriteria criteria );

		/// <summary>
		/// Runs a search query wich results in simmilar xml as on Polling.
		/// Does not use the callback.
		/// </summary>
		void SearchWorkspaceSync(
			object state,
			Guid workspaceId,
			int workspaceSpaceId,
			ISearchCriteria criteria );

		/// <summary>
		/// Reverts a document to the version indicated.
		/// </summary>
		void Revert(
			object state,
			Guid workspaceId,
			int workspaceSpaceId, 
			Guid documentId,
			int documentSpaceId,
			Guid versionId );

		/// <summary>
		/// Reverts a document to the version indicated.
		///	Does not use the callback.
		/// </summary>
		void RevertSync(
			object state,
			Guid workspaceId,
			int workspaceSpaceId,
			Guid documentId,
			int documentSpaceId,
			Guid versionId );

		/// <summary>
		/// Reloads the channel ignoring the cache (if it exists).
		/// </summary>
		void Reload( object state, int channelHandle );

		/// <summary>
		/// Creates links to a workspace. Returns a list of links.
		/// </summary>
		void CreateWorkspaceLinks( object state, Guid workspaceId, int spaceId, IUserList usersToAdd );

		/// <summary>
		/// Creates links to a workspace. Returns a list of links.
		/// No callbacks.
		/// </summary>
		void CreateWorkspaceLinksSync( object state, Guid workspaceId, int spaceId, IUserList usersToAdd );

		/// <summary>
		/// Cleans isolated events older than which the list of users knows about.
		/// </summary>
		void CleanIsolated( object state, Guid workspaceId, int workspaceSpaceId, IRootIdentificationList rootIds, IUserList users );

		/// <summary>
		/// Cleans isolated events older than which the list of users knows about.
		/// No callbacks.
		/// </summary>
		void CleanIsolatedSync( object state, Guid workspaceId, int workspaceSpaceId, IRootIdentificationList rootIds, IUserList users );

		/// <summary>
		/// Cleans private and isolated events older than which the list of users knows about.
		/// </summary>
		void CleanPrivateAndIsolated( object state, Guid workspaceId, int workspaceSpaceId, IRootIdentificationList rootIds, IUserList users );

		/// <summary>
		/// Cleans private and isolated events older than which the list of users knows about.
		/// No callbacks.
		/// </summary>
		void CleanPrivateAndIsolatedSync( object state, Guid workspaceId, int workspaceSpaceId, IRootIdentificationList rootIds, IUserList users );

		//Diagnostic Tools...

		/// <summary>
		/// runs the NUnit tests in the file located at filePath.  NUnitPath is the absolute path to TestRunner.exe
		/// </summary>
		/// <param name="filePath">Absolute path to the DLL containing the Test</param>
		/// <param name="nunitPath">Absolut path to the TestRunner.exe</param>
		void RunCSharpUnitTests( string filePath, string nunitPath );


	}
}

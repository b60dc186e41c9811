/*
 * Declares the COM event contracts in two roles. Source interfaces are imported by GUID as pure
 * IDispatch interfaces whose methods the host calls by DispId. Managed _Event interfaces expose
 * each source method as a .NET event of the matching delegate type. A ComEventInterface attribute
 * ties every _Event interface to a source interface and to an event provider class. When code
 * hooks an event through an _Event interface on a COM object, the runtime creates that provider,
 * which connects a sink implementing the source interface to the host. The _Event interfaces are
 * hidden and not COM-visible, so they serve managed callers only.
 */
namespace Elnerex.DalnoRix.Interop
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Source (events) interfaces and their managed event interfaces.

	[ComImport, Guid("7D6F671E-2744-47F5-8A51-E8FE7B8579E2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IAsyncCallbackOperationEvents
	{
		/// <summary>
		/// The DispId is the member's identity on this dispinterface: the host invokes by number,
		/// so the ids, not declaration order, must match the host's.
		/// </summary>
		[DispId(1)]
		void OperationComplete(AsyncCallbackResult result);
	}

	/// <summary>
	/// This names the source interface and the provider type; adding a handler to OperationComplete
	/// makes the runtime build an IAsyncCallbackOperationEvents_EventProvider for the COM object.
	/// </summary>
	[ComEventInterface(typeof(IAsyncCallbackOperationEvents), typeof(IAsyncCallbackOperationEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IAsyncCallbackOperationEvents_Event
	{
		event IAsyncCallbackOperationEvents_OperationCompleteEventHandler OperationComplete;
	}

	[ComImport, Guid("9D4E9D32-CFA7-4FF3-A4EB-D0E6249A43CC"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IBusinessTypeEvents
	{
		/// <summary>
		/// Refresh takes id 1 and BusinessTopicAdded id 2; each event in the _Event interface below
		/// carries its source method's name and parameter list.
		/// </summary>
		[DispId(1)]
		void Refresh(Document pDocument, Topic pTopic);

		[DispId(2)]
		void BusinessTopicAdded(Document pDocument, Topic pTopic);
	}

	[ComEventInterface(typeof(IBusinessTypeEvents), typeof(IBusinessTypeEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IBusinessTypeEvents_Event
	{
		event IBusinessTypeEvents_RefreshEventHandler Refresh;
		event IBusinessTypeEvents_BusinessTopicAddedEventHandler BusinessTopicAdded;
	}

	/// <summary>
	/// Three command notifications: Click (1) and UpdateCommand (3) take nothing, while UpdateState
	/// (2) carries two ref flags.
	/// </summary>
	[ComImport, Guid("86EC8285-4BDB-49D8-91CF-70B6E27D60C5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface ICommandEvents
	{
		[DispId(1)]
		void Click();

		/// <summary>
		/// Enabled and Checked are by reference, so the host passes current values in and reads
		/// back whatever the sink leaves in them.
		/// </summary>
		[DispId(2)]
		void UpdateState(ref bool Enabled, ref bool Checked);

		[DispId(3)]
		void UpdateCommand();
	}

	[ComEventInterface(typeof(ICommandEvents), typeof(ICommandEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface ICommandEvents_Event
	{
		event ICommandEvents_ClickEventHandler Click;
		event ICommandEvents_UpdateStateEventHandler UpdateState;
		event ICommandEvents_UpdateCommandEventHandler UpdateCommand;
	}

	/// <summary>
	/// Three window calls: BeforeActivate and AfterActivate pass bActivate by value, while
	/// BeforeClose passes bCancel by reference.
	/// </summary>
	[ComImport, Guid("6013811F-3FC1-420B-BBEC-3E3CB873AEED"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface ICustomMdiWindowEvents
	{
		[DispId(1)]
		void BeforeActivate(bool bActivate);

		[DispId(2)]
		void AfterActivate(bool bActivate);

		/// <summary>
		/// bCancel is the only value this void call can hand back, written by the sink into the
		/// caller's variable.
		/// </summary>
		[DispId(3)]
		void BeforeClose(ref bool bCancel);
	}

	[ComEventInterface(typeof(ICustomMdiWindowEvents), typeof(ICustomMdiWindowEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface ICustomMdiWindowEvents_Event
	{
		event ICustomMdiWindowEvents_BeforeActivateEventHandler BeforeActivate;
		event ICustomMdiWindowEvents_AfterActivateEventHandler AfterActivate;
		event ICustomMdiWindowEvents_BeforeCloseEventHandler BeforeClose;
	}

	[ComImport, Guid("98AA7C1B-DE72-492B-AA1C-1D39F0743833"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface ICustomPropertiesDefinitionEvents
	{
		[DispId(1)]
		void StartCustomAttributeEditing(Topic definedOnTopicObject, CustomProperty prop, int bordgerLeftX, int bordgerTopX, int width, int height);

		/// <summary>
		/// CanShowBasicOrAllProperties (id 2) and CanDefineProperties (id 3) each answer only
		/// through one ref flag, isAvailabe.
		/// </summary>
		[DispId(2)]
		void CanShowBasicOrAllProperties(ref bool isAvailabe);

		[DispId(3)]
		void CanDefineProperties(ref bool isAvailabe);
	}

	[ComEventInterface(typeof(ICustomPropertiesDefinitionEvents), typeof(ICustomPropertiesDefinitionEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface ICustomPropertiesDefinitionEvents_Event
	{
		event ICustomPropertiesDefinitionEvents_StartCustomAttributeEditingEventHandler StartCustomAttributeEditing;
		event ICustomPropertiesDefinitionEvents_CanShowBasicOrAllPropertiesEventHandler CanShowBasicOrAllProperties;
		event ICustomPropertiesDefinitionEvents_CanDefinePropertiesEventHandler CanDefineProperties;
	}

	[ComImport, Guid("D71A1840-B682-4704-AF7C-7AA724F5823E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface ICustomResourcesEvents
	{
		[DispId(1)]
		void Selected();
	}

	[ComEventInterface(typeof(ICustomResourcesEvents), typeof(ICustomResourcesEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface ICustomResourcesEvents_Event
	{
		event ICustomResourcesEvents_SelectedEventHandler Selected;
	}

	[ComImport, Guid("6ABD717C-79DD-4EF9-A906-4644CD2EE21C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IDataContainerDefinitionEvents
	{
		/// <summary>
		/// Ids 1 to 6 follow declaration order; StartEditor and ValidateEditorData are the only
		/// editor calls with by-reference parameters.
		/// </summary>
		[DispId(1)]
		void StartEditor(Topic pTopic, ref bool pfMultiLine);

		[DispId(2)]
		void ValidateEditorData(Topic pTopic, ref bool pfValid);

		[DispId(3)]
		void SubmitEditor(Topic pTopic);

		[DispId(4)]
		void CancelEditor(Topic pTopic);

		[DispId(5)]
		void CloseEditor(Topic pTopic);

		[DispId(6)]
		void AfterSubmitEditor(Topic pTopic);
	}

	[ComEventInterface(typeof(IDataContainerDefinitionEvents), typeof(IDataContainerDefinitionEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IDataContainerDefinitionEvents_Event
	{
		event IDataContainerDefinitionEvents_StartEditorEventHandler StartEditor;
		event IDataContainerDefinitionEvents_ValidateEditorDataEventHandler ValidateEditorData;
		event IDataContainerDefinitionEvents_SubmitEditorEventHandler SubmitEditor;
		event IDataContainerDefinitionEvents_CancelEditorEventHandler CancelEditor;
		event IDataContainerDefinitionEvents_CloseEditorEventHandler CloseEditor;
		event IDataContainerDefinitionEvents_AfterSubmitEditorEventHandler AfterSubmitEditor;
	}

	[ComEventInterface(typeof(IDesktopServerManagerEvents), typeof(IDesktopServerManagerEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IDesktopServerManagerEvents_Event
	{
		event IDesktopServerManagerEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;
	}

	[ComImport, Guid("AD5C46AF-6AF1-41A8-A79B-75F5977A8254"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IDocumentBarEvents
	{
		/// <summary>
		/// BeforeVisibilityChanged (id 1) takes a ref fCancel, while AfterVisibilityChanged (id 2)
		/// takes only the value, so only the first can send a flag back.
		/// </summary>
		[DispId(1)]
		void BeforeVisibilityChanged(bool fVisible, ref bool fCancel);

		[DispId(2)]
		void AfterVisibilityChanged(bool fVisible);
	}

	[ComEventInterface(typeof(IDocumentBarEvents), typeof(IDocumentBarEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IDocumentBarEvents_Event
	{
		event IDocumentBarEvents_BeforeVisibilityChangedEventHandler BeforeVisibilityChanged;
		event IDocumentBarEvents_AfterVisibilityChangedEventHandler AfterVisibilityChanged;
	}

	[ComEventInterface(typeof(IEventEvents), typeof(IEventEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IEventEvents_Event
	{
		event IEventEvents_FireEventHandler Fire;
	}

	/// <summary>
	/// Each of the four events uses a handler type named Interface_MemberEventHandler, the same
	/// pattern as the delegates in this namespace.
	/// </summary>
	[ComEventInterface(typeof(IExportFilterEvents), typeof(IExportFilterEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IExportFilterEvents_Event
	{
		event IExportFilterEvents_ExportEventHandler Export;
		event IExportFilterEvents_GetIconEventHandler GetIcon;
		event IExportFilterEvents_HasTopicOptionsModeEventHandler HasTopicOptionsMode;
		event IExportFilterEvents_InvokeTopicOptionsModeEventHandler InvokeTopicOptionsMode;
	}

	[ComEventInterface(typeof(IExternalTopicHandlerEvents), typeof(IExternalTopicHandlerEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IExternalTopicHandlerEvents_Event
	{
		event IExternalTopicHandlerEvents_OnLoadSubTopicsEventHandler OnLoadSubTopics;
	}

	/// <summary>
	/// There are five events here: ImportToFile on top of the four shared in name with the export
	/// side. GetIcon's handler type differs from IExportFilterEvents_GetIconEventHandler, so one
	/// delegate instance cannot serve both.
	/// </summary>
	[ComEventInterface(typeof(IImportFilterEvents), typeof(IImportFilterEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IImportFilterEvents_Event
	{
		event IImportFilterEvents_ImportEventHandler Import;
		event IImportFilterEvents_GetIconEventHandler GetIcon;
		event IImportFilterEvents_HasTopicOptionsModeEventHandler HasTopicOptionsMode;
		event IImportFilterEvents_InvokeTopicOptionsModeEventHandler InvokeTopicOptionsMode;
		event IImportFilterEvents_ImportToFileEventHandler ImportToFile;
	}

	[ComEventInterface(typeof(ILinkManagerEvents), typeof(ILinkManagerEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface ILinkManagerEvents_Event
	{
		event ILinkManagerEvents_BeforeHyperlinkOpenedEventHandler BeforeHyperlinkOpened;
		event ILinkManagerEvents_BeforeAttachmentOpenedEventHandler BeforeAttachmentOpened;
		event ILinkManagerEvents_BeforeUrlOpenedEventHandler BeforeUrlOpened;
	}

	[ComImport, Guid("6C872C8F-AD2C-49D6-A26D-3D2F8B577831"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IMapPartEvents
	{
		/// <summary>
		/// Three by-reference outputs, the flag and two strings, which the sink fills for the host
		/// to read once the call returns.
		/// </summary>
		[DispId(1)]
		void IsMapPartTopic(Topic topic, ref bool isMapPartTopic, ref string exportMessage, ref string transferMessage);

		/// <summary>
		/// All three flags are ref, so GetRefreshOptions answers through them, while
		/// SetRefreshOptions (id 3) receives two of the same flags by value.
		/// </summary>
		[DispId(2)]
		void GetRefreshOptions(Topic topic, ref bool refreshIfParentOpens, ref bool refreshIfTopicsCountChanges, ref bool requiresExtendedBinding);

		[DispId(3)]
		void SetRefreshOptions(Topic topic, bool refreshIfParentOpens, bool refreshIfTopicsCountChanges);

		/// <summary>
		/// BeforeRefresh and AfterRefresh (ids 4 and 6) take no arguments and sit on either side of
		/// Refresh (id 5) in the numbering.
		/// </summary>
		[DispId(4)]
		void BeforeRefresh();

		/// <summary>
		/// Refresh receives preRefreshCountChanged by value and returns its outcome in the ref flag
		/// refreshed.
		/// </summary>
		[DispId(5)]
		void Refresh(Topic topic, bool preRefreshCountChanged, ref bool refreshed);

		[DispId(6)]
		void AfterRefresh();
	}

	[ComEventInterface(typeof(IMapPartEvents), typeof(IMapPartEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IMapPartEvents_Event
	{
		event IMapPartEvents_IsMapPartTopicEventHandler IsMapPartTopic;
		event IMapPartEvents_GetRefreshOptionsEventHandler GetRefreshOptions;
		event IMapPartEvents_SetRefreshOptionsEventHandler SetRefreshOptions;
		event IMapPartEvents_BeforeRefreshEventHandler BeforeRefresh;
		event IMapPartEvents_RefreshEventHandler Refresh;
		event IMapPartEvents_AfterRefreshEventHandler AfterRefresh;
	}

	[ComEventInterface(typeof(IMjServiceClientEvents), typeof(IMjServiceClientEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IMjServiceClientEvents_Event
	{
		event IMjServiceClientEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;
	}

	[ComEventInterface(typeof(IMjServiceObjectEventEvents), typeof(IMjServiceObjectEventEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IMjServiceObjectEventEvents_Event
	{
		event IMjServiceObjectEventEvents_FireEventHandler Fire;
	}

	[ComImport, Guid("F2E6A9B3-63C3-476B-9355-6CFCDC858EAC"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IMjServiceRequestEvents
	{
		/// <summary>
		/// A single completion call carrying the success flag and the service object together, both
		/// as plain inputs.
		/// </summary>
		[DispId(1)]
		void RequestComplete(bool succeeded, IMjServiceObject serviceObject);
	}

	[ComEventInterface(typeof(IMjServiceRequestEvents), typeof(IMjServiceRequestEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IMjServiceRequestEvents_Event
	{
		event IMjServiceRequestEvents_RequestCompleteEventHandler RequestComplete;
	}

	[ComImport, Guid("51F709B5-3CFC-4D3E-8C17-FD1BF700F67C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface INotificationTypeEvents
	{
		[DispId(1)]
		void OnNotificationReceived(NotificationMessage message);
	}

	[ComEventInterface(typeof(INotificationTypeEvents), typeof(INotificationTypeEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface INotificationTypeEvents_Event
	{
		event INotificationTypeEvents_OnNotificationReceivedEventHandler OnNotificationReceived;
	}

	/// <summary>
	/// Four option-pane calls, each passing the OptionPane itself as Sender, so one sink can tell
	/// panes apart by that argument.
	/// </summary>
	[ComImport, Guid("38CC1A55-9ECB-4A6F-92E6-26620231C197"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IOptionPaneEvents
	{
		[DispId(1)]
		void Submit(OptionPane Sender);

		[DispId(2)]
		void Cancel(OptionPane Sender);

		[DispId(3)]
		void InitializeData(OptionPane Sender);

		/// <summary>
		/// ValidateData is the only OptionPane method with a ref parameter; that parameter shares
		/// the name Cancel with method id 2, but one is a parameter and the other a member, so they
		/// do not clash.
		/// </summary>
		[DispId(4)]
		void ValidateData(OptionPane Sender, ref bool Cancel);
	}

	[ComEventInterface(typeof(IOptionPaneEvents), typeof(IOptionPaneEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IOptionPaneEvents_Event
	{
		event IOptionPaneEvents_SubmitEventHandler Submit;
		event IOptionPaneEvents_CancelEventHandler Cancel;
		event IOptionPaneEvents_InitializeDataEventHandler InitializeData;
		event IOptionPaneEvents_ValidateDataEventHandler ValidateData;
	}

	[ComEventInterface(typeof(ITableDefinitionEvents), typeof(ITableDefinitionEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface ITableDefinitionEvents_Event
	{
		event ITableDefinitionEvents_CanEditSpreadsheetEventHandler CanEditSpreadsheet;
		event ITableDefinitionEvents_CanEditChartEventHandler CanEditChart;
		event ITableDefinitionEvents_CanHaveChartEventHandler CanHaveChart;
		event ITableDefinitionEvents_CanEditSpreadsheetPropertiesEventHandler CanEditSpreadsheetProperties;
		event ITableDefinitionEvents_CanEditChartPropertiesEventHandler CanEditChartProperties;
	}

	[ComEventInterface(typeof(ITableTransactionEvents), typeof(ITableTransactionEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface ITableTransactionEvents_Event
	{
		event ITableTransactionEvents_ExecuteEventHandler Execute;
	}

	[ComImport, Guid("F9393067-B3F6-4070-AF48-AF972573DA79"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface ITeamApplicationEvents
	{
		/// <summary>
		/// Ids run from 1 to 17 without gaps, so a further method would need an id outside that
		/// range. FileOpened (4) and FileLaunched (17) share the (FileLink, string) parameter list.
		/// </summary>
		[DispId(1)]
		void OnConnectionChanged(bool workspaceConnected);

		[DispId(2)]
		void OnTeamUsersRetrieved();

		[DispId(3)]
		void ConnectionStateChanged(MmConnectionState connectionState);

		[DispId(4)]
		void FileOpened(FileLink fileLink, string originalFilePath);

		[DispId(5)]
		void ProfileModified(string profileName);

		[DispId(6)]
		void TeamUsersOnlineStatusChanged(int onlineCount);

		[DispId(7)]
		void WorkspaceBeforeClosed(Workspace workspace);

		[DispId(8)]
		void WorkspaceOpened(Workspace workspace);

		/// <summary>
		/// Ids 9 to 12 cover item links passed as IWorkspaceItemLink, and ids 13 to 16 repeat the
		/// same four steps for WorkspaceLink objects.
		/// </summary>
		[DispId(9)]
		void WorkspaceItemLinkAdded(IWorkspaceItemLink workspaceItemLink);

		[DispId(10)]
		void WorkspaceItemLinkBeforeDeleted(IWorkspaceItemLink workspaceItemLink);

		[DispId(11)]
		void WorkspaceItemLinkBeforeDestroyed(IWorkspaceItemLink workspaceItemLink);

		[DispId(12)]
		void WorkspaceItemLinkModified(IWorkspaceItemLink workspaceItemLink, string modifierSignature);

		[DispId(13)]
		void WorkspaceLinkAdded(WorkspaceLink workspaceLink);

		[DispId(14)]
		void WorkspaceLinkBeforeDeleted(WorkspaceLink workspaceLink);

		[DispId(15)]
		void WorkspaceLinkBeforeDestroyed(WorkspaceLink workspaceLink);

		[DispId(16)]
		void WorkspaceLinkModified(WorkspaceLink workspaceLink, string modifierSignature);

		[DispId(17)]
		void FileLaunched(FileLink fileLink, string originalFilePath);
	}

	/// <summary>
	/// Lists all seventeen source methods as events, in the same order as the DispIds above.
	/// </summary>
	[ComEventInterface(typeof(ITeamApplicationEvents), typeof(ITeamApplicationEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface ITeamApplicationEvents_Event
	{
		event ITeamApplicationEvents_OnConnectionChangedEventHandler OnConnectionChanged;
		event ITeamApplicationEvents_OnTeamUsersRetrievedEventHandler OnTeamUsersRetrieved;
		event ITeamApplicationEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;
		event ITeamApplicationEvents_FileOpenedEventHandler FileOpened;
		event ITeamApplicationEvents_ProfileModifiedEventHandler ProfileModified;
		event ITeamApplicationEvents_TeamUsersOnlineStatusChangedEventHandler TeamUsersOnlineStatusChanged;
		event ITeamApplicationEvents_WorkspaceBeforeClosedEventHandler WorkspaceBeforeClosed;
		event ITeamApplicationEvents_WorkspaceOpenedEventHandler WorkspaceOpened;
		event ITeamApplicationEvents_WorkspaceItemLinkAddedEventHandler WorkspaceItemLinkAdded;
		event ITeamApplicationEvents_WorkspaceItemLinkBeforeDeletedEventHandler WorkspaceItemLinkBeforeDeleted;
		event ITeamApplicationEvents_WorkspaceItemLinkBeforeDestroyedEventHandler WorkspaceItemLinkBeforeDestroyed;
		event ITeamApplicationEvents_WorkspaceItemLinkModifiedEventHandler WorkspaceItemLinkModified;
		event ITeamApplicationEvents_WorkspaceLinkAddedEventHandler WorkspaceLinkAdded;
		event ITeamApplicationEvents_WorkspaceLinkBeforeDeletedEventHandler WorkspaceLinkBeforeDeleted;
		event ITeamApplicationEvents_WorkspaceLinkBeforeDestroyedEventHandler WorkspaceLinkBeforeDestroyed;
		event ITeamApplicationEvents_WorkspaceLinkModifiedEventHandler WorkspaceLinkModified;
		event ITeamApplicationEvents_FileLaunchedEventHandler FileLaunched;
	}

	/// <summary>
	/// TopicFound is the single event; hooking it makes the runtime create an
	/// ITopicFinderEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(ITopicFinderEvents), typeof(ITopicFinderEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface ITopicFinderEvents_Event
	{
		event ITopicFinderEvents_TopicFoundEventHandler TopicFound;
	}

	/// <summary>
	/// This is the last pair. Its Execute event has a different handler type from
	/// ITableTransactionEvents_Event's Execute, even though both share the name.
	/// </summary>
	[ComEventInterface(typeof(ITransactionEvents), typeof(ITransactionEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface ITransactionEvents_Event
	{
		event ITransactionEvents_ExecuteEventHandler Execute;
	}
}

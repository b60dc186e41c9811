/*
 * Declares the handler delegate types for events raised by COM source interfaces. Each delegate
 * copies the parameter list of one source method and becomes the type of the like-named event on
 * the matching _Event interface. The event providers add and remove handlers of exactly these
 * types. Every delegate returns void, so a handler can hand data back only through its ref or out
 * parameters, such as a cancel, validity or availability flag. ComVisible(false) keeps each type
 * out of what the assembly exposes to COM.
 */
namespace Elnerex.DalnoRix.Interop
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Event delegates, one per source interface method.

	[ComVisible(false)]
	public delegate void IAsyncCallbackOperationEvents_OperationCompleteEventHandler(AsyncCallbackResult result);

	/// <summary>
	/// BusinessTopicAdded and Refresh share the (Document, Topic) parameter list but are distinct
	/// delegate types. An instance of one cannot be assigned to the other event, though a method
	/// group can, since the signatures match.
	/// </summary>
	[ComVisible(false)]
	public delegate void IBusinessTypeEvents_BusinessTopicAddedEventHandler(Document pDocument, Topic pTopic);

	[ComVisible(false)]
	public delegate void IBusinessTypeEvents_RefreshEventHandler(Document pDocument, Topic pTopic);

	[ComVisible(false)]
	public delegate void ICommandEvents_ClickEventHandler();

	[ComVisible(false)]
	public delegate void ICommandEvents_UpdateCommandEventHandler();

	/// <summary>
	/// Both flags are ref, so the handler sees the values passed in and may overwrite either, for
	/// example leaving Enabled true and setting Checked to false.
	/// </summary>
	[ComVisible(false)]
	public delegate void ICommandEvents_UpdateStateEventHandler(ref bool Enabled, ref bool Checked);

	[ComVisible(false)]
	public delegate void ICustomMdiWindowEvents_AfterActivateEventHandler(bool bActivate);

	[ComVisible(false)]
	public delegate void ICustomMdiWindowEvents_BeforeActivateEventHandler(bool bActivate);

	/// <summary>
	/// bCancel is out, so C# requires every handler to assign it before returning; a handler that
	/// does not want to cancel must still write false.
	/// </summary>
	[ComVisible(false)]
	public delegate void ICustomMdiWindowEvents_BeforeCloseEventHandler(out bool bCancel);

	/// <summary>
	/// CanDefineProperties and CanShowBasicOrAllProperties each hand back a single out flag,
	/// isAvailabe, which every handler must assign.
	/// </summary>
	[ComVisible(false)]
	public delegate void ICustomPropertiesDefinitionEvents_CanDefinePropertiesEventHandler(out bool isAvailabe);

	[ComVisible(false)]
	public delegate void ICustomPropertiesDefinitionEvents_CanShowBasicOrAllPropertiesEventHandler(out bool isAvailabe);

	/// <summary>
	/// The four ints bordgerLeftX, bordgerTopX, width and height are passed by value, so changes a
	/// handler makes to them go nowhere.
	/// </summary>
	[ComVisible(false)]
	public delegate void ICustomPropertiesDefinitionEvents_StartCustomAttributeEditingEventHandler(Topic definedOnTopicObject, CustomProperty prop, int bordgerLeftX, int bordgerTopX, int width, int height);

	[ComVisible(false)]
	public delegate void ICustomResourcesEvents_SelectedEventHandler();

	[ComVisible(false)]
	public delegate void IDataContainerDefinitionEvents_AfterSubmitEditorEventHandler(Topic pTopic);

	[ComVisible(false)]
	public delegate void IDataContainerDefinitionEvents_CancelEditorEventHandler(Topic pTopic);

	[ComVisible(false)]
	public delegate void IDataContainerDefinitionEvents_CloseEditorEventHandler(Topic pTopic);

	/// <summary>
	/// pfMultiLine is out, so each StartEditor handler must assign it on every return path,
	/// including early exits.
	/// </summary>
	[ComVisible(false)]
	public delegate void IDataContainerDefinitionEvents_StartEditorEventHandler(Topic pTopic, out bool pfMultiLine);

	[ComVisible(false)]
	public delegate void IDataContainerDefinitionEvents_SubmitEditorEventHandler(Topic pTopic);

	[ComVisible(false)]
	public delegate void IDataContainerDefinitionEvents_ValidateEditorDataEventHandler(Topic pTopic, out bool pfValid);

	[ComVisible(false)]
	public delegate void IDocumentBarEvents_AfterVisibilityChangedEventHandler(bool fVisible);

	/// <summary>
	/// fVisible comes in by value while fCancel goes out, so a handler decides from the requested
	/// visibility whether to write true to fCancel.
	/// </summary>
	[ComVisible(false)]
	public delegate void IDocumentBarEvents_BeforeVisibilityChangedEventHandler(bool fVisible, out bool fCancel);

	[ComVisible(false)]
	public delegate void IMapPartEvents_AfterRefreshEventHandler();

	[ComVisible(false)]
	public delegate void IMapPartEvents_BeforeRefreshEventHandler();

	/// <summary>
	/// There are three out flags, and each handler must assign all of them, even those that do not
	/// matter for the given topic.
	/// </summary>
	[ComVisible(false)]
	public delegate void IMapPartEvents_GetRefreshOptionsEventHandler(Topic topic, out bool refreshIfParentOpens, out bool refreshIfTopicsCountChanges, out bool requiresExtendedBinding);

	/// <summary>
	/// Besides the flag, both message strings are out, so a handler with no message must still
	/// assign something to each before returning.
	/// </summary>
	[ComVisible(false)]
	public delegate void IMapPartEvents_IsMapPartTopicEventHandler(Topic topic, out bool isMapPartTopic, out string exportMessage, out string transferMessage);

	/// <summary>
	/// preRefreshCountChanged is input only; refreshed is out, so each Refresh handler must report
	/// whether it refreshed.
	/// </summary>
	[ComVisible(false)]
	public delegate void IMapPartEvents_RefreshEventHandler(Topic topic, bool preRefreshCountChanged, out bool refreshed);

	[ComVisible(false)]
	public delegate void IMapPartEvents_SetRefreshOptionsEventHandler(Topic topic, bool refreshIfParentOpens, bool refreshIfTopicsCountChanges);

	[ComVisible(false)]
	public delegate void IMjServiceRequestEvents_RequestCompleteEventHandler(bool succeeded, IMjServiceObject serviceObject);

	[ComVisible(false)]
	public delegate void INotificationTypeEvents_OnNotificationReceivedEventHandler(NotificationMessage message);

	[ComVisible(false)]
	public delegate void IOptionPaneEvents_CancelEventHandler(OptionPane Sender);

	[ComVisible(false)]
	public delegate void IOptionPaneEvents_InitializeDataEventHandler(OptionPane Sender);

	[ComVisible(false)]
	public delegate void IOptionPaneEvents_SubmitEventHandler(OptionPane Sender);

	/// <summary>
	/// Cancel is an out bool here, beside the OptionPane sender, so a ValidateData handler must
	/// assign it.
	/// </summary>
	[ComVisible(false)]
	public delegate void IOptionPaneEvents_ValidateDataEventHandler(OptionPane Sender, out bool Cancel);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_ConnectionStateChangedEventHandler(MmConnectionState connectionState);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_FileLaunchedEventHandler(FileLink fileLink, string originalFilePath);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_FileOpenedEventHandler(FileLink fileLink, string originalFilePath);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_OnConnectionChangedEventHandler(bool workspaceConnected);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_OnTeamUsersRetrievedEventHandler();

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_ProfileModifiedEventHandler(string profileName);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_TeamUsersOnlineStatusChangedEventHandler(int onlineCount);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_WorkspaceBeforeClosedEventHandler(Workspace workspace);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_WorkspaceItemLinkAddedEventHandler(IWorkspaceItemLink workspaceItemLink);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_WorkspaceItemLinkBeforeDeletedEventHandler(IWorkspaceItemLink workspaceItemLink);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_WorkspaceItemLinkBeforeDestroyedEventHandler(IWorkspaceItemLink workspaceItemLink);

	/// <summary>
	/// The modifierSignature string arrives by value alongside the link; both are inputs only.
	/// </summary>
	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_WorkspaceItemLinkModifiedEventHandler(IWorkspaceItemLink workspaceItemLink, string modifierSignature);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_WorkspaceLinkAddedEventHandler(WorkspaceLink workspaceLink);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_WorkspaceLinkBeforeDeletedEventHandler(WorkspaceLink workspaceLink);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_WorkspaceLinkBeforeDestroyedEventHandler(WorkspaceLink workspaceLink);

	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_WorkspaceLinkModifiedEventHandler(WorkspaceLink workspaceLink, string modifierSignature);

	/// <summary>
	/// This is the last of the team-workspace handlers; like every ITeamApplicationEvents delegate
	/// above it, it takes only inputs and has no ref or out parameter.
	/// </summary>
	[ComVisible(false)]
	public delegate void ITeamApplicationEvents_WorkspaceOpenedEventHandler(Workspace workspace);
}

/*
 * Completes the event provider classes with explicit implementations of _Event interface events,
 * which only forward to the class's add_ and remove_ methods, and with the clean-up that detaches
 * sinks. Clean-up takes the provider's lock and returns at once when no connection point is held.
 * Otherwise it calls Unadvise with each sink helper's cookie, releases the connection point's
 * runtime-callable wrapper and nulls both fields, so a second run does nothing. Some classes hold
 * that clean-up in a destructor run by the garbage collector, others in a private method named
 * Finalize.
 */
namespace Elnerex.DalnoRix.Interop
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;

	// The second parts of the event providers: the managed events of their _Event interfaces over
	// the add_/remove_ methods, and the clean-up of the connection point.

	internal sealed partial class IAsyncCallbackOperationEvents_EventProvider
	{
		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			// The lock is taken on the provider itself, so this teardown cannot interleave with
			// other code that locks the same instance.
			lock (this)
			{
				// Null means there is no connection point to tear down, including after an earlier
				// run cleared it, so repeated calls stop here.
				if (m_ConnectionPoint == null)
				{
					return;
				}
				// Unadvise takes the cookie that identifies one advised sink; with two helpers in
				// the list it is called twice, once per cookie.
				foreach (IAsyncCallbackOperationEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				// The release comes only after every Unadvise, because the loop above calls
				// through m_ConnectionPoint.
				Marshal.ReleaseComObject(m_ConnectionPoint);
				// Clearing both fields is what sends any later run to the early return.
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IBusinessTypeEvents_EventProvider
	{
		/// <summary>
		/// As explicit implementations, these events are reachable only through
		/// IBusinessTypeEvents_Event; subscribing or unsubscribing just passes the handler to
		/// add_BusinessTopicAdded or remove_BusinessTopicAdded.
		/// </summary>
		event IBusinessTypeEvents_BusinessTopicAddedEventHandler IBusinessTypeEvents_Event.BusinessTopicAdded { add { add_BusinessTopicAdded(value); } remove { remove_BusinessTopicAdded(value); } }
		event IBusinessTypeEvents_RefreshEventHandler IBusinessTypeEvents_Event.Refresh { add { add_Refresh(value); } remove { remove_Refresh(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				// foreach casts each list item to IBusinessTypeEvents_SinkHelper, so an item of
				// another type would throw InvalidCastException here.
				foreach (IBusinessTypeEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				// ReleaseComObject decrements the wrapper's reference count; the field is cleared
				// on the next line so nothing calls through the released wrapper.
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class ICommandEvents_EventProvider
	{
		/// <summary>
		/// The accessors are listed alphabetically while the interface declares Click, UpdateState,
		/// UpdateCommand; explicit implementations bind by name, so the order is irrelevant.
		/// </summary>
		event ICommandEvents_ClickEventHandler ICommandEvents_Event.Click { add { add_Click(value); } remove { remove_Click(value); } }
		event ICommandEvents_UpdateCommandEventHandler ICommandEvents_Event.UpdateCommand { add { add_UpdateCommand(value); } remove { remove_UpdateCommand(value); } }
		event ICommandEvents_UpdateStateEventHandler ICommandEvents_Event.UpdateState { add { add_UpdateState(value); } remove { remove_UpdateState(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				// An empty sink list skips the loop entirely, and the connection point is still
				// released.
				foreach (ICommandEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class ICustomMdiWindowEvents_EventProvider
	{
		event ICustomMdiWindowEvents_AfterActivateEventHandler ICustomMdiWindowEvents_Event.AfterActivate { add { add_AfterActivate(value); } remove { remove_AfterActivate(value); } }
		event ICustomMdiWindowEvents_BeforeActivateEventHandler ICustomMdiWindowEvents_Event.BeforeActivate { add { add_BeforeActivate(value); } remove { remove_BeforeActivate(value); } }
		event ICustomMdiWindowEvents_BeforeCloseEventHandler ICustomMdiWindowEvents_Event.BeforeClose { add { add_BeforeClose(value); } remove { remove_BeforeClose(value); } }

		/// <summary>
		/// Unadvises every sink and releases the connection point; Dispose runs it too.
		/// </summary>
		~ICustomMdiWindowEvents_EventProvider()
		{
			// As a destructor, this body runs on the finalizer thread when the garbage collector
			// finalizes the provider; the lock still applies there.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (ICustomMdiWindowEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class ICustomPropertiesDefinitionEvents_EventProvider
	{
		event ICustomPropertiesDefinitionEvents_CanDefinePropertiesEventHandler ICustomPropertiesDefinitionEvents_Event.CanDefineProperties { add { add_CanDefineProperties(value); } remove { remove_CanDefineProperties(value); } }
		event ICustomPropertiesDefinitionEvents_CanShowBasicOrAllPropertiesEventHandler ICustomPropertiesDefinitionEvents_Event.CanShowBasicOrAllProperties { add { add_CanShowBasicOrAllProperties(value); } remove { remove_CanShowBasicOrAllProperties(value); } }
		/// <summary>
		/// Each of the three events maps to the add_/remove_ pair named after it; the accessors
		/// store nothing themselves.
		/// </summary>
		event ICustomPropertiesDefinitionEvents_StartCustomAttributeEditingEventHandler ICustomPropertiesDefinitionEvents_Event.StartCustomAttributeEditing { add { add_StartCustomAttributeEditing(value); } remove { remove_StartCustomAttributeEditing(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				// If Unadvise throws a COMException for one cookie, the loop stops and the release
				// and nulling below are skipped. m_ConnectionPoint stays set, so a later run tries
				// again.
				foreach (ICustomPropertiesDefinitionEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class ICustomResourcesEvents_EventProvider
	{
		/// <summary>
		/// The single Selected event forwards to add_Selected and remove_Selected.
		/// </summary>
		event ICustomResourcesEvents_SelectedEventHandler ICustomResourcesEvents_Event.Selected { add { add_Selected(value); } remove { remove_Selected(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				// With sinks whose cookies are, say, 5 and 9, Unadvise(5) then Unadvise(9) run in
				// list order before the single release.
				foreach (ICustomResourcesEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IDataContainerDefinitionEvents_EventProvider
	{
		/// <summary>
		/// Unadvises every sink and releases the connection point; Dispose runs it too.
		/// </summary>
		~IDataContainerDefinitionEvents_EventProvider()
		{
			lock (this)
			{
				// If Dispose already ran this body, the finalizer finds m_ConnectionPoint null and
				// returns without touching COM.
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (IDataContainerDefinitionEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IDesktopServerManagerEvents_EventProvider
	{
		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (IDesktopServerManagerEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				// The release happens once, whatever the number of sinks: ReleaseComObject runs a
				// single time after the loop.
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IDocumentBarEvents_EventProvider
	{
		event IDocumentBarEvents_AfterVisibilityChangedEventHandler IDocumentBarEvents_Event.AfterVisibilityChanged { add { add_AfterVisibilityChanged(value); } remove { remove_AfterVisibilityChanged(value); } }
		/// <summary>
		/// BeforeVisibilityChanged handlers reach the provider through add_BeforeVisibilityChanged;
		/// the explicit event adds no filtering of its own.
		/// </summary>
		event IDocumentBarEvents_BeforeVisibilityChangedEventHandler IDocumentBarEvents_Event.BeforeVisibilityChanged { add { add_BeforeVisibilityChanged(value); } remove { remove_BeforeVisibilityChanged(value); } }

		/// <summary>
		/// Unadvises every sink and releases the connection point; Dispose runs it too.
		/// </summary>
		~IDocumentBarEvents_EventProvider()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (IDocumentBarEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IEventEvents_EventProvider
	{
		/// <summary>
		/// Fire is the only event; subscribing through IEventEvents_Event goes straight to
		/// add_Fire.
		/// </summary>
		event IEventEvents_FireEventHandler IEventEvents_Event.Fire { add { add_Fire(value); } remove { remove_Fire(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (IEventEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				// The sink list reference is dropped too, so the helpers become collectable once
				// nothing else refers to them.
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IExportFilterEvents_EventProvider
	{
		/// <summary>
		/// Four forwarding events; each pair of accessors calls the matching add_ or remove_ method
		/// with the same handler value.
		/// </summary>
		event IExportFilterEvents_ExportEventHandler IExportFilterEvents_Event.Export { add { add_Export(value); } remove { remove_Export(value); } }
		event IExportFilterEvents_GetIconEventHandler IExportFilterEvents_Event.GetIcon { add { add_GetIcon(value); } remove { remove_GetIcon(value); } }
		event IExportFilterEvents_HasTopicOptionsModeEventHandler IExportFilterEvents_Event.HasTopicOptionsMode { add { add_HasTopicOptionsMode(value); } remove { remove_HasTopicOptionsMode(value); } }
		event IExportFilterEvents_InvokeTopicOptionsModeEventHandler IExportFilterEvents_Event.InvokeTopicOptionsMode { add { add_InvokeTopicOptionsMode(value); } remove { remove_InvokeTopicOptionsMode(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (IExportFilterEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IExternalTopicHandlerEvents_EventProvider
	{
		/// <summary>
		/// OnLoadSubTopics is forwarded the same way, to add_OnLoadSubTopics and
		/// remove_OnLoadSubTopics.
		/// </summary>
		event IExternalTopicHandlerEvents_OnLoadSubTopicsEventHandler IExternalTopicHandlerEvents_Event.OnLoadSubTopics { add { add_OnLoadSubTopics(value); } remove { remove_OnLoadSubTopics(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (IExternalTopicHandlerEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IImportFilterEvents_EventProvider
	{
		event IImportFilterEvents_GetIconEventHandler IImportFilterEvents_Event.GetIcon { add { add_GetIcon(value); } remove { remove_GetIcon(value); } }
		event IImportFilterEvents_HasTopicOptionsModeEventHandler IImportFilterEvents_Event.HasTopicOptionsMode { add { add_HasTopicOptionsMode(value); } remove { remove_HasTopicOptionsMode(value); } }
		/// <summary>
		/// Import is one of five forwarded events here, ImportToFile included, matching the five
		/// declared on IImportFilterEvents_Event.
		/// </summary>
		event IImportFilterEvents_ImportEventHandler IImportFilterEvents_Event.Import { add { add_Import(value); } remove { remove_Import(value); } }
		event IImportFilterEvents_ImportToFileEventHandler IImportFilterEvents_Event.ImportToFile { add { add_ImportToFile(value); } remove { remove_ImportToFile(value); } }
		event IImportFilterEvents_InvokeTopicOptionsModeEventHandler IImportFilterEvents_Event.InvokeTopicOptionsMode { add { add_InvokeTopicOptionsMode(value); } remove { remove_InvokeTopicOptionsMode(value); } }

		/// <summary>
		/// Unadvises every sink and releases the connection point; Dispose runs it too.
		/// </summary>
		~IImportFilterEvents_EventProvider()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (IImportFilterEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class ILinkManagerEvents_EventProvider
	{
		/// <summary>
		/// Three Before... events forward to their add_/remove_ methods; their listing order here
		/// differs from the interface's and has no effect.
		/// </summary>
		event ILinkManagerEvents_BeforeAttachmentOpenedEventHandler ILinkManagerEvents_Event.BeforeAttachmentOpened { add { add_BeforeAttachmentOpened(value); } remove { remove_BeforeAttachmentOpened(value); } }
		event ILinkManagerEvents_BeforeHyperlinkOpenedEventHandler ILinkManagerEvents_Event.BeforeHyperlinkOpened { add { add_BeforeHyperlinkOpened(value); } remove { remove_BeforeHyperlinkOpened(value); } }
		event ILinkManagerEvents_BeforeUrlOpenedEventHandler ILinkManagerEvents_Event.BeforeUrlOpened { add { add_BeforeUrlOpened(value); } remove { remove_BeforeUrlOpened(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				// Cookies are unadvised in the order the helpers sit in the list; nothing in this
				// method depends on that order.
				foreach (ILinkManagerEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IMapPartEvents_EventProvider
	{
		/// <summary>
		/// Six events, one per map-part callback, are all forwarded, including the parameterless
		/// BeforeRefresh and AfterRefresh.
		/// </summary>
		event IMapPartEvents_AfterRefreshEventHandler IMapPartEvents_Event.AfterRefresh { add { add_AfterRefresh(value); } remove { remove_AfterRefresh(value); } }
		event IMapPartEvents_BeforeRefreshEventHandler IMapPartEvents_Event.BeforeRefresh { add { add_BeforeRefresh(value); } remove { remove_BeforeRefresh(value); } }
		event IMapPartEvents_GetRefreshOptionsEventHandler IMapPartEvents_Event.GetRefreshOptions { add { add_GetRefreshOptions(value); } remove { remove_GetRefreshOptions(value); } }
		event IMapPartEvents_IsMapPartTopicEventHandler IMapPartEvents_Event.IsMapPartTopic { add { add_IsMapPartTopic(value); } remove { remove_IsMapPartTopic(value); } }
		event IMapPartEvents_RefreshEventHandler IMapPartEvents_Event.Refresh { add { add_Refresh(value); } remove { remove_Refresh(value); } }
		event IMapPartEvents_SetRefreshOptionsEventHandler IMapPartEvents_Event.SetRefreshOptions { add { add_SetRefreshOptions(value); } remove { remove_SetRefreshOptions(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				// Three advised sinks mean three Unadvise calls here, then one ReleaseComObject
				// and both fields set to null.
				foreach (IMapPartEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IMjServiceClientEvents_EventProvider
	{
		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (IMjServiceClientEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				// The connection point has to stay alive through the loop; releasing it before the
				// loop would leave the Unadvise calls aimed at a released wrapper.
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IMjServiceObjectEventEvents_EventProvider
	{
		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				// On a second call, this check sees the field cleared by the first and returns
				// before the loop.
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (IMjServiceObjectEventEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				// Every clean-up in this file releases only m_ConnectionPoint; the sink helpers
				// are dropped by nulling the list field, not released.
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IMjServiceRequestEvents_EventProvider
	{
		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (IMjServiceRequestEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class INotificationTypeEvents_EventProvider
	{
		/// <summary>
		/// OnNotificationReceived handlers pass straight to add_OnNotificationReceived and
		/// remove_OnNotificationReceived.
		/// </summary>
		event INotificationTypeEvents_OnNotificationReceivedEventHandler INotificationTypeEvents_Event.OnNotificationReceived { add { add_OnNotificationReceived(value); } remove { remove_OnNotificationReceived(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (INotificationTypeEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IOptionPaneEvents_EventProvider
	{
		event IOptionPaneEvents_CancelEventHandler IOptionPaneEvents_Event.Cancel { add { add_Cancel(value); } remove { remove_Cancel(value); } }
		event IOptionPaneEvents_InitializeDataEventHandler IOptionPaneEvents_Event.InitializeData { add { add_InitializeData(value); } remove { remove_InitializeData(value); } }
		event IOptionPaneEvents_SubmitEventHandler IOptionPaneEvents_Event.Submit { add { add_Submit(value); } remove { remove_Submit(value); } }
		/// <summary>
		/// ValidateData, like the other three OptionPane events, forwards its handler unchanged.
		/// </summary>
		event IOptionPaneEvents_ValidateDataEventHandler IOptionPaneEvents_Event.ValidateData { add { add_ValidateData(value); } remove { remove_ValidateData(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			// All four events share the one connection point and the one sink list this teardown
			// clears.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (IOptionPaneEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class ITableDefinitionEvents_EventProvider
	{
		/// <summary>
		/// Unadvises every sink and releases the connection point; Dispose runs it too.
		/// </summary>
		~ITableDefinitionEvents_EventProvider()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (ITableDefinitionEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				// Releasing here from the finalizer thread drops the reference the provider held
				// on the connection point.
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class ITableTransactionEvents_EventProvider
	{
		/// <summary>
		/// Execute forwards to add_Execute; its handler type is the table-transaction one, distinct
		/// from ITransactionEvents_Event's Execute.
		/// </summary>
		event ITableTransactionEvents_ExecuteEventHandler ITableTransactionEvents_Event.Execute { add { add_Execute(value); } remove { remove_Execute(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (ITableTransactionEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class ITeamApplicationEvents_EventProvider
	{
		/// <summary>
		/// Seventeen explicit events, one per ITeamApplicationEvents_Event member; each accessor
		/// only forwards to the like-named add_ or remove_ method.
		/// </summary>
		event ITeamApplicationEvents_ConnectionStateChangedEventHandler ITeamApplicationEvents_Event.ConnectionStateChanged { add { add_ConnectionStateChanged(value); } remove { remove_ConnectionStateChanged(value); } }
		event ITeamApplicationEvents_FileLaunchedEventHandler ITeamApplicationEvents_Event.FileLaunched { add { add_FileLaunched(value); } remove { remove_FileLaunched(value); } }
		event ITeamApplicationEvents_FileOpenedEventHandler ITeamApplicationEvents_Event.FileOpened { add { add_FileOpened(value); } remove { remove_FileOpened(value); } }
		event ITeamApplicationEvents_OnConnectionChangedEventHandler ITeamApplicationEvents_Event.OnConnectionChanged { add { add_OnConnectionChanged(value); } remove { remove_OnConnectionChanged(value); } }
		event ITeamApplicationEvents_OnTeamUsersRetrievedEventHandler ITeamApplicationEvents_Event.OnTeamUsersRetrieved { add { add_OnTeamUsersRetrieved(value); } remove { remove_OnTeamUsersRetrieved(value); } }
		event ITeamApplicationEvents_ProfileModifiedEventHandler ITeamApplicationEvents_Event.ProfileModified { add { add_ProfileModified(value); } remove { remove_ProfileModified(value); } }
		event ITeamApplicationEvents_TeamUsersOnlineStatusChangedEventHandler ITeamApplicationEvents_Event.TeamUsersOnlineStatusChanged { add { add_TeamUsersOnlineStatusChanged(value); } remove { remove_TeamUsersOnlineStatusChanged(value); } }
		event ITeamApplicationEvents_WorkspaceBeforeClosedEventHandler ITeamApplicationEvents_Event.WorkspaceBeforeClosed { add { add_WorkspaceBeforeClosed(value); } remove { remove_WorkspaceBeforeClosed(value); } }
		/// <summary>
		/// The four WorkspaceItemLink events and the four WorkspaceLink events below follow the
		/// same forwarding, each with its own handler type.
		/// </summary>
		event ITeamApplicationEvents_WorkspaceItemLinkAddedEventHandler ITeamApplicationEvents_Event.WorkspaceItemLinkAdded { add { add_WorkspaceItemLinkAdded(value); } remove { remove_WorkspaceItemLinkAdded(value); } }
		event ITeamApplicationEvents_WorkspaceItemLinkBeforeDeletedEventHandler ITeamApplicationEvents_Event.WorkspaceItemLinkBeforeDeleted { add { add_WorkspaceItemLinkBeforeDeleted(value); } remove { remove_WorkspaceItemLinkBeforeDeleted(value); } }
		event ITeamApplicationEvents_WorkspaceItemLinkBeforeDestroyedEventHandler ITeamApplicationEvents_Event.WorkspaceItemLinkBeforeDestroyed { add { add_WorkspaceItemLinkBeforeDestroyed(value); } remove { remove_WorkspaceItemLinkBeforeDestroyed(value); } }
		event ITeamApplicationEvents_WorkspaceItemLinkModifiedEventHandler ITeamApplicationEvents_Event.WorkspaceItemLinkModified { add { add_WorkspaceItemLinkModified(value); } remove { remove_WorkspaceItemLinkModified(value); } }
		event ITeamApplicationEvents_WorkspaceLinkAddedEventHandler ITeamApplicationEvents_Event.WorkspaceLinkAdded { add { add_WorkspaceLinkAdded(value); } remove { remove_WorkspaceLinkAdded(value); } }
		event ITeamApplicationEvents_WorkspaceLinkBeforeDeletedEventHandler ITeamApplicationEvents_Event.WorkspaceLinkBeforeDeleted { add { add_WorkspaceLinkBeforeDeleted(value); } remove { remove_WorkspaceLinkBeforeDeleted(value); } }
		event ITeamApplicationEvents_WorkspaceLinkBeforeDestroyedEventHandler ITeamApplicationEvents_Event.WorkspaceLinkBeforeDestroyed { add { add_WorkspaceLinkBeforeDestroyed(value); } remove { remove_WorkspaceLinkBeforeDestroyed(value); } }
		event ITeamApplicationEvents_WorkspaceLinkModifiedEventHandler ITeamApplicationEvents_Event.WorkspaceLinkModified { add { add_WorkspaceLinkModified(value); } remove { remove_WorkspaceLinkModified(value); } }
		/// <summary>
		/// WorkspaceOpened ends the list; the alphabetical order does not affect which interface
		/// member each accessor implements.
		/// </summary>
		event ITeamApplicationEvents_WorkspaceOpenedEventHandler ITeamApplicationEvents_Event.WorkspaceOpened { add { add_WorkspaceOpened(value); } remove { remove_WorkspaceOpened(value); } }
	}

	internal sealed partial class ITopicFinderEvents_EventProvider
	{
		/// <summary>
		/// TopicFound forwards to add_TopicFound and remove_TopicFound.
		/// </summary>
		event ITopicFinderEvents_TopicFoundEventHandler ITopicFinderEvents_Event.TopicFound { add { add_TopicFound(value); } remove { remove_TopicFound(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (ITopicFinderEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				// After the release, m_ConnectionPoint must not be used again, and the next line
				// guarantees that by setting it to null.
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class ITransactionEvents_EventProvider
	{
		/// <summary>
		/// The qualifier ITransactionEvents_Event makes this Execute implement only that
		/// interface's event, apart from any other Execute.
		/// </summary>
		event ITransactionEvents_ExecuteEventHandler ITransactionEvents_Event.Execute { add { add_Execute(value); } remove { remove_Execute(value); } }

		/// <summary>
		/// The clean-up that Dispose runs: unadvises every sink and releases the connection point.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				// This is the last teardown loop: one Unadvise per helper cookie, then the release
				// and the two nulls that make repeats return early.
				foreach (ITransactionEvents_SinkHelper sink in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}
}

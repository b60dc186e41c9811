/*
 * Registers the add-in with the host: two business types for folders and files, a document
 * object-added event, six commands, and an Insert-tab ribbon group that holds a split button and
 * two more buttons. Every handler attached here is detached in Dispose, and the COM objects are
 * then deleted or released. RefreshAll runs the refresh of the active document inside one
 * transaction, so the whole refresh forms one document step. Dispose must come after
 * AddBusinessType and AddRibbonButton, because it uses every field they set.
 */
using System;

using Elnerex.DalnoRix.Interop;

namespace Elnerex.WebDAVFileExplorer
{
	/// <summary>
	/// Second part of the add-in: registers its business types, document event, commands and
	/// ribbon button with the host, starts the refresh of all marked topics, and undoes it all.
	/// </summary>
	internal partial class FileExplorerComponent
	{
		/// <summary>
		/// Kept so that Dispose can unhook Fire and release the event object.
		/// </summary>
		private Event m_objectAdded;
		/// <summary>
		/// Holds the refresh-all command; its Click runs RefreshAll.
		/// </summary>
		private Command m_BTselectfolderCommand;
		private Command m_businessTopicCommand;
		private RibbonGroup _ribbonGroup;
		/// <summary>
		/// Set at the start of Dispose, so a second call returns at once and never unhooks or
		/// releases anything twice.
		/// </summary>
		private bool m_disposed;

		private void AddBusinessType()
		{
			m_WebDAVFolderBusinessType = m_app.BusinessTypes.Add(m_BTFolderUri, Commons.GetResourceString("folderBusinessTypeCaption"));
			m_WebDAVFolderBusinessType.BusinessTopicAdded += m_WebDAVFolderBusinessType_BusinessTopicAdded;
			m_WebDAVFolderBusinessType.Refresh += m_WebDAVFolderBusinessType_Refresh;

			m_WebDAVFileBusinessType = m_app.BusinessTypes.Add(m_BTFileUri, Commons.GetResourceString("fileBusinessTypeCaption"));
			// The file type shares the folder type's BusinessTopicAdded handler, but it has its
			// own Refresh handler.
			m_WebDAVFileBusinessType.BusinessTopicAdded += m_WebDAVFolderBusinessType_BusinessTopicAdded;
			m_WebDAVFileBusinessType.Refresh += m_WebDAVFileBusinessType_Refresh;

			// Subscribes to the document event chosen by the object-added flag. m_objectAdded_Fire
			// then runs for each such event.
			m_objectAdded = m_app.Events.AddDocumentEvent((int)MmDocumentEventFlags.mmEventFlagObjectAdded, false, true, null);
			m_objectAdded.Fire += m_objectAdded_Fire;

			// Business-topic commands: refresh all marked topics, and detach the selection.
			m_BTselectfolderCommand = AddCommand("RefreshAll", "refreshAllCaption");
			m_BTselectfolderCommand.Click += RefreshAll;
			m_BTselectfolderCommand.UpdateState += m_BTselectfoldercommand_UpdateState;

			m_businessTopicCommand = AddCommand("Detach", "detachCaption");
			m_businessTopicCommand.Click += DetachfromFileExplorer;
			m_businessTopicCommand.UpdateState += m_businessTopicCommand_UpdateState;
		}

		private void AddRibbonButton()
		{
			// The split button's own command gets no Click handler, because the File, Folder and
			// File-and-Folder items below carry the actions. All four commands share one
			// UpdateState handler.
			_ribbonButtonCommand = AddCommand("FileExplorer", "ribbonButtonCaption");
			_ribbonButtonCommand.UpdateState += _ribbonButtonCommand_UpdateState;
			_fileCommand = AddCommand("File", "fileCommandCaption");
			_fileCommand.Click += _fileCommand_Click;
			_fileCommand.UpdateState += _ribbonButtonCommand_UpdateState;
			_folderCommand = AddCommand("Folder", "folderCommandCaption");
			_folderCommand.Click += _folderCommand_Click;
			_folderCommand.UpdateState += _ribbonButtonCommand_UpdateState;
			_fileAndFolderCommand = AddCommand("FileAndFolder", "fileAndFolderCommandCaption");
			_fileAndFolderCommand.Click += _fileAndFolderCommand_Click;
			_fileAndFolderCommand.UpdateState += _ribbonButtonCommand_UpdateState;

			// Adds the group at index 0 of the Insert tab's groups. Its caption comes from the
			// resources.
			_ribbonGroup = m_app.Ribbon.Tabs.FindRibbonTab(MmRibbonTab.mmRibbonTabInsert).Groups.Add(0,
				Commons.GetResourceString("fileExplorerCaption"), AddInName, string.Empty);
			// Layout: the split button sits at position 0 with the file, folder and both items at
			// 0 to 2 inside it. The refresh-all and detach buttons follow at positions 1 and 2.
			_ribbonButton = _ribbonGroup.GroupControls.AddSplitButton(_ribbonButtonCommand, 0);
			_ribbonButton.Controls.AddButton(_fileCommand, 0);
			_ribbonButton.Controls.AddButton(_folderCommand, 1);
			_ribbonButton.Controls.AddButton(_fileAndFolderCommand, 2);
			_ribbonGroup.GroupControls.AddButton(m_BTselectfolderCommand, 1);
			_ribbonGroup.GroupControls.AddButton(m_businessTopicCommand, 2);
		}

		/// <summary>
		/// Registers a command under the add-in name with the given name, and sets its caption from
		/// the resource key. A key missing from the resources gives whatever GetString returns for
		/// it.
		/// </summary>
		private Command AddCommand(string name, string captionKey)
		{
			Command command = m_app.Commands.Add(AddInName, name);
			command.Caption = Commons.GetResourceString(captionKey);
			return command;
		}

		/// <summary>Refreshes all marked topics of the active document in one document transaction.</summary>
		private void RefreshAll()
		{
			// transaction_Execute is attached only around Start and removed right after. A later
			// transaction on the document therefore does not run it again.
			Transaction transaction = m_app.ActiveDocument.NewTransaction(Commons.GetResourceString("refreshAllCaption"));
			transaction.Execute += transaction_Execute;
			transaction.Start();
			transaction.Execute -= transaction_Execute;
		}

		/// <summary>
		/// Order: unhook every event, then delete the ribbon group and the six commands, then
		/// release the COM references. DisposeCustomNetworkCredentials runs even when disposing is
		/// false.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (m_disposed)
				return;
			m_disposed = true;
			if (disposing)
			{
				m_WebDAVFolderBusinessType.BusinessTopicAdded -= m_WebDAVFolderBusinessType_BusinessTopicAdded;
				m_WebDAVFolderBusinessType.Refresh -= m_WebDAVFolderBusinessType_Refresh;
				m_WebDAVFileBusinessType.BusinessTopicAdded -= m_WebDAVFolderBusinessType_BusinessTopicAdded;
				m_WebDAVFileBusinessType.Refresh -= m_WebDAVFileBusinessType_Refresh;
				m_objectAdded.Fire -= m_objectAdded_Fire;

				m_BTselectfolderCommand.Click -= RefreshAll;
				m_BTselectfolderCommand.UpdateState -= m_BTselectfoldercommand_UpdateState;
				m_businessTopicCommand.Click -= DetachfromFileExplorer;
				m_businessTopicCommand.UpdateState -= m_businessTopicCommand_UpdateState;
				_ribbonButtonCommand.UpdateState -= _ribbonButtonCommand_UpdateState;
				_fileCommand.Click -= _fileCommand_Click;
				_fileCommand.UpdateState -= _ribbonButtonCommand_UpdateState;
				_folderCommand.Click -= _folderCommand_Click;
				_folderCommand.UpdateState -= _ribbonButtonCommand_UpdateState;
				_fileAndFolderCommand.Click -= _fileAndFolderCommand_Click;
				_fileAndFolderCommand.UpdateState -= _ribbonButtonCommand_UpdateState;

				// The group holds the buttons bound to these commands, and it is deleted before
				// the commands themselves.
				_ribbonGroup.Delete();
				foreach (Command command in new Command[] { _ribbonButtonCommand, _fileCommand, _folderCommand, _fileAndFolderCommand, m_BTselectfolderCommand, m_businessTopicCommand })
				{
					command.Delete();
					// Release only acts on COM objects, so each command's reference is dropped
					// here after the host has deleted it.
					Utility.Release(command);
				}
				Utility.Release(_ribbonButton);
				Utility.Release(_ribbonGroup);
				Utility.Release(m_objectAdded);
				Utility.Release(m_WebDAVFolderBusinessType);
				Utility.Release(m_WebDAVFileBusinessType);
			}
			DisposeCustomNetworkCredentials();
		}
	}
}

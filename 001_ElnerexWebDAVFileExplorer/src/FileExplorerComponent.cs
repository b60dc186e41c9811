/*
 * Turns map topics into live views of a folder, which can be a local file-system path or an HTTP
 * (WebDAV) address, and fills them with child topics for its files and subfolders. The ribbon
 * commands add a subtopic that has the folder business type and an "FEMapPart" attribute of "Y",
 * then call the business-topic-added handler directly; the object-added event handler takes the
 * same route into HandleInsert. HandleInsert picks a source, either the parent topic's HTTP
 * hyperlink or a folder chosen in a shell browse dialog, and sets it as the topic's hyperlink
 * before FileSystemFetch or SharepointFetch fills the topic. The refresh handlers run those
 * fetchers again against the stored hyperlink, reusing the credential cache from the latest HTTP
 * fetch. Relative hyperlinks are resolved against the My Maps directory.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Collections;
using System.Globalization;
using System.IO;

using Elnerex.DalnoRix;
using Elnerex.DalnoRix.Interop;
using System.Runtime.InteropServices;
using Elnerex.WebDAVFileExplorer.ShellLibrary;

namespace Elnerex.WebDAVFileExplorer
{
	/// <summary>
	/// The WebDAV File Explorer Add-In
	/// </summary>
	internal partial class FileExplorerComponent : IDisposable
	{
		private Application m_app;
		private BusinessType m_WebDAVFolderBusinessType;
		private BusinessType m_WebDAVFileBusinessType;
		/// <summary>
		/// Business type URIs compared against a topic's BusinessTypeUri to recognise explorer
		/// topics; every inserted or fetched root topic is given the folder URI.
		/// </summary>
		private const string m_BTFolderUri = "http://elnerex.com/2007/WebDAV/FileExplorer/Folder";
		private const string m_BTFileUri = "http://elnerex.com/2007/WebDAV/FileExplorer/File";
		private const string AddInName = "Elnerex.WebDav.FileExplorer";
		/// <summary>
		/// Set by the business-topic-added handler and read by InsertBusinessTopic and
		/// MakeMapPartMutable, so those two must only run after the handler has stored the topic.
		/// </summary>
		private Topic m_basetopic;
		/// <summary>
		/// Credential cache from the most recent SharepointFetch, reused by file and folder
		/// refreshes; it stays null until the first HTTP insert, and each later HTTP insert
		/// replaces it.
		/// </summary>
		private CredentialCache m_secondaryCache;
		/// <summary>
		/// Folder links whose Digest credentials are removed from m_secondaryCache when disposing;
		/// an entry is added on every HTTP insert, so repeated inserts of one folder add
		/// duplicates.
		/// </summary>
		private System.Collections.ArrayList m_CustomCredentialsCacheUriList;

		// Command objects. These are used to handle events from commands
		private Command _ribbonButtonCommand;
		private Command _fileCommand;
		private Command _folderCommand;
		private Command _fileAndFolderCommand;
		private Control _ribbonButton;

		public FileExplorerComponent(Application app)
		{
			m_app = app;

			Commons.ResourceObject = new ResourceManager("Elnerex.WebDAVFileExplorer.FileExplorer", Assembly.GetExecutingAssembly());

			AddBusinessType();
			AddRibbonButton();
			// The list is created after AddBusinessType and AddRibbonButton, so it is still null
			// while those two run.
			m_CustomCredentialsCacheUriList = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Stores the new topic in m_basetopic and runs the insert. On a WebException the hyperlink
		/// address is shown and the topic is deleted if it still exists, so a topic left without a
		/// source does not remain in the map; other exceptions go to Utility.HandleError and the
		/// topic is kept.
		/// </summary>
		private void m_WebDAVFolderBusinessType_BusinessTopicAdded(Document pDocument,
																	Topic pTopic)
		{
			try
			{
				m_basetopic = pTopic;
				// The document is taken from the topic itself; the pDocument argument is not used.
				InsertBusinessTopic(pTopic.Document);
			}
			catch (WebException e)
			{
				if (e.Message.IndexOf("404") != -1)
				{
					string message = string.Format(Commons.GetResourceString("error405Hyperlink"), pTopic.Hyperlink.Address);
					System.Windows.Forms.MessageBox.Show(message,
						Commons.GetResourceString("errorNoHyperlinkCaption"),
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Stop);
					if (pTopic.IsValid)
						pTopic.Delete();
				}
				else
				{
					string message = string.Format(Commons.GetResourceString("error405Hyperlink"), pTopic.Hyperlink.Address);
					System.Windows.Forms.MessageBox.Show(message,
						Commons.GetResourceString("errorNoHyperlinkCaption"),
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Stop);
					if (pTopic.IsValid)
						pTopic.Delete();
				}
			}
			catch (System.Exception ex)
			{
				Utility.HandleError(ex);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			}
		}

		/// <summary>
		/// Works on m_basetopic rather than pDocument, and acts only when the topic has the file or
		/// folder business type and FEMapPart is still "Y".
		/// </summary>
		private void InsertBusinessTopic(Document pDocument)
		{
			String busType = m_basetopic.BusinessTopic.BusinessTypeUri;

			if (busType == m_BTFileUri || busType == m_BTFolderUri)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// Because the flag is cleared before HandleInsert, StartBackGroundRefresh, which
				// only refreshes folder topics whose FEMapPart is "Y", skips this topic
				// afterwards.
				if (m_basetopic.GetAttributes((Commons.FEBT_URI)).GetAttributeValue("FEMapPart") == "Y")
				{
					// Make the mapPart value false or null to avoid counting as childtopics in the next time
					this.MakeMapPartMutable();

					HandleInsert(m_basetopic);
				}

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		#region Commands handling
		private void _fileAndFolderCommand_Click()
		{
			insertFileExplorerTopic(_fileAndFolderCommand, "FileFolder");
		}

		private void _folderCommand_Click()
		{
			insertFileExplorerTopic(_folderCommand, "Folder");

		}

		private void _fileCommand_Click()
		{
			insertFileExplorerTopic(_fileCommand, "File");
		}

		/// <summary>
		/// Adds a subtopic under the primary topic and titles it with the command caption after
		/// removing every '&amp;'; for example, "&amp;Folder" becomes "Folder". The folder business
		/// type is assigned for all three commands, and the chosen kind ("File", "Folder" or
		/// "FileFolder") is recorded separately through Commons.SetFetchType. The method assumes a
		/// primary topic is selected.
		/// </summary>
		private void insertFileExplorerTopic(Command ribbonCommand, string fileExplorerType)
		{
			Topic selectedTopic = m_app.ActiveDocument.Selection.PrimaryTopic;

			string CaptionText = ribbonCommand.Caption;
			CaptionText = CaptionText.Replace("&", "");

			Topic webDAVTopic = selectedTopic.AddSubTopic(CaptionText);
			webDAVTopic.BusinessTopic.BusinessTypeUri = m_BTFolderUri;

			// Mark a FolderExplorer Attribute to mapPart topic
			webDAVTopic.GetAttributes(Commons.FEBT_URI).SetAttributeValue("FEMapPart", "Y");

			Commons.SetFetchType(ref webDAVTopic, fileExplorerType);

			// Trigger Topic added Event.
			this.m_WebDAVFolderBusinessType_BusinessTopicAdded(m_app.ActiveDocument, webDAVTopic);
		}
		#endregion


		/// <summary>
		/// Disables the button when there is no active document or it cannot be edited; otherwise
		/// enables it only when a primary topic is selected. pChecked is left unchanged.
		/// </summary>
		private void _ribbonButtonCommand_UpdateState(ref System.Boolean pEnabled,
												   ref System.Boolean pChecked)
		{
			if (m_app.ActiveDocument == null || !(m_app.ActiveDocument.IsEditable))
			{
				pEnabled = false;
				return;
			}
			pEnabled = m_app.ActiveDocument.Selection.PrimaryTopic != null;
		}

		private void m_BTselectfoldercommand_UpdateState(ref System.Boolean pEnabled,
												   ref System.Boolean pChecked)
		{
			pChecked = false;
			// Enabled as long as at least one document is visible.
			pEnabled = (m_app.VisibleDocuments.Count > 0);
		}
		/// <summary>
		/// pEnabled is assigned only when the primary topic is an explorer business topic; in every
		/// other case it keeps the value it was passed.
		/// </summary>
		private void m_businessTopicCommand_UpdateState(ref System.Boolean pEnabled,
														ref System.Boolean pChecked)
		{
			pChecked = false;

			if (m_app.ActiveDocument != null && Commons.IsFileExplorerBusinessTopic(m_app.ActiveDocument.Selection.PrimaryTopic))
			{
				pEnabled = (m_app.VisibleDocuments.Count > 0);
			}
		}

		/// <summary>
		/// Detaches each Topic in the active selection; any selected object that is not a Topic is
		/// skipped.
		/// </summary>
		private void DetachfromFileExplorer()
		{
			foreach (Object obj in m_app.ActiveDocument.Selection)
				if (obj is Topic)
				{
					DetachfromFileExplorer((Topic)obj);
				}
		}

		/// <summary>
		/// DeleteAll removes the topic's entire attribute group, including FEMapPart and the fetch
		/// type, not only the flag.
		/// </summary>
		private static void DetachfromFileExplorer(Topic atopic)
		{
			//Clear the AttributeGroup of the Topic
			atopic.GetAttributes(Commons.FEBT_URI).DeleteAll();
		}

		/// <summary>
		/// Refreshes every explorer topic in the active document and then releases the document
		/// reference it was passed.
		/// </summary>
		private void transaction_Execute(Document pDocument)
		{
			//Refresh all content for map
			StartBackGroundRefresh(0);
			Utility.Release(pDocument);
		}

		/// <summary>
		/// Forwards to the int overload, whose argument is ignored.
		/// </summary>
		private void StartBackGroundRefresh()
		{
			try
			{
				StartBackGroundRefresh(0);
			}
			catch (Exception ex)
			{
				Utility.Release(ex);
			}
		}

		/// <summary>
		/// Walks every topic of the active document; the range is indexed from 1 to Count
		/// inclusive. Only topics with the folder business type and FEMapPart "Y" are refreshed.
		/// Each topic's reference is released once it has been examined, and the document and range
		/// are released at the end. An exception stops the walk at that topic.
		/// </summary>
		private void StartBackGroundRefresh(int pI)
		{
			try
			{
				Document document = m_app.ActiveDocument;
				Range r = document.Range(MmRange.mmRangeAllTopics, true);

				for (int i = 1; i <= r.Count; i++)
				{
					Topic topicbase = (Topic)r[i];
					if (Commons.IsFileExplorerBusinessTopic(topicbase) && topicbase.BusinessTopic.BusinessTypeUri == m_BTFolderUri)
						if ((topicbase.GetAttributes(Commons.FEBT_URI).GetAttributeValue("FEMapPart") == "Y"))
						{
							m_WebDAVFolderBusinessType_Refresh(document, topicbase);
						}
					Utility.Release(topicbase);
				}
				Utility.Release(document);
				Utility.Release(r);
			}
			catch (System.Exception)
			{
				// Nothing really matter, because this is supporting stuff.
			}
		}

		/// <summary>
		/// Reads element 0 of pExtra as an array item and converts it to a bool with the invariant
		/// culture; true means the event reports a move. A pExtra that is not an array makes the
		/// cast throw.
		/// </summary>
		private bool HasTopicMoved(ref Object pExtra)
		{
			if (Convert.ToBoolean(((Array)pExtra).GetValue(0), CultureInfo.InvariantCulture))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Ignores moves, then handles added topics with the file or folder business type:
		/// HandleInsert runs only while FEMapPart is "Y", and the level of detail is set
		/// afterwards. Unlike InsertBusinessTopic, this handler does not clear FEMapPart.
		/// </summary>
		private void m_objectAdded_Fire(int eventFlag,
									   Elnerex.DalnoRix.Interop.MmEventTime time,
									   Object pSource,
									   ref Object pExtra)
		{
			// pTopic is null when the source is not a Topic. That case is only guarded after the
			// move check.
			Topic pTopic = pSource as Topic;
			try
			{
				if (this.HasTopicMoved(ref pExtra))
				{
					//pTopic has moved, not added
					return;
				}
				if (pSource is Topic)
				{
					String busType = pTopic.BusinessTopic.BusinessTypeUri;

					if (busType == m_BTFileUri || busType == m_BTFolderUri)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						if (pTopic.GetAttributes((Commons.FEBT_URI)).GetAttributeValue("FEMapPart") == "Y")
						{
							HandleInsert(pTopic);
						}

						// The validity check is needed because HandleInsert deletes the topic when
						// the user cancels or picks no folder.
						if (pTopic.IsValid)
							pTopic.SetLevelOfDetail(1);

						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					}
				}
			}
			catch (WebException e)
			{
				if (e.Message.IndexOf("404") != -1)
				{
					string message = string.Format(Commons.GetResourceString("error405Hyperlink"), ((Topic)pSource).Hyperlink.Address);
					System.Windows.Forms.MessageBox.Show(message,
						Commons.GetResourceString("errorNoHyperlinkCaption"),
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Stop);
					if (pTopic.IsValid)
						pTopic.Delete();
				}
				else
				{
					string message = string.Format(Commons.GetResourceString("error405Hyperlink"), ((Topic)pSource).Hyperlink.Address);
					System.Windows.Forms.MessageBox.Show(message,
						Commons.GetResourceString("errorNoHyperlinkCaption"),
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Stop);
					if (pTopic.IsValid)
						pTopic.Delete();
				}
			}
			catch (System.Exception ex)
			{
				Utility.HandleError(ex);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			}
		}

		/// <summary>
		/// When the parent topic carries an HTTP hyperlink, the user is asked a question. Yes
		/// fetches the parent's address into this topic, Cancel deletes the topic, and No falls
		/// through to the folder dialog. An empty path from the dialog detaches and deletes the
		/// topic; any other path goes to StartInsert.
		/// </summary>
		private void HandleInsert(Topic aTopic)
		{
			string path;

			//This case has a base topic which has a hyperlink to a website.
			//We are currently inserting a topic which will serve more than likely an sharepoint or WebDav Explorer.
			if (aTopic.ParentTopic != null && IsHTTPHyperlink(aTopic.ParentTopic) == true)
			{
				// Adding a Yes/No/Cancel question
				System.Windows.Forms.DialogResult answer = System.Windows.Forms.MessageBox.Show(Commons.GetResourceString("selectFolder"), Commons.GetResourceString("fileExplorerCaption"),
					System.Windows.Forms.MessageBoxButtons.YesNoCancel ,
					System.Windows.Forms.MessageBoxIcon.Question);
				if (answer == System.Windows.Forms.DialogResult.Yes)
				{
					InsertSharepointFileFolder(aTopic.ParentTopic.Hyperlink.Address, ref aTopic);
					return;
				}

				if (answer == System.Windows.Forms.DialogResult.Cancel)
				{
					aTopic.Delete(); //Remove the topic
					return;
				}
			}

			path = string.Empty;

			path = GetFolder((IntPtr)m_app.ActiveFrameHWnd, Commons.GetResourceString("fileDialogDescription"));

			if (path == string.Empty)
			{
				DetachfromFileExplorer(aTopic);
				aTopic.Delete();
				return;
			}
			else

				StartInsert(aTopic, path);
		}
		/// <summary>
		/// Shows a shell folder browser owned by the host window, with the three handlers below
		/// attached, and returns FullName after the modal dialog closes; the caller treats an empty
		/// string as "nothing chosen".
		/// </summary>
		private string GetFolder(IntPtr handle, string filedialogtitle)
		{
			ShellBrowseForFolderDialog folderdialog = new ShellBrowseForFolderDialog();
			folderdialog.hwndOwner = handle;
			folderdialog.Title = filedialogtitle;

			folderdialog.OnInitialized +=
				new ShellLibrary.ShellBrowseForFolderDialog.InitializedHandler(this.InitializedEvent);
			folderdialog.OnSelChanged +=
				new ShellLibrary.ShellBrowseForFolderDialog.SelChangedHandler(this.SelChangedEvent);
			folderdialog.OnValidateFailed +=
				new ShellLibrary.ShellBrowseForFolderDialog.ValidateFailedHandler(this.ValidateFailedEvent);
			folderdialog.RootType = ShellLibrary.ShellBrowseForFolderDialog.RootTypeOptions.BySpecialFolder;
			folderdialog.ShowDialog();
			return folderdialog.FullName;
		}

		private void InitializedEvent(ShellLibrary.ShellBrowseForFolderDialog sender, ShellBrowseForFolderDialog.InitializedEventArgs args)
		{
			// Relabels the dialog's confirm button once the dialog window exists.
			sender.SetOkText(args.hwnd, "OK");
		}

		/// <summary>
		/// Gets the parsing name of the newly selected item and enables OK for an existing
		/// directory, or for a name that contains "http". For example, an existing C:\Temp enables
		/// OK, while a virtual shell item whose name contains neither a directory path nor "http"
		/// disables it.
		/// </summary>
		private void SelChangedEvent(ShellLibrary.ShellBrowseForFolderDialog sender, ShellBrowseForFolderDialog.SelChangedEventArgs args)
		{
			ShellApi.STRRET pStr;
			string ppStr;
			ShellLibrary.ShellFunctions.GetDesktopFolder().GetDisplayNameOf(args.pidl,
				ShellApi.SHGDNF.FORPARSING, out pStr);
			ShellApi.StrRetToBSTR(ref pStr, IntPtr.Zero, out ppStr);


			if (!Directory.Exists(ppStr))
			{
				if (ppStr.IndexOf("http") == -1)
				sender.EnableOk(args.hwnd, false);
				else
				sender.EnableOk(args.hwnd, true);
			}
			else
				sender.EnableOk(args.hwnd, true);
		}

		/// <summary>
		/// Shows the text the user typed and returns 1 so that the dialog stays open.
		/// </summary>
		private int ValidateFailedEvent(ShellLibrary.ShellBrowseForFolderDialog sender,
			ShellBrowseForFolderDialog.ValidateFailedEventArgs args)
		{
			// Such as "Folder does not exist."
			MessageBox.Show("You have written: " + args.invalidSel + "\nThis is not valid, please try again.");
			return 1;	// Don't close the dialog.
		}

		private void PrepareInsert(Topic aTopic, string pPath)
		{
			if (!(IsDriveSelected(pPath)))
			{
				StartInsert(aTopic, pPath);
				return;
			}
			else
			{
				StartInsert(aTopic, pPath);
				return;
			}
		}

		/// <summary>
		/// Compares pPath with DriveInfo.Name, which includes the trailing separator, so "C:\"
		/// matches and "C:" does not.
		/// </summary>
		private bool IsDriveSelected(string pPath)
		{
			foreach (DriveInfo di in DriveInfo.GetDrives())
				if (di.Name == pPath)
					return true;

			return false;
		}
		/// <summary>
		/// Sets the hyperlink, then activates the document and selects the topic before calling
		/// InsertWebDAVTopics, because that method reads the active document's selection instead of
		/// taking the topic as an argument.
		/// </summary>
		private void StartInsert(Topic aTopic, string pPath)
		{
			Utility.SetHyperlink(aTopic, pPath);
			aTopic.Document.Activate();
			aTopic.Hyperlink.Absolute = true;

			aTopic.Document.Selection.Set(aTopic);
			InsertWebDAVTopics(true, true);
		}


		/// <summary>
		/// Refreshes only topics that pass the attribute check and are explorer business topics;
		/// the cursor is reset to Default in finally, even on an early return.
		/// </summary>
		private void m_WebDAVFileBusinessType_Refresh(Document pDocument,
													  Topic pTopic)
		{
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				if (!(Commons.VerifyFileExplorerAttributes(pTopic)))
					return;

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				if (!Commons.IsFileExplorerBusinessTopic(pTopic))
					return;

				RefreshFile(pTopic);
			}
			catch (System.Exception ex)
			{
				Utility.HandleError(ex);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Returns true only when the topic has a hyperlink and Commons.IsHTTPLink accepts its
		/// address; central topics and all other topics are treated the same way.
		/// </summary>
		private bool IsHTTPHyperlink(Topic pTopic)
		{
			if (pTopic.IsCentralTopic)
			{
				if (pTopic.HasHyperlink)
				{
					if ((Commons.IsHTTPLink(pTopic.Hyperlink.Address) == false))
						return false;
					else
						return true;
				}
				else
					return false;
			}
			else
			{
				if (pTopic.HasHyperlink)
				{
					if ((Commons.IsHTTPLink(pTopic.Hyperlink.Address) == false))
						return false;
					else
						return true;
				}
				else
					return false;
			}

		}

		/// <summary>
		/// A hyperlink that resolves to an existing local file or folder is refreshed through
		/// FileSystemFetch, and the method returns before the focus and level-of-detail steps. An
		/// HTTP link is refreshed through SharepointFetch with the cached credentials. Any other
		/// link shows an error and returns.
		/// </summary>
		private void RefreshFile(Elnerex.DalnoRix.Interop.Topic pTopic)
		{
			if (pTopic.HasHyperlink)
			{
				if (this.IsFileSystemHyperlink(pTopic.Hyperlink) == true)
				{
					//File system path
					string filePath = pTopic.Hyperlink.Address;
					FileSystemFetch fetch = new FileSystemFetch(filePath, pTopic, m_BTFolderUri, m_BTFileUri);
					fetch.SmartRefresh(filePath, pTopic);
					return;
				}
				else
				{
					if (Commons.IsHTTPLink(pTopic.Hyperlink.Address) == false)
					{
						MessageBox.Show(string.Format(Commons.GetResourceString("errorInvalidfileHyperlink"), "\n\n"),
							Commons.GetResourceString("refreshCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}
					else
					{
						//refresh can occur at any time, so pass in a file resource handler
						SharepointFetch fetch = new SharepointFetch(pTopic.Hyperlink.Address, pTopic, m_BTFolderUri, m_BTFileUri);
						// m_secondaryCache is still null if no HTTP insert has happened since the
						// component was created.
						fetch.FileSmartRefresh(pTopic, m_secondaryCache);
					}
				}
			}

			// Also reached when the topic has no hyperlink at all, so such a topic is still
			// focused and has its level of detail set.
			if (m_app.ActiveDocument.ActiveViewMode == MmViewMode.mmViewModeMapView)
			{
				pTopic.Focus();
			}
			pTopic.SetLevelOfDetail(1);
		}


		/// <summary>
		/// Same checks as the file refresh, but for folders; unlike the add handler, a WebException
		/// here only shows the message and keeps the topic.
		/// </summary>
		private void m_WebDAVFolderBusinessType_Refresh(Document pDocument,
														Topic pTopic)
		{
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				if (!(Commons.VerifyFileExplorerAttributes(pTopic)))
					return;

				if (!Commons.IsFileExplorerBusinessTopic(pTopic))
					return;

				RefreshFolder(pTopic);
			}

			catch (WebException e)
			{
				if (e.Message.IndexOf("404") != -1)
				{
					string message = string.Format(Commons.GetResourceString("error405Hyperlink"), pTopic.Hyperlink.Address);
					System.Windows.Forms.MessageBox.Show(message,
						Commons.GetResourceString("errorNoHyperlinkCaption"),
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Stop);
				}
				else
				{
					string message = string.Format(Commons.GetResourceString("error405Hyperlink"), pTopic.Hyperlink.Address);
					System.Windows.Forms.MessageBox.Show(message,
						Commons.GetResourceString("errorNoHyperlinkCaption"),
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Stop);
				}
			}
			catch (System.Exception ex)
			{
				Utility.HandleError(ex);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Absolute local paths are used as stored. Relative ones are resolved by joining the My
		/// Maps directory and the address as plain strings, with no separator inserted, the same
		/// way IsFileSystemHyperlink resolves them. HTTP links go to SharepointFetch with the
		/// cached credentials, and a missing hyperlink produces a message.
		/// </summary>
		private void RefreshFolder(Topic pTopic)
		{
			//We may have been called to refresh a child node of the 'Large' business topic, so check we really have the correct topic
			if (pTopic.HasHyperlink)
			{
				//open file system...
				Elnerex.DalnoRix.Interop.Hyperlink hyp = pTopic.Hyperlink;
				if( this.IsFileSystemHyperlink(hyp) == true )
				{
					//More strictly we need to add hyperlink to mindmap folder in order to resolve correct path to map dir.
					if (hyp.Absolute == true)
					{
						FileSystemFetch fetch = new FileSystemFetch((pTopic.Hyperlink.Address), pTopic, m_BTFolderUri, m_BTFileUri);
						fetch.SmartRefresh(pTopic.Hyperlink.Address, pTopic);

					}
					else
					{
						FileSystemFetch fetch = new FileSystemFetch(m_app[MmDirectory.mmDirectoryMyMaps] + pTopic.Hyperlink.Address, pTopic, m_BTFolderUri, m_BTFileUri);
						fetch.SmartRefresh(m_app[MmDirectory.mmDirectoryMyMaps] + pTopic.Hyperlink.Address, pTopic);
					}
				}
				else
				{
					if (Commons.IsHTTPLink(pTopic.Hyperlink.Address) == false)
					{
						MessageBox.Show(string.Format(Commons.GetResourceString("errorInvalidfolderHyperlink"), "\n\n"),
							Commons.GetResourceString("refreshCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					else
					{
						//refresh can occur at any time, so pass in a file resource handler
						Elnerex.WebDAVFileExplorer.SharepointFetch fetch =
							new Elnerex.WebDAVFileExplorer.SharepointFetch(pTopic.Hyperlink.Address, pTopic,
							m_BTFolderUri, m_BTFileUri);
						fetch.FolderSmartRefresh(pTopic.Hyperlink.Address, pTopic, 1, m_secondaryCache);
					}
				}
			}
			else
				MessageBox.Show(Commons.GetResourceString("errorMissingHyperlink"),
					Commons.GetResourceString("refreshCaption"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Resolves a relative address against My Maps and returns true only if the result exists
		/// as a directory or a file; any exception counts as false. A local path that no longer
		/// exists therefore returns false, and callers then test it as an HTTP link.
		/// </summary>
		private bool IsFileSystemHyperlink(Elnerex.DalnoRix.Interop.Hyperlink hyperlink)
		{
			try
			{
				string filepath = string.Empty;
				if (hyperlink.Absolute == false)
				{
					filepath = m_app[MmDirectory.mmDirectoryMyMaps] + hyperlink.Address;
				}
				else
				{
					filepath = hyperlink.Address;
				}

				// Check first if it is a folder path
				if (Directory.Exists(filepath))
				{
					return true;
				}
				// then check if it is a file
				else if (File.Exists(filepath))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Needs a single valid selection. An existing local path is filled through
		/// InsertFileSystemTopics, an HTTP link through InsertSharepointFileFolder, and any other
		/// link gets an error message; a topic with no hyperlink gets the missing-hyperlink
		/// message.
		/// </summary>
		private void InsertWebDAVTopics(bool Insertfiles, bool Insertfolders)
		{
			Selection selection = this.m_app.ActiveDocument.Selection;

			if (this.VerifyTopic(selection) == false)
				return;

			Topic selectedTopic = selection.PrimaryTopic;
			if (selectedTopic.HasHyperlink)
			{
				if (IsFileSystemHyperlink(selectedTopic.Hyperlink) == true)
				{
					this.InsertFileSystemTopics(ref selection, ref selectedTopic);
					return;
				}
				else
				{
					if (Commons.IsHTTPLink(selectedTopic.Hyperlink.Address) == false)
					{
						string message = string.Format(Commons.GetResourceString("error405Hyperlink"), selectedTopic.Hyperlink.Address);
						MessageBox.Show(message,
							Commons.GetResourceString("errorNoHyperlinkCaption"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Stop);
						return;
					}
					else
					{
						InsertSharepointFileFolder(selectedTopic.Hyperlink.Address, ref selectedTopic);
					}
					return;
				}
			}

			MessageBox.Show(Commons.GetResourceString("errorMissingHyperlink2"),
				Commons.GetResourceString("fileExploerCaption"),
				MessageBoxButtons.OK,
				MessageBoxIcon.Asterisk);
		}
		/// <summary>
		/// Resolves a relative hyperlink against My Maps in the same way as IsFileSystemHyperlink
		/// before fetching.
		/// </summary>
		private void InsertFileSystemTopics(ref Selection selection, ref Topic selectedTopic)
		{
			string selectedPath;
			if (selectedTopic.Hyperlink.Absolute == true)
			{
				selectedPath = selectedTopic.Hyperlink.Address;
			}
			else
			{
				selectedPath = m_app[MmDirectory.mmDirectoryMyMaps] + selectedTopic.Hyperlink.Address;
			}

			this.InsertFileSystemFileFolder(selectedPath, ref selectedTopic);

		}
		/// <summary>
		/// Makes the topic a folder business topic, fetches its contents, replaces m_secondaryCache
		/// with the fetch's credentials and records the folder link for cleanup at dispose time. On
		/// success the caller's reference is released and set to null through ref, so callers must
		/// not use it afterwards. Exceptions propagate to the caller, whose WebException handler
		/// reports them and deletes the topic.
		/// </summary>
		private void InsertSharepointFileFolder(string pHyperlinkAddress, ref Topic selectedTopic)
		{
			try
			{
				selectedTopic.BusinessTopic.BusinessTypeUri = m_BTFolderUri;
				Utility.SetHyperlink(selectedTopic, pHyperlinkAddress);

				SharepointFetch fetch = new SharepointFetch(pHyperlinkAddress, selectedTopic, m_BTFolderUri, m_BTFileUri);
				fetch.Fetch();

				//cache for refresh purposes
				m_secondaryCache = fetch.CustomCredentialCache;

				// add custom nework credentials
				m_CustomCredentialsCacheUriList.Add(Commons.GetFolderlinkfromHyperlink(pHyperlinkAddress));

				if (selectedTopic.IsValid)
				{
					if (m_app.ActiveDocument.ActiveViewMode == MmViewMode.mmViewModeMapView)
					{
						selectedTopic.Focus();
					}
					// The data container is hidden only for HTTP-fetched topics; the file-system
					// path does not change it.
					selectedTopic.DataContainer.Visible = false;
					selectedTopic.SetLevelOfDetail(1);
				}

				Utility.Release(selectedTopic);
				selectedTopic = null;
			}

			catch (WebException e)
			{
				throw e;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Same steps as the HTTP version, but without the credential bookkeeping; errors are
		/// handled here by Utility.HandleError instead of being rethrown, and in that case the
		/// caller's reference is not set to null.
		/// </summary>
		private void InsertFileSystemFileFolder(string hyperlink, ref Topic selectedTopic)
		{
			try
			{
				selectedTopic.BusinessTopic.BusinessTypeUri = m_BTFolderUri;
				Utility.SetHyperlink(selectedTopic, hyperlink);

				FileSystemFetch Fetch = new FileSystemFetch(hyperlink, selectedTopic, m_BTFolderUri, m_BTFileUri);
				Fetch.Fetch();

				if (m_app.ActiveDocument.ActiveViewMode == MmViewMode.mmViewModeMapView)
				{
					selectedTopic.Focus();
				}
				selectedTopic.SetLevelOfDetail(1);

				Elnerex.WebDAVFileExplorer.Utility.Release(selectedTopic);
				selectedTopic = null;
			}

			catch (System.Exception ex)
			{
				Elnerex.WebDAVFileExplorer.Utility.HandleError(ex);
			}
		}

		/// <summary>
		/// Accepts only a single, non-empty, valid selection that contains a topic.
		/// </summary>
		private bool VerifyTopic(Selection selection)
		{
			//Single Selection
			if (selection.IsMultiple)
				return false;

			//HasTopic
			if (selection.HasTopic == false)
				return false;

			//NonEmpty
			if (selection.IsEmpty == true)
				return false;

			if (selection.IsValid == false)
				return false;

			return true;
		}

		/// <summary>
		/// False for callout, floating and summary topics, and true for every other primary topic.
		/// </summary>
		private bool Isregulartopic(Selection selection)
		{
			if (selection.PrimaryTopic.IsCalloutTopic) return false;

			if (selection.PrimaryTopic.IsFloatingTopic) return false;

			if (selection.PrimaryTopic.IsSummaryTopic) return false;

			return true;
		}

		/// <summary>
		/// Setting the value to an empty string instead of deleting the attribute is enough,
		/// because every check in this class compares FEMapPart with "Y".
		/// </summary>
		private void MakeMapPartMutable()
		{
			// Do a Soft delete instead of a hard delete for performance
			m_basetopic.GetAttributes((Commons.FEBT_URI)).SetAttributeValue("FEMapPart",
				string.Empty);
		}

		#region IDisposable Members

		// Implement the IDisposable pattern
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		//Destroy any custom credentials
		private void DisposeCustomNetworkCredentials()
		{
			// Removes the Digest entry for each recorded folder link; when no HTTP fetch ever set
			// the cache, nothing is done.
			if (this.m_secondaryCache == null)
				return;

			foreach (string uri in m_CustomCredentialsCacheUriList)
				m_secondaryCache.Remove(new Uri(uri), "Digest");
		}

		#endregion

	}
}

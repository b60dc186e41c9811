// Stands in for the Windows shell folder browser (SHBrowseForFolder) that the add-in's
// ShellLibrary wraps: a small WinForms dialog with an edit box for a folder path or URL.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Elnerex.WebDAVFileExplorer.ShellLibrary
{
	public class ShellBrowseForFolderDialog
	{
		public enum RootTypeOptions
		{
			BySpecialFolder,
			ByPath
		}

		public class InitializedEventArgs : EventArgs
		{
			public readonly IntPtr hwnd;
			public InitializedEventArgs(IntPtr hwnd) { this.hwnd = hwnd; }
		}

		public class SelChangedEventArgs : EventArgs
		{
			public readonly IntPtr hwnd;
			public readonly IntPtr pidl;
			public SelChangedEventArgs(IntPtr hwnd, IntPtr pidl) { this.hwnd = hwnd; this.pidl = pidl; }
		}

		public class ValidateFailedEventArgs : EventArgs
		{
			public readonly IntPtr hwnd;
			public readonly string invalidSel;
			public ValidateFailedEventArgs(IntPtr hwnd, string invalidSel) { this.hwnd = hwnd; this.invalidSel = invalidSel; }
		}

		public delegate void InitializedHandler(ShellBrowseForFolderDialog sender, InitializedEventArgs args);
		public delegate void SelChangedHandler(ShellBrowseForFolderDialog sender, SelChangedEventArgs args);
		public delegate int ValidateFailedHandler(ShellBrowseForFolderDialog sender, ValidateFailedEventArgs args);

		public event InitializedHandler OnInitialized;
		public event SelChangedHandler OnSelChanged;
		public event ValidateFailedHandler OnValidateFailed;

		public IntPtr hwndOwner;
		public string Title = string.Empty;
		public RootTypeOptions RootType = RootTypeOptions.BySpecialFolder;
		public string FullName = string.Empty;

		private Form m_form;
		private TextBox m_edit;
		private Button m_ok;

		/// <summary>
		/// The hwnd is ignored; the stub's own OK button changes.
		/// </summary>
		public void SetOkText(IntPtr hwnd, string text)
		{
			m_ok.Text = text;
		}

		public void EnableOk(IntPtr hwnd, bool enabled)
		{
			m_ok.Enabled = enabled;
		}

		/// <summary>
		/// hwndOwner and RootType are ignored, so the form has no owner and shows no folder tree,
		/// unlike the shell dialog; the edit box text is the selection.
		/// </summary>
		public DialogResult ShowDialog()
		{
			FullName = string.Empty;
			using (m_form = new Form())
			{
				m_form.Text = "Browse for Folder";
				m_form.Width = 420; m_form.Height = 160;
				Label label = new Label(); label.Text = Title; label.SetBounds(8, 8, 390, 20);
				m_edit = new TextBox(); m_edit.Name = "folder"; m_edit.SetBounds(8, 32, 390, 20);
				m_ok = new Button(); m_ok.Name = "ok"; m_ok.Text = "OK"; m_ok.SetBounds(240, 64, 75, 25);
				Button cancel = new Button(); cancel.Name = "cancel"; cancel.Text = "Cancel"; cancel.SetBounds(322, 64, 75, 25);
				cancel.DialogResult = DialogResult.Cancel;
				m_form.Controls.AddRange(new Control[] { label, m_edit, m_ok, cancel });
				m_form.AcceptButton = m_ok; m_form.CancelButton = cancel;
				m_form.Shown += delegate { if (OnInitialized != null) OnInitialized(this, new InitializedEventArgs(m_form.Handle)); SelChanged(); };
				m_edit.TextChanged += delegate { SelChanged(); };
				m_ok.Click += delegate { Accept(); };
				DialogResult result = m_form.ShowDialog();
				if (result != DialogResult.OK)
					FullName = string.Empty;
				return result;
			}
		}

		private static bool IsValid(string entry)
		{
			return Directory.Exists(entry) || Uri.IsWellFormedUriString(entry, UriKind.Absolute);
		}

		private void SelChanged()
		{
			m_ok.Enabled = true;
			if (OnSelChanged == null)
				return;
			// The pidl is the edit box text as a Unicode string, freed after the handler returns,
			// and not a shell item id list.
			IntPtr pidl = Marshal.StringToHGlobalUni(m_edit.Text);
			try
			{
				OnSelChanged(this, new SelChangedEventArgs(m_form.Handle, pidl));
			}
			finally
			{
				Marshal.FreeHGlobal(pidl);
			}
		}

		private void Accept()
		{
			string entry = m_edit.Text.Trim();
			if (!IsValid(entry))
			{
				// A handler returning non-zero keeps the dialog open; otherwise it closes as cancelled.
				if (OnValidateFailed != null && OnValidateFailed(this, new ValidateFailedEventArgs(m_form.Handle, entry)) != 0)
					return;
				m_form.DialogResult = DialogResult.Cancel;
				return;
			}
			FullName = entry;
			m_form.DialogResult = DialogResult.OK;
		}
	}
}

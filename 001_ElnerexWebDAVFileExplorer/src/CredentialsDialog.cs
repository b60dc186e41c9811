/*
 * Shows a small modal form with the folder address, a user name box and a masked password box, and
 * turns an OK into a NetworkCredential. SharepointFetch.Propfind calls it after a 401 and caches
 * what comes back.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace Elnerex.WebDAVFileExplorer
{
	/// <summary>
	/// Asks for a user name and password for a WebDAV folder that refused the default credentials.
	/// </summary>
	internal static class CredentialsDialog
	{
		/// <summary>Returns the credentials typed, or null when cancelled.</summary>
		public static NetworkCredential Ask(string url)
		{
			// The using block disposes the form and, with it, every control added below, on both
			// the OK and the cancel path.
			using (Form form = new Form())
			{
				form.Text = Commons.GetResourceString("credentialsCaption");
				form.Width = 360; form.Height = 170;
				// The prompt shows the address being fetched, so the user can tell which folder
				// the credentials are for.
				Label prompt = new Label(); prompt.Text = url; prompt.SetBounds(8, 8, 330, 20);
				Label userLabel = new Label(); userLabel.Text = Commons.GetResourceString("userNameLabel"); userLabel.SetBounds(8, 34, 90, 20);
				TextBox user = new TextBox(); user.Name = "user"; user.SetBounds(100, 32, 238, 20);
				Label passwordLabel = new Label(); passwordLabel.Text = Commons.GetResourceString("passwordLabel"); passwordLabel.SetBounds(8, 60, 90, 20);
				TextBox password = new TextBox(); password.Name = "password"; password.UseSystemPasswordChar = true; password.SetBounds(100, 58, 238, 20);
				Button ok = new Button(); ok.Name = "ok"; ok.Text = "OK"; ok.DialogResult = DialogResult.OK; ok.SetBounds(182, 92, 75, 25);
				Button cancel = new Button(); cancel.Name = "cancel"; cancel.Text = "Cancel"; cancel.DialogResult = DialogResult.Cancel; cancel.SetBounds(263, 92, 75, 25);
				form.Controls.AddRange(new System.Windows.Forms.Control[] { prompt, userLabel, user, passwordLabel, password, ok, cancel });
				// Enter presses OK and Esc presses Cancel through these two properties.
				form.AcceptButton = ok; form.CancelButton = cancel;
				// Any close other than OK returns null, including Esc and the close box. The
				// caller then rethrows the original 401.
				if (form.ShowDialog() != DialogResult.OK)
					return null;
				return new NetworkCredential(user.Text, password.Text);
			}
		}
	}
}

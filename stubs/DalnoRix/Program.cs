// The start of the host stand-in: plays the host's part for an add-in, and no more. It makes an
// application with one map, loads the add-in through its entry class (IDTExtensibility2), then
// reads one user action per line from standard input and prints the map after each.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using Extensibility;

namespace Elnerex.DalnoRix.StandIn
{
	public static class Program
	{
		private const string Usage =
			"actions: select ID | link ADDRESS | click CAPTION | refresh | quit\n" +
			"while a dialog is open: type TEXT[ | TEXT2...] (fills its text boxes and presses OK) | press BUTTON";

		private static readonly Queue<string> s_lines = new Queue<string>();
		private static bool s_busy;

		[STAThread]
		public static int Main(string[] args)
		{
			string addIn = args.Length > 0 ? args[0] : "Elnerex.WebDAVFileExplorer.Connect, Elnerex.WebDAVFileExplorer";
			HostApplication app = new HostApplication();
			HostDocument map = app.NewDocument("Central Topic");
			IDTExtensibility2 connect = (IDTExtensibility2)Activator.CreateInstance(Type.GetType(addIn, true));
			Array custom = new object[0];
			connect.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
			Console.WriteLine(Usage);
			Console.Write(map.Print());

			Thread reader = new Thread(delegate()
			{
				string line;
				while ((line = Console.ReadLine()) != null)
					lock (s_lines) s_lines.Enqueue(line);
				lock (s_lines) s_lines.Enqueue("quit");
			});
			reader.IsBackground = true;
			reader.Start();

			// Two timers: one runs the actions; the other also ticks inside a modal dialog's loop,
			// where it answers the dialog.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer(), dialogTimer = new System.Windows.Forms.Timer();
			timer.Interval = dialogTimer.Interval = 50;
			dialogTimer.Tick += delegate
			{
				string line = null;
				lock (s_lines)
					if (s_busy && s_lines.Count > 0 && AnswerDialog(s_lines.Peek(), true))
						line = s_lines.Dequeue();
				if (line != null)
					AnswerDialog(line, false);
			};
			timer.Tick += delegate
			{
				string line;
				lock (s_lines)
				{
					if (s_busy || s_lines.Count == 0)
						return;
					line = s_lines.Dequeue();
				}
				s_busy = true;
				try
				{
					if (!Run(app, map, line.Trim()))
					{
						connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
						timer.Stop();
						dialogTimer.Stop();
						System.Windows.Forms.Application.ExitThread();
						return;
					}
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + e.Message);
				}
				finally
				{
					s_busy = false;
				}
				Console.Write(map.Print());
			};
			dialogTimer.Start();
			timer.Start();
			System.Windows.Forms.Application.Run();
			return 0;
		}

		private static bool Run(HostApplication app, HostDocument map, string line)
		{
			int space = line.IndexOf(' ');
			string action = space < 0 ? line : line.Substring(0, space);
			string argument = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
			switch (action)
			{
				case "select":
					HostTopic topic = map.FindTopic(int.Parse(argument));
					if (topic == null)
						throw new ArgumentException("no topic " + argument);
					map.m_selection.Set(topic);
					break;
				case "link":
					((HostTopic)map.Selection.PrimaryTopic).CreateHyperlink(argument);
					break;
				case "click":
					HostCommand command = app.FindCommand(argument);
					if (command == null)
						throw new ArgumentException("no command " + argument);
					if (!command.Run())
						Console.WriteLine("(disabled)");
					break;
				case "refresh":
					app.RefreshBusinessTopic((HostTopic)map.Selection.PrimaryTopic);
					break;
				case "quit":
					return false;
				default:
					Console.WriteLine(Usage);
					break;
			}
			return true;
		}

		/// <summary>
		/// Answers the open modal dialog with "type TEXT[ | TEXT2]" or "press BUTTON"; with test
		/// set, only tells whether the line is such an answer and a dialog is open.
		/// </summary>
		public static bool AnswerDialog(string line, bool test)
		{
			Form form = null;
			foreach (Form open in System.Windows.Forms.Application.OpenForms)
				if (open.Modal)
					form = open;
			bool type = line.StartsWith("type "), press = line.StartsWith("press ");
			if (form == null || !(type || press))
				return false;
			if (test)
				return true;
			Console.WriteLine("dialog: " + form.Text);
			if (type)
			{
				string[] texts = line.Substring(5).Split(new string[] { " | " }, StringSplitOptions.None);
				int i = 0;
				foreach (System.Windows.Forms.Control control in form.Controls)
					if (control is TextBox && i < texts.Length)
						control.Text = texts[i++];
			}
			string button = type ? "OK" : line.Substring(6).Trim();
			foreach (System.Windows.Forms.Control control in form.Controls)
				if (control is Button && control.Text.Replace("&", "") == button)
					((Button)control).PerformClick();
			return true;
		}
	}
}

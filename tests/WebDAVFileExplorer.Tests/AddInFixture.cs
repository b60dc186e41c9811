/*
 * Base for the add-in's tests: each test connects a new Connect to a fresh HostApplication holding
 * a one-topic map, with its central topic selected, and teardown disconnects it. WithDialogs
 * answers the modal dialogs an action opens from a WinForms timer, whose ticks run only while the
 * test thread pumps messages, as a modal dialog's loop does. Click runs a command by its caption
 * and Refresh refreshes a business topic, both under WithDialogs; Children and NewFolder build and
 * read test data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Elnerex.DalnoRix.StandIn;
using Extensibility;
using NUnit.Framework;

namespace Elnerex.WebDAVFileExplorer.Tests
{
	/// <summary>The add-in joined to the host stand-in through its entry class, on a map with one topic.</summary>
	public abstract class AddInFixture
	{
		protected HostApplication m_app;
		protected HostDocument m_map;
		protected IDTExtensibility2 m_connect;

		[SetUp]
		public void Connect()
		{
			m_app = new HostApplication();
			m_map = m_app.NewDocument("Central Topic");
			m_connect = new Connect();
			// OnConnection and OnDisconnection take custom by ref, so an empty array is passed in
			// a variable.
			Array custom = new object[0];
			m_connect.OnConnection(m_app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
			m_map.Selection.Set(m_map.CentralTopic);
		}

		[TearDown]
		public void Disconnect()
		{
			Array custom = new object[0];
			m_connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
		}

		/// <summary>
		/// Runs the action, answering each modal dialog it opens with the next answer ("type ..." or
		/// "press ..."); a dialog beyond the answers is cancelled and fails the test.
		/// </summary>
		protected void WithDialogs(Action action, params string[] answers)
		{
			Queue<string> pending = new Queue<string>(answers);
			bool unexpected = false;
			// A Windows Forms timer ticks on this thread's message loop, so it fires only while
			// the action is inside a modal dialog or is otherwise pumping messages.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				if (!Application.OpenForms.Cast<Form>().Any(f => f.Modal))
					return;
				if (pending.Count == 0)
				{
					unexpected = true;
					Program.AnswerDialog("press Cancel", false);
					Program.AnswerDialog("press OK", false);
				}
				else if (Program.AnswerDialog(pending.Peek(), false))
					pending.Dequeue();
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			// Checked after the timer is stopped; an exception from the action skips these checks.
			Assert.That(unexpected, Is.False, "a dialog opened that the test did not expect");
			Assert.That(pending, Is.Empty, "expected dialogs did not open");
		}

		protected void Click(string caption, params string[] answers)
		{
			WithDialogs(() => Assert.That(m_app.FindCommand(caption).Run(), Is.True, caption + " disabled"), answers);
		}

		protected void Refresh(HostTopic topic, params string[] answers)
		{
			WithDialogs(() => m_app.RefreshBusinessTopic(topic), answers);
		}

		/// <summary>"text" of each subtopic, with "/" after folders.</summary>
		protected static string[] Children(HostTopic topic)
		{
			// A trailing "/" marks a topic whose business type URI ends in "/Folder".
			return topic.m_subTopics.Select(t => t.Text + (t.BusinessTopic.BusinessTypeUri.EndsWith("/Folder") ? "/" : "")).ToArray();
		}

		protected static string NewFolder(params string[] entries)
		{
			string dir = Path.Combine(Path.GetTempPath(), "fe-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// Entries ending in "/" become folders and all others files that contain their own
			// name: "a/", "b.txt" give folder a and file b.txt holding "b.txt".
			foreach (string entry in entries)
				if (entry.EndsWith("/"))
					Directory.CreateDirectory(Path.Combine(dir, entry));
				else
					File.WriteAllText(Path.Combine(dir, entry), entry);
			return dir;
		}
	}
}

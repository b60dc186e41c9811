/*
 * Exercises the add-in's local-folder commands through the fixture's map: inserting a topic for a
 * folder by fetch type, cancelling, refreshing folder and file topics, detaching, map parts that
 * arrive through document events, and disconnecting. Each test builds a folder with NewFolder,
 * acts through Click, Refresh or FireDocumentEvent with answer strings, then checks the subtopics
 * that result under the central topic.
 */
using System.IO;
using System.Linq;

using Elnerex.DalnoRix.Interop;
using Elnerex.DalnoRix.StandIn;
using NUnit.Framework;

namespace Elnerex.WebDAVFileExplorer.Tests
{
	public class LocalFolderTests : AddInFixture
	{
		/// <summary>
		/// Runs the named command with the folder path as its answer and returns the one new
		/// subtopic; Single throws if the command added none or more than one.
		/// </summary>
		private HostTopic Insert(string caption, string folder)
		{
			Click(caption, "type " + folder);
			return m_map.CentralTopic.m_subTopics.Single();
		}

		/// <summary>
		/// Entries are created out of order, but each expected list puts folders first with a
		/// trailing slash, then files by name, keeping only the kinds the fetch type selects.
		/// </summary>
		[TestCase("File and Folder", new[] { "a/", "b.txt", "c.txt" })]
		[TestCase("File", new[] { "b.txt", "c.txt" })]
		[TestCase("Folder", new[] { "a/" })]
		public void CommandMirrorsFolderByFetchType(string caption, string[] expected)
		{
			string dir = NewFolder("c.txt", "a/", "b.txt");
			HostTopic topic = Insert(caption, dir);
			Assert.That(topic.Text, Is.EqualTo(caption));
			Assert.That(topic.Hyperlink.Address, Is.EqualTo(dir));
			Assert.That(Children(topic), Is.EqualTo(expected));
			// Child links must be absolute and rooted rather than relative to the mirrored folder.
			Assert.That(topic.m_subTopics.All(t => t.Hyperlink.Absolute && Path.IsPathRooted(t.Hyperlink.Address)));
		}

		[Test]
		public void CancelledDialogRemovesTopic()
		{
			Click("File and Folder", "press Cancel");
			Assert.That(m_map.CentralTopic.m_subTopics, Is.Empty);
		}

		[Test]
		public void RefreshAddsNewAndRemovesVanishedEntries()
		{
			string dir = NewFolder("a/", "b.txt");
			HostTopic topic = Insert("File and Folder", dir);
			// The folder entry survives the refresh, so keeping it lets the test check that
			// refresh reuses the existing topic instead of rebuilding it.
			HostTopic kept = topic.m_subTopics[0];
			File.Delete(Path.Combine(dir, "b.txt"));
			File.WriteAllText(Path.Combine(dir, "c.txt"), "c");
			Refresh(topic);
			Assert.That(Children(topic), Is.EqualTo(new[] { "a/", "c.txt" }));
			Assert.That(topic.m_subTopics[0], Is.SameAs(kept));
		}

		[Test]
		public void FileTopicRefreshChecksItsFile()
		{
			string dir = NewFolder("b.txt");
			HostTopic file = Insert("File", dir).m_subTopics.Single();
			Refresh(file);
			Assert.That(file.IsValid, Is.True);
			File.Delete(Path.Combine(dir, "b.txt"));
			// A file topic whose file is gone needs an OK answer when refreshed, and the topic
			// stays in the map.
			Refresh(file, "press OK");
			Assert.That(file.IsValid, Is.True, "a link to nothing is reported, not removed");
		}

		[Test]
		public void DetachedTopicIsNotRefreshed()
		{
			string dir = NewFolder("b.txt");
			HostTopic topic = Insert("Folder", dir);
			m_map.Selection.Set(topic);
			Click("Detach from File Explorer");
			File.WriteAllText(Path.Combine(dir, "c.txt"), "c");
			Refresh(topic);
			Assert.That(topic.m_subTopics, Is.Empty);
		}

		[Test]
		public void AddedMapPartAsksForFolderAndRefreshAllUpdatesIt()
		{
			string dir = NewFolder("b.txt");
			Topic part = m_map.CentralTopic.AddSubTopic("Part");
			part.BusinessTopic.BusinessTypeUri = "http://elnerex.com/2007/WebDAV/FileExplorer/Folder";
			part.GetAttributes(Commons.FEBT_URI).SetAttributeValue("FEFetchType", "File");
			part.GetAttributes(Commons.FEBT_URI).SetAttributeValue("FEMapPart", "Y");
			// The assertion message treats the first event, raised with true, as a move, so no
			// hyperlink is set; the second, raised with false, asks for a folder and fills the
			// part.
			m_app.FireDocumentEvent(MmDocumentEventFlags.mmEventFlagObjectAdded, part, true);
			Assert.That(part.HasHyperlink, Is.False, "a moved topic is not filled");
			WithDialogs(() => m_app.FireDocumentEvent(MmDocumentEventFlags.mmEventFlagObjectAdded, part, false), "type " + dir);
			Assert.That(Children((HostTopic)part), Is.EqualTo(new[] { "b.txt" }));

			File.WriteAllText(Path.Combine(dir, "c.txt"), "c");
			// The global refresh reaches the part with no selection set and picks up c.txt.
			Click("Refresh File Explorer Topics");
			Assert.That(Children((HostTopic)part), Is.EqualTo(new[] { "b.txt", "c.txt" }));
		}

		[Test]
		public void DisconnectRemovesCommandsAndHandlers()
		{
			Disconnect();
			Assert.That(m_app.FindCommand("File"), Is.Null);
			Topic topic = m_map.CentralTopic.AddSubTopic("x");
			topic.GetAttributes(Commons.FEBT_URI).SetAttributeValue("FEMapPart", "Y");
			// With no answers given, setting the business type on a map-part topic is expected to
			// complete without the folder prompt the connected add-in would show.
			WithDialogs(() => topic.BusinessTopic.BusinessTypeUri = "http://elnerex.com/2007/WebDAV/FileExplorer/Folder");
		}
	}
}

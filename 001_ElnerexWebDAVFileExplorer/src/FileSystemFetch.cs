using System;
using System.Collections.Generic;
using System.IO;

using Elnerex.DalnoRix.Interop;

namespace Elnerex.WebDAVFileExplorer
{
	/// <summary>
	/// Mirrors a local folder as subtopics of a topic, by the topic's fetch type (File: files,
	/// Folder: subfolders, FileFolder: both), and refreshes that mirror.
	/// </summary>
	internal class FileSystemFetch
	{
		/// <summary>One folder entry: its name, absolute address and kind.</summary>
		internal struct Entry
		{
			public string Name;
			public string Address;
			public bool IsFolder;
		}

		private string m_path;
		private Topic m_topic;
		private string m_folderUri;
		private string m_fileUri;

		public FileSystemFetch(string path, Topic topic, string folderUri, string fileUri)
		{
			m_path = path;
			m_topic = topic;
			m_folderUri = folderUri;
			m_fileUri = fileUri;
		}

		public void Fetch()
		{
			AddEntries(m_topic, List(m_path, Commons.GetFetchType(m_topic)), m_folderUri, m_fileUri);
		}

		/// <summary>
		/// A file topic is removed when its file has gone. A folder topic gets subtopics for new
		/// entries and loses those of vanished entries; the others stay as they are.
		/// </summary>
		public void SmartRefresh(string path, Topic topic)
		{
			if (topic.BusinessTopic.BusinessTypeUri == m_fileUri || File.Exists(path))
			{
				if (!File.Exists(path))
					topic.Delete();
				return;
			}
			SyncEntries(topic, List(path, Commons.GetFetchType(topic)), m_folderUri, m_fileUri);
		}

		private static List<Entry> List(string path, string fetchType)
		{
			List<Entry> entries = new List<Entry>();
			if (fetchType != "File")
				foreach (string dir in Directory.GetDirectories(path))
					entries.Add(new Entry { Name = Path.GetFileName(dir), Address = Path.GetFullPath(dir), IsFolder = true });
			if (fetchType != "Folder")
				foreach (string file in Directory.GetFiles(path))
					entries.Add(new Entry { Name = Path.GetFileName(file), Address = Path.GetFullPath(file), IsFolder = false });
			return entries;
		}

		/// <summary>Adds a subtopic for each entry, folders first, each group by name.</summary>
		internal static void AddEntries(Topic parent, List<Entry> entries, string folderUri, string fileUri)
		{
			entries.Sort(delegate(Entry a, Entry b)
			{
				return a.IsFolder != b.IsFolder ? (a.IsFolder ? -1 : 1) : string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase);
			});
			string fetchType = Commons.GetFetchType(parent);
			foreach (Entry entry in entries)
			{
				Topic topic = parent.AddSubTopic(entry.Name);
				Utility.SetHyperlink(topic, entry.Address);
				topic.Hyperlink.Absolute = true;
				Commons.SetFetchType(ref topic, entry.IsFolder ? (string.IsNullOrEmpty(fetchType) ? "FileFolder" : fetchType) : "File");
				topic.BusinessTopic.BusinessTypeUri = entry.IsFolder ? folderUri : fileUri;
				Utility.Release(topic);
			}
		}

		/// <summary>Brings the File Explorer subtopics of parent in line with entries, by address.</summary>
		internal static void SyncEntries(Topic parent, List<Entry> entries, string folderUri, string fileUri)
		{
			HashSet<string> present = new HashSet<string>();
			List<Topic> vanished = new List<Topic>();
			foreach (Topic sub in parent.get_SubTopics(false))
			{
				if (!sub.HasHyperlink || !Commons.VerifyFileExplorerAttributes(sub))
					continue;
				if (entries.Exists(delegate(Entry e) { return e.Address == sub.Hyperlink.Address; }))
					present.Add(sub.Hyperlink.Address);
				else
					vanished.Add(sub);
			}
			foreach (Topic sub in vanished)
				sub.Delete();
			AddEntries(parent, entries.FindAll(delegate(Entry e) { return !present.Contains(e.Address); }), folderUri, fileUri);
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

using Elnerex.DalnoRix.Interop;

namespace Elnerex.WebDAVFileExplorer
{
	/// <summary>
	/// Mirrors a WebDAV folder (PROPFIND, Depth 1) as subtopics of a topic, the way FileSystemFetch
	/// mirrors a local folder. A failed request raises WebException.
	/// </summary>
	internal class SharepointFetch
	{
		// Custom credentials typed by the user stay for the session, under "Digest" for the folder link.
		private static CredentialCache s_customCredentialCache = new CredentialCache();

		private string m_url;
		private Topic m_topic;
		private string m_folderUri;
		private string m_fileUri;

		public SharepointFetch(string url, Topic topic, string folderUri, string fileUri)
		{
			m_url = url;
			m_topic = topic;
			m_folderUri = folderUri;
			m_fileUri = fileUri;
		}

		public CredentialCache CustomCredentialCache
		{
			get { return s_customCredentialCache; }
		}

		public void Fetch()
		{
			FileSystemFetch.AddEntries(m_topic, List(m_url, Commons.GetFetchType(m_topic), s_customCredentialCache), m_folderUri, m_fileUri);
		}

		public void FolderSmartRefresh(string url, Topic topic, int depth, CredentialCache cache)
		{
			FileSystemFetch.SyncEntries(topic, List(url, Commons.GetFetchType(topic), cache), m_folderUri, m_fileUri);
		}

		/// <summary>Checks the one file of a file topic; the topic is removed when the file has gone.</summary>
		public void FileSmartRefresh(Topic topic, CredentialCache cache)
		{
			try
			{
				Propfind(topic.Hyperlink.Address, "0", cache).Close();
			}
			catch (WebException e)
			{
				HttpWebResponse response = e.Response as HttpWebResponse;
				if (response == null || response.StatusCode != HttpStatusCode.NotFound)
					throw;
				topic.Delete();
			}
		}

		private static List<FileSystemFetch.Entry> List(string url, string fetchType, CredentialCache cache)
		{
			XmlDocument doc = new XmlDocument();
			using (HttpWebResponse response = Propfind(url, "1", cache))
				doc.Load(response.GetResponseStream());

			Uri folder = new Uri(url);
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("D", "DAV:");
			List<FileSystemFetch.Entry> entries = new List<FileSystemFetch.Entry>();
			foreach (XmlNode node in doc.SelectNodes("/D:multistatus/D:response", ns))
			{
				Uri address = new Uri(folder, node.SelectSingleNode("D:href", ns).InnerText);
				if (address.AbsolutePath.TrimEnd('/') == folder.AbsolutePath.TrimEnd('/'))
					continue;
				bool isFolder = node.SelectSingleNode("D:propstat/D:prop/D:resourcetype/D:collection", ns) != null;
				if ((isFolder && fetchType == "File") || (!isFolder && fetchType == "Folder"))
					continue;
				string name = Uri.UnescapeDataString(address.AbsolutePath.TrimEnd('/'));
				entries.Add(new FileSystemFetch.Entry { Name = name.Substring(name.LastIndexOf('/') + 1), Address = address.AbsoluteUri, IsFolder = isFolder });
			}
			return entries;
		}

		/// <summary>
		/// Sends the PROPFIND with the cached custom credentials for the link, else the default ones.
		/// On 401 the user is asked once for a user name and password, which go into the cache.
		/// </summary>
		private static HttpWebResponse Propfind(string url, string depth, CredentialCache cache)
		{
			Uri folderLink = new Uri(Commons.GetFolderlinkfromHyperlink(url));
			bool custom = cache != null && cache.GetCredential(new Uri(url), "Digest") != null;
			try
			{
				return Send(url, depth, custom ? (ICredentials)cache : CredentialCache.DefaultCredentials);
			}
			catch (WebException e)
			{
				HttpWebResponse response = e.Response as HttpWebResponse;
				if (response == null || response.StatusCode != HttpStatusCode.Unauthorized)
					throw;
				NetworkCredential credential = CredentialsDialog.Ask(url);
				if (credential == null)
					throw;
				if (s_customCredentialCache.GetCredential(folderLink, "Digest") != null)
					s_customCredentialCache.Remove(folderLink, "Digest");
				s_customCredentialCache.Add(folderLink, "Digest", credential);
				return Send(url, depth, s_customCredentialCache);
			}
		}

		private static HttpWebResponse Send(string url, string depth, ICredentials credentials)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = "PROPFIND";
			request.Headers.Add("Depth", depth);
			request.Credentials = credentials;
			byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><D:propfind xmlns:D=\"DAV:\"><D:prop><D:resourcetype/></D:prop></D:propfind>");
			request.ContentType = "text/xml";
			request.ContentLength = body.Length;
			using (Stream stream = request.GetRequestStream())
				stream.Write(body, 0, body.Length);
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			if ((int)response.StatusCode != 207)
			{
				response.Close();
				throw new WebException(string.Format("{0} {1}", (int)response.StatusCode, response.StatusDescription), WebExceptionStatus.ProtocolError);
			}
			return response;
		}
	}
}

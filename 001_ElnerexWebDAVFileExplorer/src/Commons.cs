using System;
using System.Globalization;
using System.Resources;

using Elnerex.DalnoRix.Interop;

namespace Elnerex.WebDAVFileExplorer
{
	/// <summary>
	/// Resources and the File Explorer attributes shared by the add-in.
	/// </summary>
	internal static class Commons
	{
		/// <summary>Namespace of the File Explorer custom attributes on a topic.</summary>
		public const string FEBT_URI = "http://elnerex.com/2007/WebDAV/FileExplorer";
		private const string FetchTypeAttribute = "FEFetchType";

		public static ResourceManager ResourceObject;

		public static string GetResourceString(string name)
		{
			return ResourceObject.GetString(name, CultureInfo.CurrentUICulture);
		}

		/// <summary>Stores what the topic mirrors: "File", "Folder" or "FileFolder".</summary>
		public static void SetFetchType(ref Topic topic, string fetchType)
		{
			topic.GetAttributes(FEBT_URI).SetAttributeValue(FetchTypeAttribute, fetchType);
		}

		public static string GetFetchType(Topic topic)
		{
			return topic.GetAttributes(FEBT_URI).GetAttributeValue(FetchTypeAttribute);
		}

		/// <summary>True for a topic typed as a File Explorer folder or file.</summary>
		public static bool IsFileExplorerBusinessTopic(Topic topic)
		{
			if (topic == null)
				return false;
			string uri = topic.BusinessTopic.BusinessTypeUri;
			return uri != null && uri.StartsWith(FEBT_URI + "/", StringComparison.Ordinal);
		}

		/// <summary>True while the topic carries a valid File Explorer fetch type (false after Detach).</summary>
		public static bool VerifyFileExplorerAttributes(Topic topic)
		{
			string fetchType = GetFetchType(topic);
			return fetchType == "File" || fetchType == "Folder" || fetchType == "FileFolder";
		}

		public static bool IsHTTPLink(string address)
		{
			return address != null && (address.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
				|| address.StartsWith("https://", StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>The folder part of a link (up to its last '/'), under which credentials are cached.</summary>
		public static string GetFolderlinkfromHyperlink(string hyperlink)
		{
			Uri uri = new Uri(hyperlink);
			string path = uri.AbsolutePath;
			return new Uri(uri, path.Substring(0, path.LastIndexOf('/') + 1)).AbsoluteUri;
		}
	}
}

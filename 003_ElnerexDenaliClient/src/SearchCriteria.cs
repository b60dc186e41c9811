namespace Elnerex.Denali.Client
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// What SearchWorkspace searches: the workspace, the XPath of its document links, and the
	/// filter (ToString) run over each document; it also keeps the documents being searched.
	/// </summary>
	public interface ISearchCriteria
	{
		void SetWorkspaceId(Guid workspaceId);
		Guid GetWorkspaceId();
		void SetWorkspaceSpaceId(int workspaceSpaceId);
		int GetWorkspaceSpaceId();
		string GetDocumentLinkXPath();
		Dictionary<int, List<KeyValuePair<Guid, string>>> SearchedDocuments { get; }
		int PendingSearchCount { get; set; }
	}

	/// <summary>
	/// DenaliSearchOptions as the criteria of a workspace search.
	/// </summary>
	public partial class DenaliSearchOptions : ISearchCriteria
	{
		private const string DocumentLinkXPath = "//c:DocumentLink";

		private Guid _workspaceId;
		private int _workspaceSpaceId;
		private Dictionary<int, List<KeyValuePair<Guid, string>>> _searchedDocuments = new Dictionary<int, List<KeyValuePair<Guid, string>>>();

		public void SetWorkspaceId(Guid workspaceId)
		{
			_workspaceId = workspaceId;
		}

		public Guid GetWorkspaceId()
		{
			return _workspaceId;
		}

		public void SetWorkspaceSpaceId(int workspaceSpaceId)
		{
			_workspaceSpaceId = workspaceSpaceId;
		}

		public int GetWorkspaceSpaceId()
		{
			return _workspaceSpaceId;
		}

		public string GetDocumentLinkXPath()
		{
			return DocumentLinkXPath;
		}

		public Dictionary<int, List<KeyValuePair<Guid, string>>> SearchedDocuments
		{
			get { return _searchedDocuments; }
		}

		public int PendingSearchCount { get; set; }
	}
}

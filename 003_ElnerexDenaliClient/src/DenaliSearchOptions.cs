using System.Collections.Generic;

namespace Elnerex.Denali.Client
{
	/// <summary>
	/// Provides options for a search on a Mind Map that uses the XPath m:Contains extension.
	/// </summary>
	public partial class DenaliSearchOptions
	{
		#region Data members

        private string _searchText;
        private bool _topicText;
		private bool _notes;
		private bool _hyperlinks;
		private bool _resources;
		private bool _textMarkers;
		private bool _comments;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the DenaliSearchOptions class.
		/// </summary>
		public DenaliSearchOptions()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Builds an XPath string from the specified options.
		/// </summary>
		/// <remarks>
		/// This doesn't verify that allowed options have been selected in a given mode, that is up to
		/// the specific control.
		/// </remarks>
		public override string ToString()
		{
			const string SelectAllXPath = "*";
			string retString = SelectAllXPath;
            // With no search text the filter is a bare "*", which matches every element even when
            // search fields are selected.
            if (string.IsNullOrEmpty(_searchText))
			{
				return (retString);
			}
			retString += "[";

			// The count of selected fields controls the joins: each field but the last is followed
			// by " or ". With two fields selected, the count goes 2 to 1, adding " or ", then 1 to
			// 0, adding nothing.
			int AddOriginal = _Terms;
			// Quotes become spaces so the text cannot end the quoted XPath literal, and markup
			// characters are escaped in a copy, so the stored search text stays as it was set.
			string searchText = _searchText;
			foreach (KeyValuePair<string, string> replacementPair in StringsToReplace)
                searchText = searchText.Replace(replacementPair.Key, replacementPair.Value);

            // Fields are written in a fixed order, and notes must stay last because that branch
            // adds no " or ".
            if (_topicText)
			{
                string thisString = string.Format(__ComparisonFormatString, __ContainsFunctionName, __TopicTextExportName, searchText);
				retString += thisString;
				retString += (--AddOriginal != 0 ? __OrString : string.Empty);
			}

			if (_resources)
			{
                string thisString = string.Format(__ComparisonFormatString, __ContainsFunctionName, __ResourcesExportName, searchText);
				retString += thisString;
				retString += (--AddOriginal != 0 ? __OrString : string.Empty);
			}
			if (_hyperlinks)
			{
                string thisString = string.Format(__ComparisonFormatString, __ContainsFunctionName, __HyperlinksExportName, searchText);
				retString += thisString;
				retString += (--AddOriginal != 0 ? __OrString : string.Empty);
			}
			if (_comments)
			{
                string thisString = string.Format(__ComparisonFormatString, __ContainsFunctionName, __CommentsExportName, searchText);
				retString += thisString;
				retString += (--AddOriginal != 0 ? __OrString : string.Empty);
			}
			if (_textMarkers)
			{
                string thisString = string.Format(__ComparisonFormatString, __ContainsFunctionName, __TextMarkersExportName, searchText);
				retString += thisString;
				retString += (--AddOriginal != 0 ? __OrString : string.Empty);
			}
			// Notes are always last, so no separator follows them.
			if (_notes)
			{
                string thisString = string.Format(__ComparisonFormatString, __ContainsFunctionName, __NotesExportName, searchText);
				retString += thisString;
			}

			// With search text but no fields selected, the result is "*[]", an empty predicate.
			retString += "]";
			return (retString);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets and sets text to be searched.
		/// </summary>
        public string SearchText
		{
			get
			{
                return _searchText;
			}
			set
			{
                _searchText = value;
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether to search topic text.
        /// </summary>
        public bool TopicText
        {
            get
            {
                return _topicText;
            }
            set
            {
                _topicText = value;
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether to search notes.
		/// </summary>
		public bool Notes
		{
			get
			{
				return _notes;
			}
			set
			{
				_notes = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to search hyperlinks.
		/// </summary>
		public bool Hyperlinks
		{
			get
			{
				return _hyperlinks;
			}
			set
			{
				_hyperlinks = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to search resources.
		/// </summary>
		public bool Resources
		{
			get
			{
				return _resources;
			}
			set
			{
				_resources = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to search text markers.
		/// </summary>
		public bool TextMarkers
		{
			get
			{
				return _textMarkers;
			}
			set
			{
				_textMarkers = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to search comments.
		/// </summary>
		public bool Comments
		{
			get
			{
				return _comments;
			}
			set
			{
				_comments = value;
			}
		}

		private int _Terms
		{
			get
			{
                // Counts the selected search fields, from 0 to 6.
                return (_topicText ? 1 : 0) + (_notes ? 1 : 0) + (_hyperlinks ? 1 : 0) + (_resources ? 1 : 0) + (_textMarkers ? 1 : 0) + (_comments ? 1 : 0);
			}
		}
		#endregion
		#region constants
		/// <summary>
		/// The ampersand must be replaced before "&lt;" and "&gt;", or the "&amp;" in "&amp;lt;"
		/// and "&amp;gt;" would be escaped a second time.
		/// </summary>
		private static KeyValuePair<string, string>[] StringsToReplace = {
			new KeyValuePair<string, string>("\"", " "),
			new KeyValuePair<string, string>("&", "&amp;"),
			new KeyValuePair<string, string>("<", "&lt;"),
			new KeyValuePair<string, string>(">", "&gt;") };
		/// <summary>
		/// Produces, for example, m:Contains(c:TextPlain, "word"). The "m" and "c" prefixes must be
		/// bound in the XPath context that evaluates the filter.
		/// </summary>
		private static string __ComparisonFormatString = "{0}({1}, \"{2}\")";
		private static string __ContainsFunctionName = "m:Contains";
        private static string __TopicTextExportName = "c:TextPlain";
		private static string __ResourcesExportName = "c:TaskResources";
		private static string __HyperlinksExportName = "c:HyperlinkUrl";
		private static string __CommentsExportName = "c:CommentText";
		private static string __TextMarkersExportName = "c:TextLabelTextLabelName";
		private static string __NotesExportName = "c:NotesXhtml";
		private static string __OrString = " or ";
		#endregion
	}
}

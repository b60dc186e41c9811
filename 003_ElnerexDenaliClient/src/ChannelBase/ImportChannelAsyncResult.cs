using System;
using System.Xml;

namespace Elnerex.Denali.Client.ChannelBase
{
	/// <summary>
	/// Provides an asynchronous result to manage calls to an import channel.
	/// </summary>
	internal sealed class ImportChannelAsyncResult : ChannelAsyncResult
	{
		/// <summary>
		/// A value which is true if the import element has been found yet, or false otherwise.
		/// </summary>
		private bool _isImportFound;

		/// <summary>
		/// Initializes a new instance of the ImportChannelAsyncResult class.
		/// </summary>
		/// <param name="asyncCallback">
		/// An asynchronous callback method to be invoked when the channel operation completes.
		/// </param>
		/// <param name="asyncState">
		/// Any user-defined state information that is needed to identify or process the channel operation.
		/// </param>
		/// <param name="importChannel">The channel used to import the map instance.</param>
		/// <param name="importId">
		/// The ID associated with the import element to write the map instance to.
		/// </param>
		/// <param name="importWriter">
		/// The XML writer to write the import result to.  Can only be written to while <see
		/// cref="ChannelAsyncResult.CheckResult" /> is false.
		/// </param>
		public ImportChannelAsyncResult(AsyncCallback asyncCallback, object asyncState, Channel importChannel, Guid importId, XmlWriter importWriter) : base(ChannelMode.Import, asyncCallback, asyncState, importChannel, importId, importWriter)
		{
		}

		/// <summary>
		/// Gets or sets a value indicating whether the import element has already been found.
		/// </summary>
		public bool IsImportFound
		{
			// The flag starts false, so a fresh result reports that the import element has not
			// been found.
			get
			{
				// This flag is only stored here; the channel that reads the response sets it once
				// the import element with the matching ID is seen.
				return (_isImportFound);
			}
			set
			{
				_isImportFound = value;
			}
		}
	}
}

using System;
using System.Xml;

namespace Elnerex.Denali.Client.ChannelBase
{
    /// <summary>
    /// Provides an asynchronous result to manage calls to an new channel.
    /// </summary>
    internal sealed class NewChannelAsyncResult : ChannelAsyncResult
    {
        /// <summary>
        /// A value indicating whether the new element has been found yet.
        /// </summary>
        private bool _isNewFound;

        /// <summary>
        /// Initializes a new instance of the NewChannelAsyncResult class.
        /// </summary>
        /// <param name="asyncCallback">
        /// An asynchronous callback method to be invoked when the channel operation completes.
        /// </param>
        /// <param name="asyncState">
        /// Any user-defined state information that is needed to identify or process the channel operation.
        /// </param>
        /// <param name="newChannel">The channel used for the new map instance.</param>
        /// <param name="newId">
        /// The ID associated with the new element being written for a new map instance.
        /// </param>
        /// <param name="newWriter">
        /// The XML writer to write the result to.  Can only be written to while <see
        /// cref="ChannelAsyncResult.CheckResult" /> is false.
        /// </param>
        public NewChannelAsyncResult(AsyncCallback asyncCallback, object asyncState, Channel newChannel, Guid newId, XmlWriter newWriter)
            : base(ChannelMode.New, asyncCallback, asyncState, newChannel, newId, newWriter)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether the new element has been found.
        /// </summary>
        public bool IsNewFound
        {
            // The flag starts false, so a fresh result reports that the new element has not been
            // found.
            get
            {
                // This flag is only stored here; the channel that reads the response sets it once
                // the new element with the matching ID is seen.
                return (_isNewFound);
            }
            set
            {
                _isNewFound = value;
            }
        }
    }
}

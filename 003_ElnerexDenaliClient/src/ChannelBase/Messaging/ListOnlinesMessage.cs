using System;

namespace Elnerex.Denali.Client.ChannelBase.Messaging
{
    /// <summary>
    /// Datetime may be null. It is stored as given and never changes after construction.
    /// </summary>
    public class ListOnlinesMessage : Message
    {
        private DateTime? _datetime;

        /// <summary>
        /// Initializes a new instance of the ListOnlinesMessage class.
        /// </summary>
        public ListOnlinesMessage(AsyncCallback asyncCallback, object asyncState, DateTime? datetime)
            : base(asyncCallback, asyncState)
        {
            _datetime = datetime;
        }

        /// <summary>
        /// Gets the datetime passed in to the server to dictate whose onlines are
        /// eligible to be included in the response.
        /// </summary>
        public DateTime? Datetime
        {
            get { return _datetime; }
        }
    }
}

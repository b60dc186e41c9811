using System;

namespace Elnerex.Denali.Client.ChannelBase.Messaging
{
    /// <summary>
    /// Adds a single online to confirm to the list request. The datetime filter goes to the base
    /// class unchanged.
    /// </summary>
    public class ConfirmAndListOnlinesMessage : ListOnlinesMessage 
    {
        private byte[] _onlineId;
        private bool _continueOnline;

        /// <summary>
        /// Initializes a new instance of the ConfirmAndListOnlinesMessage class.
        /// </summary>
        public ConfirmAndListOnlinesMessage(AsyncCallback asyncCallback, object asyncState,
            DateTime? datetime, byte[] onlineId, bool continueOnline)
            : base(asyncCallback, asyncState, datetime)
        {
            // The array reference is stored, not copied, so later changes by the caller show
            // through OnlineId.
            _onlineId = onlineId;
            _continueOnline = continueOnline;
        }

        /// <summary>
        /// Gets the online id to confirm.
        /// </summary>
        public byte[] OnlineId
        {
            get { return _onlineId; }
        }

        /// <summary>
        /// Gets a value indicating if the confirmed online should extended.
        /// </summary>
        public bool ContinueOnline
        {
            get { return _continueOnline; }
        }
    }
}

using System;

namespace Elnerex.Denali.Client.ChannelBase
{
    /// <summary>
    /// Async state object for the OpenDomain between the client and server.
    /// </summary>
    internal sealed class OpenDomainAsyncResult : DomainAsyncResult
    {
        #region Constructors

        /// <summary>
        /// Constructor for the OpenDomain operation.
        /// </summary>
        public OpenDomainAsyncResult(AsyncCallback asyncCallback, object asyncState)
            : base(asyncCallback, asyncState)
        {
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Whether an Open message has been processed during the retrieve.
        /// </summary>
        public bool IsOpenFound
        {
            // Set by whatever handles the retrieve. The backing field starts as false.
            get { return _isOpenFound; }
            set { _isOpenFound = value; }
        }

        #endregion

        #region Private variables

        /// <summary>
        /// Whether an Open message has been processed during the retrieve.
        /// </summary>
        private bool _isOpenFound;

        #endregion
    }
}

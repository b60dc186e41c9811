using System;
using System.Collections.Generic;
using System.Xml;

namespace Elnerex.Denali.Client.ChannelBase
{
    /// <summary>
    /// Async state object for the Echo.Echo to the Elnerex Denali Server.
    /// </summary>
    internal sealed class EchoChannelAsyncResult : ChannelAsyncResult
    {
        #region Constructors

        /// <summary>
        /// Constructor for the Echo operation.
        /// </summary>
        public EchoChannelAsyncResult(AsyncCallback asyncCallback, object asyncState, IList<Channel> echoChannels)
            : base(ChannelMode.Echo, asyncCallback, asyncState, echoChannels, Guid.Empty, (XmlWriter)null)
        {
        }

        #endregion
    }
}

using System;
using System.Xml;

namespace Elnerex.Denali.Client.ChannelBase
{
    /// <summary>
    /// Async state object for the New/Copy against a Elnerex Denali Server.
    /// </summary>
    internal sealed class NewWithLinkChannelAsyncResult : ChannelAsyncResult
    {
        /// <summary>
        /// Constructor for the New/CopyWithLink operation.
        /// </summary>
        public NewWithLinkChannelAsyncResult(AsyncCallback asyncCallback, object asyncState, Channel newChannel, Guid newId, Guid linkId, Guid parentId, int parentSpaceId, XmlWriter newWriter)
            : base(ChannelMode.New, asyncCallback, asyncState, newChannel, newId, linkId, parentId, parentSpaceId, newWriter)
        {
        }
    }
}

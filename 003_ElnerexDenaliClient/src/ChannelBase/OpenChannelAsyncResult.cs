using System;
using System.Xml;

namespace Elnerex.Denali.Client.ChannelBase
{
    /// <summary>
    /// Class encapsulating the state of asynchronous OpenChannel operations.
    /// </summary>
    sealed internal class OpenChannelAsyncResult : ChannelAsyncResult
    {
        /// <summary>
        /// Creates the base <see cref="ChannelAsyncResult"/> used by the methods of the
        /// defined <paramref name="openChannel"/> to represent asynchronous operations.
        /// </summary>
        /// <param name="asyncCallback">
        /// The <see cref="AsyncCallback"/> object used during async operation.
        /// </param>
        /// <param name="asyncState">
        /// An object used to identify the specific async operation.
        /// </param>
        /// <param name="openChannel">
        /// The <see cref="Channel"/> object on which this open operation is occurring.
        /// </param>
        /// <param name="openId"> The <see cref="Guid"/> of the object in the target channel that is <i>paricipating</i> in opening the channel.</param>
        /// <param name="openWriter">The <see cref="XmlWriter"/> to be streamed down to update the model.</param>
        public OpenChannelAsyncResult(AsyncCallback asyncCallback, object asyncState, Channel openChannel, Guid openId, XmlWriter openWriter) : base(ChannelMode.Open,asyncCallback, asyncState, openChannel, openId, openWriter)
        {
        }
    }
}

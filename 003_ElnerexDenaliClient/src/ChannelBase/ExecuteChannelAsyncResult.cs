/*
 * An async result for a channel operation in execute mode, carrying only the given channel.
 */
namespace Elnerex.Denali.Client.ChannelBase {
    using System;
    
    internal sealed class ExecuteChannelAsyncResult : ChannelAsyncResult {
        /// <summary>
        /// Apart from the execute mode and the channel, every base argument is null or Guid.Empty.
        /// </summary>
        public ExecuteChannelAsyncResult(Channel executeChannel) : 
            base(ChannelMode.Execute, null, null, executeChannel, Guid.Empty, null) {
        }
    }
}

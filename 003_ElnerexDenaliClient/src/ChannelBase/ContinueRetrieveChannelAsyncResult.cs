using System;
using System.Web.Services.Protocols;

namespace Elnerex.Denali.Client.ChannelBase
{
	/// <summary>
	/// Represents the result of a begin operation on a Channel.
	/// </summary>
	internal sealed class ContinueRetrieveChannelAsyncResult : ChannelAsyncResult
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="asyncCallback">The callback to be called when the continuation operation has completed.
		/// specified as a continuation on another channel.</param>
		/// <param name="asyncState">A user-defined continuation state.</param>
		/// <param name="openChannel">An already open source channel that formed the basis for this continuation.</param>
		/// <param name="continueGuid">The unique identifier for this continued operation that the retrieve was continuing from.</param>
		public ContinueRetrieveChannelAsyncResult(AsyncCallback asyncCallback,
			object asyncState,
			Channel openChannel,
			Guid continueGuid)
			: base(asyncCallback, asyncState, openChannel, continueGuid)
		{
		}
	}
}

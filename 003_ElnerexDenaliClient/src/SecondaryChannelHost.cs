using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Client.Channels;
using System.Windows.Forms;

namespace Elnerex.Denali.Client
{
    #region class SecondaryChannelHost
    /// <summary>
    /// Secondary channel host object.
    /// </summary>
    internal sealed class SecondaryChannelHost : ClientChannelHost, ISecondaryChannelHost
    {
        /// <summary>
        /// Base constructor of the secondary channel host.
        /// </summary>
        /// <param name="control">The control used as context for persistent transactions.</param>
        /// <param name="host">The domain host instance, never null.</param>
        /// <param name="exceptionHandler">The exception handler, never null.</param>
        public SecondaryChannelHost(Control control, IDomainHost host, ClientExceptionHandler exceptionHandler)
            : base(control, host, exceptionHandler)
        {}
    }
    #endregion
}

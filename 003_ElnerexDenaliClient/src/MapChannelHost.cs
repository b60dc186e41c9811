using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Client.Channels;
using System.Windows.Forms;

namespace Elnerex.Denali.Client
{
    #region class MapChannelHost
    /// <summary>
    /// Map channel host object.
    /// </summary>
    internal sealed class MapChannelHost : ClientChannelHost, IMapChannelHost
    {
        /// <summary>
        /// Base constructor of the map channel host.
        /// </summary>
        /// <param name="control">The control used as context for persistent transactions.</param>
        /// <param name="host">The domain host instance, never null.</param>
        /// <param name="exceptionHandler">The exception handler, never null.</param>
        public MapChannelHost(Control control, IDomainHost host, ClientExceptionHandler exceptionHandler)
            : base( control, host, exceptionHandler )
        {}
    }
    #endregion
}

using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Client.Channels;
using System.Windows.Forms;

namespace Elnerex.Denali.Client
{
    #region WorkspaceChannelHost
    /// <summary>
    /// Workspace channel host object.
    /// </summary>
    internal sealed class WorkspaceChannelHost : ClientChannelHost, IWorkspaceChannelHost
    {
        /// <summary>
        /// Base constructor of the Workspace channel host.
        /// </summary>
        /// <param name="control">The control used as context for persistent transactions.</param>
        /// <param name="host">The domain host instance, never null.</param>
        /// <param name="exceptionHandler">The exception handler, never null.</param>
        public WorkspaceChannelHost(Control control, IDomainHost host, ClientExceptionHandler exceptionHandler)
            : base( control, host, exceptionHandler )
        {}
    }
    #endregion
}

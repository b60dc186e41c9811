using System.Windows.Forms;

namespace Elnerex.Denali.Client
{
    /// <summary>
    /// Implementation of IContinueRetrieveChannelHost that invokes the UI thread for the host.
    /// </summary>
    internal class ClientContinueRetrieveChannelHost : ChannelBase.IContinueRetrieveChannelHost
    {
        //
        // If callbacks to the UI will be slow, such as opening a map by drawing,
        // it could be better to coalesce the callbacks by accumulating fragments
        // on the Client.  That way the background thread can continue reading from
        // the server without waiting for the UI.
        //
        // For now callbacks are coalesced on the Server.

        private IDomainHost _host;
        private Control _invokeControl;

        /// <summary>
        /// invokeControl only chooses the UI thread for the callbacks. When it is null or disposed,
        /// updates are dropped silently.
        /// </summary>
        public ClientContinueRetrieveChannelHost(Control invokeControl, IDomainHost host)
        {
            _invokeControl = invokeControl;
            _host = host;
        }

        #region IContinueRetrieveChannelHost implementation

        /// <summary>
        /// Called on the background retrieve thread. BeginInvoke queues the work and returns
        /// without waiting for the UI, so fragments arrive in order but run later.
        /// </summary>
        public void OnContinueRetrieve(object state, ChannelBase.ChannelHandle channelHandle, string xml, float progress)
        {
            // IsDisposed is checked once before BeginInvoke. A control disposed after this check
            // can still make BeginInvoke throw.
            if (_invokeControl != null && !_invokeControl.IsDisposed)
            {
                // GetHandle is to avoid automatically closing the handle by DomainHost.
                // It didn't work to clone the handle because the handle is needed until
                // the event is processed and there's no way to tell the server the
                // clone can be discarded at that point.
                _invokeControl.BeginInvoke(new OnContinue(_host.OnContinueRetrieve), new object[] { state, channelHandle.GetHandle, xml, progress});
            }
        }

        public void OnProgressiveLoadingFinished(object state, ChannelBase.ChannelHandle channelHandle)
        {
            if (_invokeControl != null && !_invokeControl.IsDisposed)
            {
                // GetHandle is to avoid automatically closing the handle by DomainHost.
                // It didn't work to clone the handle because the handle is needed until
                // the event is processed and there's no way to tell the server the
                // clone can be discarded at that point.
                _invokeControl.BeginInvoke(new OnProgressiveFinished(_host.OnProgressiveLoadingFinished), new object[] { state, channelHandle.GetHandle });
            }
        }

        #endregion

        #region Callback delegates

        /// <summary>
        /// Both delegates take the raw int handle from GetHandle, not the ChannelHandle, so the
        /// handle stays open until the host has handled the event.
        /// </summary>
        private delegate void OnContinue(object state, int channelHandle, string fragmentXml, float progress);
        private delegate void OnProgressiveFinished(object state, int channelHandle);

        #endregion
    }
}

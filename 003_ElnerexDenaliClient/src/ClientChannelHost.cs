using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using ChannelBase = Elnerex.Denali.Client.ChannelBase;

namespace Elnerex.Denali.Client
{
	/// <summary>
	/// Forwards channel callbacks to the domain host, posting each one with BeginInvoke onto the
	/// thread that owns invokeControl. Initialize must run before any callback, because every
	/// handler reads _channel.
	/// </summary>
	internal class ClientChannelHost : ChannelBase.IChannelHost, ChannelBase.IExceptionHandlerHost
	{
		private ChannelBase.Channel _channel;
		private Control _invokeControl;
		private IDomainHost _host;
		private ClientExceptionHandler _exceptionHandler;
		private StreamWriter _writer;
		private MemoryStream _memStream;

		/// <summary>
		/// Initializes a new instance of ClientChannelHost.
		/// </summary>
		public ClientChannelHost(Control invokeControl, IDomainHost host, ClientExceptionHandler exceptionHandler)
		{
			_invokeControl = invokeControl;
			_host = host;
			_exceptionHandler = exceptionHandler;
		}

		/// <summary>
		/// Clients can override this method to prepare a destination to receive a stream from the Channel.
		/// </summary>
		public XmlWriter StartRead(IAsyncResult asyncResult)
		{
			// Each read gets a fresh buffer, which EndRead decodes. AutoFlush pushes each write
			// through the StreamWriter, so _memStream.Length covers everything written without an
			// explicit flush.
			_memStream = new MemoryStream();
			_writer = new StreamWriter(_memStream);
			_writer.AutoFlush = true;
			return new XmlTextWriter(_writer);
		}

		/// <summary>
		/// Clients can override this method to handle the stream that the Channel has sent.
		/// </summary>
		public void EndRead(XmlWriter contentWriter, IAsyncResult asyncResult)
		{
			// Every callback is dropped silently once the control is null or disposed, because
			// BeginInvoke on a disposed control throws.
			if (_invokeControl != null && !_invokeControl.IsDisposed)
			{
				#region Revert
				// A revert on a Map channel takes the place of the echo, so the buffered content
				// is not delivered.
				if (_channel.RevertHappened && _channel.Type == ChannelType.Map)
				{
					OnDone onDone = new OnDone(_host.OnRevertHappened);
					_invokeControl.BeginInvoke(onDone, _channel.Type, _channel.Handle.GetHandle);
				}
				else 
				#endregion
				{
					OnEcho onEcho = new OnEcho(_host.OnEcho);
					// GetBuffer returns the whole underlying array, which can be longer than the
					// data. Only Length bytes are decoded. For example, 10 bytes written in a
					// 256-byte buffer decode 10 bytes. An empty stream gives an empty string.
					string contentXml = _memStream.Length > 0
						? Encoding.UTF8.GetString(_memStream.GetBuffer(), 0, unchecked((int)_memStream.Length))
						: string.Empty;
					// The transaction number is read now, on the calling thread, not when the UI
					// thread runs the delegate.
					_invokeControl.BeginInvoke(onEcho, _channel.Type, _channel.Handle.GetHandle, contentXml, _channel.KnownTransactionNumber);
				}
			}
		}

		/// <summary>
		/// Clients can override this method to handle a failed web request.
		/// </summary>
		public void HandleWebException(object state, Guid casuality, WebExceptionStatus webExceptionStatus, HttpStatusCode statusCode, WebException e)
		{
			_exceptionHandler.HandleWebException(state, casuality, webExceptionStatus, statusCode, e);
		}

		/// <summary>
		/// Clients can override this method to handle post to the Application Block that caused an exception.
		/// </summary>
		public void HandleApplicationException(object state, Guid casuality, ChannelBase.ApplicationExceptionType type, SoapException e)
		{
			_exceptionHandler.HandleApplicationException(state, casuality, type, e);
		}
		/// <summary>
		/// Clients can override this method to handle a fatal exception.
		/// </summary>
		public void HandleFatalException(object state, Guid casuality, Exception e)
		{
			_exceptionHandler.HandleFatalException(state, casuality, e);
		}

		/// <summary>
		/// Called when a sucessful polling transaction has ended.
		/// </summary>
		public void Activated()
		{
			if (_invokeControl != null && !_invokeControl.IsDisposed)
			{
				OnDone onDone = new OnDone(_host.OnActivated);
				_invokeControl.BeginInvoke(onDone, _channel.Type, _channel.Handle.GetHandle);
			}
		}

		/// <summary>
		/// Called when the channel has backed off polling.
		/// </summary>
		public void Deactivated(ChannelBase.ChannelDeactivateReason reason)
		{
			if (_invokeControl != null && !_invokeControl.IsDisposed)
			{
				OnDone onDone = null;
				// A reason outside these three cases posts nothing.
				switch (reason)
				{
					case ChannelBase.ChannelDeactivateReason.Deactivate:
						onDone = new OnDone(_host.OnDeactivated);
						break;
					case ChannelBase.ChannelDeactivateReason.Close:
						onDone = new OnDone(_host.OnDeactivatedByClose);
						break;
					case ChannelBase.ChannelDeactivateReason.CloseByDelete:
						onDone = new OnDone(_host.OnDeactivatedByCloseByDelete);
						break;
				}

				if (onDone != null)
				{
					_invokeControl.BeginInvoke(onDone, _channel.Type, _channel.Handle.GetHandle);
				}
			}
		}

		public void Trying()
		{
			if (_invokeControl != null && !_invokeControl.IsDisposed)
			{
				OnDone onDone = new OnDone(_host.OnTrying);
				_invokeControl.BeginInvoke(onDone, _channel.Type, _channel.Handle.GetHandle);
			}
		}

		#region BeginInvoke Delegates
		/// <summary>
		/// Called when this channel is successfully closed.
		/// </summary>
		public void Closed(ChannelBase.ChannelCloseReason reason)
		{
			if (_invokeControl != null && !_invokeControl.IsDisposed)
			{
				OnDone onDone = null;

				// Only Close and Delete post a notification. Any other reason is ignored.
				switch (reason)
				{
					case ChannelBase.ChannelCloseReason.Close:
						onDone = new OnDone(_host.OnClosed);
						break;
					case ChannelBase.ChannelCloseReason.Delete:
						onDone = new OnDone(_host.OnClosedByDelete);
						break;
				}

				if (onDone != null)
				{
					_invokeControl.BeginInvoke(onDone, _channel.Type, _channel.Handle.GetHandle);
				}
			}
		}

		public void Failed(object state)
		{
			if (_invokeControl != null && !_invokeControl.IsDisposed)
			{
				OnDone onDone = new OnDone(_host.OnFailed);
				_invokeControl.BeginInvoke(onDone, _channel.Type, _channel.Handle.GetHandle);
			}
		}

		/// <summary>
		/// BeginInvoke passes its arguments to these signatures by position, so argument order at
		/// each call must match.
		/// </summary>
		private delegate void OnDone(ChannelType channelType, int handle);
		private delegate void OnEcho(ChannelType channelType, int handle, string contentXml, long transactionNumber);
		#endregion

		/// <summary>
		/// Initializes the host to a Channel.
		/// </summary>
		/// <param name="channel">The Channel to bind to.</param>
		public void Initialize(ChannelBase.Channel channel)
		{
			_channel = channel;
		}
	}
}

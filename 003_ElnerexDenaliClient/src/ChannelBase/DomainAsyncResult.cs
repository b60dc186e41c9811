using System;
using System.Collections.Generic;
using System.Xml;
using System.Threading;
using Elnerex.Denali.Client.ChannelBase.Messaging;

namespace Elnerex.Denali.Client.ChannelBase
{
	/// <summary>
	/// The result of an asynchronous Domain operation: the caller's callback and state, the
	/// transceiver that carries it, and the transceiver's own result once it has answered.
	/// </summary>
	internal class DomainAsyncResult : IAsyncResult
	{
		private readonly AsyncCallback _asyncCallback;
		private readonly object _asyncState;
		private readonly ManualResetEvent _waitHandle = new ManualResetEvent(false);
		private volatile bool _isCompleted;

		public DomainAsyncResult(AsyncCallback asyncCallback, object asyncState)
		{
			_asyncCallback = asyncCallback;
			_asyncState = asyncState;
		}

		public Executive Executive { get; set; }

		public Retriever Retriever { get; set; }

		/// <summary>
		/// The result of the transceiver's message, set when it has answered.
		/// </summary>
		public IAsyncResult InnerAsyncResult { get; set; }

		public AsyncCallback AsyncCallback
		{
			get { return _asyncCallback; }
		}

		public object AsyncState
		{
			get { return _asyncState; }
		}

		public WaitHandle AsyncWaitHandle
		{
			get { return _waitHandle; }
		}

		public bool CompletedSynchronously
		{
			get { return false; }
		}

		public bool IsCompleted
		{
			get { return _isCompleted; }
		}

		/// <summary>
		/// Marks the operation done and releases those waiting on AsyncWaitHandle.
		/// </summary>
		public void SetCompleted()
		{
			_isCompleted = true;
			_waitHandle.Set();
		}
	}

	/// <summary>
	/// The result of an asynchronous channel operation: its mode, the channels it reads into, the
	/// object it acts on, the link it creates, and the writer that receives what is read.
	/// </summary>
	internal class ChannelAsyncResult : DomainAsyncResult
	{
		private readonly ChannelMode _mode;
		private readonly List<Channel> _channels;
		private readonly Guid _objectId;
		private readonly Guid _linkId;
		private readonly Guid _parentId;
		private readonly int _parentSpaceId;
		private readonly bool _withLink;
		private readonly XmlWriter _writer;

		public ChannelAsyncResult(AsyncCallback asyncCallback, object asyncState, Channel channel)
			: this(ChannelMode.Execute, asyncCallback, asyncState, channel, Guid.Empty, (XmlWriter)null)
		{
		}

		public ChannelAsyncResult(AsyncCallback asyncCallback, object asyncState, Channel channel, Guid continueId)
			: this(ChannelMode.ContinueRetrieve, asyncCallback, asyncState, channel, continueId, (XmlWriter)null)
		{
		}

		public ChannelAsyncResult(ChannelMode mode, AsyncCallback asyncCallback, object asyncState, Channel channel, Guid objectId, XmlWriter writer)
			: this(mode, asyncCallback, asyncState, new Channel[] { channel }, objectId, writer)
		{
		}

		public ChannelAsyncResult(ChannelMode mode, AsyncCallback asyncCallback, object asyncState, IList<Channel> channels, Guid objectId, XmlWriter writer)
			: base(asyncCallback, asyncState)
		{
			_mode = mode;
			_channels = new List<Channel>(channels);
			_objectId = objectId;
			_writer = writer;
		}

		public ChannelAsyncResult(ChannelMode mode, AsyncCallback asyncCallback, object asyncState, Channel channel, Guid objectId, Guid linkId, Guid parentId, int parentSpaceId, XmlWriter writer)
			: this(mode, asyncCallback, asyncState, channel, objectId, writer)
		{
			_withLink = true;
			_linkId = linkId;
			_parentId = parentId;
			_parentSpaceId = parentSpaceId;
		}

		public ChannelMode Mode
		{
			get { return _mode; }
		}

		public IList<Channel> Channels
		{
			get { return _channels; }
		}

		public Channel Channel
		{
			get { return _channels.Count > 0 ? _channels[0] : null; }
		}

		/// <summary>
		/// The object the operation acts on; Guid.Empty means the channel's own object.
		/// </summary>
		public Guid ObjectId
		{
			get { return _objectId; }
		}

		public bool WithLink
		{
			get { return _withLink; }
		}

		public Guid LinkId
		{
			get { return _linkId; }
		}

		public Guid ParentId
		{
			get { return _parentId; }
		}

		public int ParentSpaceId
		{
			get { return _parentSpaceId; }
		}

		/// <summary>
		/// Receives what the operation reads; null when the channel's host receives it.
		/// </summary>
		public XmlWriter Writer
		{
			get { return _writer; }
		}

		public bool IsProgressiveLoadingEnabled()
		{
			Channel channel = Channel;
			return channel != null && channel.ProgressiveLoadingEnabled && (_mode == ChannelMode.Open || _mode == ChannelMode.ContinueRetrieve);
		}
	}
}

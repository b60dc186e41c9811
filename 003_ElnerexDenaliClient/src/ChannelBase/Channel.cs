using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using Elnerex.Denali.Client.ChannelBase.Messaging;
using Elnerex.Denali.Client.Xml;

namespace Elnerex.Denali.Client.ChannelBase
{
	/// <summary>
	/// One open root object (workspace, profile, map, secondary) on the server: it opens the root,
	/// keeps what is known of it (transaction numbers, hashes, cache), sends the host's changes and
	/// reads the answers and others' changes into the host. Messages are written and read by the
	/// derived channels.
	/// </summary>
	internal abstract class Channel : IChannel, IExceptionHandlerHost
	{
		private const long NoTransactionNumber = -1;

		private readonly ChannelHandle _handle = ChannelHandle.NewHandle();
		private IChannelManager _manager;
		private readonly IChannelHost _host;
		private readonly IContinueRetrieveChannelHost _continueRetrieveHost;
		private Guid _objectId;
		private bool _isActive;
		private bool _revertHappened;
		private long _knownTransactionNumber = NoTransactionNumber;
		private long _lastTransactionNumber = NoTransactionNumber;
		private readonly HashSet<long> _knownTransactionNumbers = new HashSet<long>();
		private readonly List<string> _localHashes = new List<string>();
		private readonly HashSet<string> _usedHashes = new HashSet<string>();
		private readonly Queue<Guid> _continueRetrieves = new Queue<Guid>();
		private int _pendingContinueRetrieves;

		protected Channel(IChannelManager manager, IChannelHost host, IContinueRetrieveChannelHost continueRetrieveHost)
		{
			_manager = manager;
			_host = host;
			_continueRetrieveHost = continueRetrieveHost;
			CacheAllowed = true;
		}

		#region Properties

		public ChannelHandle Handle
		{
			get { return _handle; }
		}

		/// <summary>
		/// The space the channel is attached to, or the space manager before it is attached;
		/// null for a channel that only converts.
		/// </summary>
		public IChannelManager Manager
		{
			get { return _manager; }
		}

		public IChannelHost Host
		{
			get { return _host; }
		}

		public Guid ObjectId
		{
			get { return _objectId; }
		}

		public abstract ChannelType Type { get; }

		public abstract int ModelVersion { get; }

		public virtual bool RevertHappened
		{
			get { return _revertHappened; }
			set { _revertHappened = value; }
		}

		/// <summary>
		/// While muted the channel reads nothing and sends no hashes.
		/// </summary>
		public bool Muted { get; set; }

		public bool IsActive
		{
			get { return _isActive; }
		}

		public Guid SnapshotVersionId { get; set; }

		public bool HasInheritedRoot { get; set; }

		public Guid InheritRootId { get; set; }

		public int? InheritSpaceId { get; set; }

		public bool DisableBinaryCache { get; set; }

		/// <summary>
		/// False once the cache was cleaned: the channel then no longer writes to it.
		/// </summary>
		public bool CacheAllowed { get; set; }

		/// <summary>
		/// The session key sent with the channel's requests, or null outside a session.
		/// </summary>
		public string SessionContextKey { get; set; }

		public bool IsInSessionContext
		{
			get { return SessionContextKey != null; }
		}

		public string VirusInfo { get; set; }

		/// <summary>
		/// The objects of a progressive open, and how many of them have been loaded.
		/// </summary>
		public int OccurrenceCount { get; set; }

		public int LoadedCount { get; set; }

		public ClientState ProgressiveLoadingState { get; set; }

		/// <summary>
		/// The state of the host's call that uses the channel.
		/// </summary>
		public ClientState CallerState { get; set; }

		public bool ProgressiveLoadingEnabled { get; set; }

		public int PendingContinueRetrieves
		{
			get { lock (_continueRetrieves) { return _pendingContinueRetrieves; } }
		}

		/// <summary>
		/// The highest transaction number the channel has read.
		/// </summary>
		public long KnownTransactionNumber
		{
			get { return _knownTransactionNumber; }
		}

		public List<string> LocalHashesForExecute
		{
			get { lock (_localHashes) { return new List<string>(_localHashes); } }
		}

		public List<string> LocalHashesForPoll
		{
			get { lock (_localHashes) { return new List<string>(_localHashes); } }
		}

		#endregion

		#region Object id, attaching and state

		public void InitializeObjectId(Guid id)
		{
			_objectId = id;
		}

		/// <summary>
		/// Attaches the channel to the space that holds its root.
		/// </summary>
		public void Attach(int spaceId)
		{
			_manager = _manager.AttachToSpace(this, spaceId);
		}

		public void Initialize(IChannelManager manager)
		{
			_manager = manager;
		}

		/// <summary>
		/// The channel is about to learn its space from the server's echo.
		/// </summary>
		protected void EnterBeforeRetrieving()
		{
			_isActive = false;
		}

		/// <summary>
		/// The server named the channel's space: attach to it and become active.
		/// </summary>
		protected void EnterRetrieving(int spaceId)
		{
			if (!_manager.IsAttachedToSpace)
			{
				Attach(spaceId);
			}
			SetActiveFromEmpty();
		}

		private void SetActiveFromEmpty()
		{
			if (!_isActive && _manager.IsAttachedToSpace)
			{
				_isActive = true;
				_manager.ActivatedEmpty(this);
			}
		}

		/// <summary>
		/// Marks the channel active without opening it (a channel that only receives).
		/// </summary>
		public void ForceActiveState()
		{
			_isActive = true;
		}

		/// <summary>
		/// Forgets what the channel read, so that the next open reads everything again.
		/// </summary>
		public virtual void ForceEmpty()
		{
			_isActive = false;
			lock (_knownTransactionNumbers)
			{
				_knownTransactionNumbers.Clear();
				_knownTransactionNumber = NoTransactionNumber;
				_lastTransactionNumber = NoTransactionNumber;
			}
		}

		public void Activate(bool silent)
		{
			if (!_isActive)
			{
				_isActive = true;
				_manager.Activated(this);
				if (!silent && _host != null)
				{
					_host.Activated();
				}
			}
		}

		public void Deactivate(bool silent)
		{
			Deactivate(silent, ChannelDeactivateReason.Deactivate);
		}

		private void Deactivate(bool silent, ChannelDeactivateReason reason)
		{
			if (_isActive)
			{
				_isActive = false;
				_manager.Deactivated(this);
				if (!silent && _host != null)
				{
					_host.Deactivated(reason);
				}
			}
		}

		public void Close(StopUrgency urgency)
		{
			Close(ChannelDeactivateReason.Close, ChannelCloseReason.Close);
		}

		/// <summary>
		/// The channel's root was deleted.
		/// </summary>
		public void CloseByDelete()
		{
			Close(ChannelDeactivateReason.CloseByDelete, ChannelCloseReason.Delete);
		}

		private void Close(ChannelDeactivateReason deactivateReason, ChannelCloseReason closeReason)
		{
			Deactivate(false, deactivateReason);
			if (_manager != null)
			{
				_manager.Closed(this);
			}
			if (_host != null)
			{
				_host.Closed(closeReason);
			}
		}

		#endregion

		#region Transaction numbers and hashes

		public void KnowTransactionNumber(long transactionNumber)
		{
			lock (_knownTransactionNumbers)
			{
				_knownTransactionNumbers.Add(transactionNumber);
				if (transactionNumber > _knownTransactionNumber)
				{
					_knownTransactionNumber = transactionNumber;
				}
			}
		}

		/// <summary>
		/// A number at or below the last one the server confirmed counts as known.
		/// </summary>
		public bool IsKnownTransactionNumber(long transactionNumber)
		{
			lock (_knownTransactionNumbers)
			{
				return transactionNumber <= _lastTransactionNumber || _knownTransactionNumbers.Contains(transactionNumber);
			}
		}

		public void SetLastTransactionNumber(long transactionNumber)
		{
			lock (_knownTransactionNumbers)
			{
				_lastTransactionNumber = transactionNumber;
				if (transactionNumber > _knownTransactionNumber)
				{
					_knownTransactionNumber = transactionNumber;
				}
			}
		}

		/// <summary>
		/// A poll asks for the transactions after the highest number its channels know.
		/// </summary>
		public virtual void VoteTransactionNumber(ref long transactionNumber)
		{
			if (_knownTransactionNumber > transactionNumber)
			{
				transactionNumber = _knownTransactionNumber;
			}
		}

		public void KnowLocalHash(string hash)
		{
			lock (_localHashes)
			{
				if (!_localHashes.Contains(hash))
				{
					_localHashes.Add(hash);
				}
			}
		}

		public void KnowGlobalHash(string hash)
		{
			if (_manager != null)
			{
				_manager.AddGlobalHash(hash);
			}
		}

		public void MarkHashUsed(string hash)
		{
			lock (_usedHashes)
			{
				_usedHashes.Add(hash);
			}
		}

		/// <summary>
		/// Forgets the local hashes that the last read did not use.
		/// </summary>
		public void ClearUnusedCacheItems()
		{
			lock (_usedHashes)
			{
				if (_usedHashes.Count > 0)
				{
					lock (_localHashes)
					{
						_localHashes.RemoveAll(hash => !_usedHashes.Contains(hash));
					}
				}
				_usedHashes.Clear();
			}
		}

		#endregion

		#region Cache

		/// <summary>
		/// The transaction number of the cached copy of a root, or -1 when none is cached.
		/// </summary>
		public static long GetLastTransactionNumberFromCache(CacheHost cacheHost, Guid rootId)
		{
			long transactionNumber;
			if (cacheHost.GetItem(rootId) != null
				&& long.TryParse(cacheHost.GetInfoByGuid(rootId, CacheInfoKey.LastTransactionNumber), out transactionNumber))
			{
				return transactionNumber;
			}
			return NoTransactionNumber;
		}

		/// <summary>
		/// Keeps the host's copy of the root, the transaction number it stands at and the model's
		/// weights, so that the next open can read it from the cache.
		/// </summary>
		public void CacheChannel(string xml, ulong lastTNum)
		{
			if (CacheAllowed && _manager != null)
			{
				lock (this)
				{
					_manager.CacheHost.SetItem(_objectId, xml);
					_manager.CacheHost.SetInfo(_objectId, CacheInfoKey.LastTransactionNumber, lastTNum.ToString());
					CacheModel();
				}
			}
		}

		public void CleanCache()
		{
			CacheAllowed = false;
		}

		protected abstract void CacheModel();

		/// <summary>
		/// True when the cached copy of the root can be used.
		/// </summary>
		protected abstract bool TestCache(Guid id);

		#endregion

		#region Messages

		public abstract void WriteMessage(IAsyncResult asyncResult, XPathDocument messageDocument, XsltArgumentList argumentList, XmlWriter messageWriter);

		public abstract void ReadMessage(IAsyncResult asyncResult, XPathDocument messageDocument, XmlWriter messageWriter);

		/// <summary>
		/// Reads an answer into the channel: into the writer of the operation when it has one, or
		/// else into the host.
		/// </summary>
		public void ReadMessage(IAsyncResult asyncResult, XPathDocument messageDocument)
		{
			if (messageDocument == null)
			{
				return;
			}
			ChannelAsyncResult channelAsyncResult = asyncResult.AsyncState as ChannelAsyncResult;
			XmlWriter writer = channelAsyncResult != null ? channelAsyncResult.Writer : null;
			if (writer != null)
			{
				ReadMessage(asyncResult, messageDocument, writer);
				writer.Flush();
			}
			else if (_host != null)
			{
				writer = _host.StartRead(asyncResult);
				ReadMessage(asyncResult, messageDocument, writer);
				writer.Flush();
				_host.EndRead(writer, asyncResult);
			}
			else
			{
				using (XmlWriter nullWriter = XmlWriter.Create(Stream.Null, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
				{
					ReadMessage(asyncResult, messageDocument, nullWriter);
				}
			}
		}

		protected abstract string MergeContinueRetrieve(XPathDocument contentDocument, Guid continueId);

		#endregion

		#region Open

		public IAsyncResult Open(Guid id, int spaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache, int? maxDepth, XmlWriter contentWriter, AsyncCallback asyncCallback, object asyncState)
		{
			if (!_manager.IsAttachedToSpace)
			{
				Attach(spaceId);
			}
			DisableBinaryCache = disableBinaryCache;
			OpenChannelAsyncResult result = new OpenChannelAsyncResult(asyncCallback, asyncState, this, id, contentWriter);
			result.Retriever = _manager.GetRetriever(RetrieverType.Open);
			result.Retriever.BeginRetrieve(CreateOpenQuery(id, spaceId, versionId, disableContentCache, maxDepth), OpenAsyncCallback, result);
			return result;
		}

		public IAsyncResult StartProgressiveOpen(Guid id, int spaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache, int? maxDepth, XmlWriter contentWriter, AsyncCallback asyncCallback, object asyncState)
		{
			ProgressiveLoadingEnabled = true;
			OccurrenceCount = 0;
			LoadedCount = 0;
			return Open(id, spaceId, versionId, disableContentCache, disableBinaryCache, maxDepth, contentWriter, asyncCallback, asyncState);
		}

		private string CreateOpenQuery(Guid id, int spaceId, Guid versionId, bool disableContentCache, int? maxDepth)
		{
			XmlStringElement ifExpired = null;
			if (!disableContentCache && versionId == Guid.Empty && CacheAllowed)
			{
				long lastTNum = GetLastTransactionNumberFromCache(_manager.CacheHost, id);
				if (lastTNum != NoTransactionNumber && TestCache(id))
				{
					ifExpired = SpaceManager.IfExpired(id, lastTNum, 0);
				}
			}
			return CreateRetrieveQuery(id, spaceId, id, versionId, ifExpired, maxDepth);
		}

		/// <summary>
		/// The retrieve of an object under this channel's root (with its inherited root, if any),
		/// sending the known binary hashes unless the binary cache is off.
		/// </summary>
		private string CreateRetrieveQuery(Guid objectId, int spaceId, Guid rootId, Guid versionId, XmlStringElement ifExpired, int? depth)
		{
			RootDeclaration declaration = HasInheritedRoot && InheritSpaceId.HasValue
				? new RootDeclaration(rootId, versionId, InheritRootId, InheritSpaceId.Value)
				: new RootDeclaration(rootId, versionId);
			return SpaceManager.CreateRetrieveQuery(objectId, spaceId, declaration, ifExpired, depth, SessionContextKey).ToString()
				+ (DisableBinaryCache ? string.Empty : SpaceManager.CreateWithHashesString(_manager.GetGlobalHashesForRetrieve()));
		}

		private void OpenAsyncCallback(IAsyncResult asyncResult)
		{
			ChannelAsyncResult result = (ChannelAsyncResult)asyncResult.AsyncState;
			try
			{
				lock (this)
				{
					result.Retriever.EndRetrieveChannel(asyncResult, this);
				}
				_manager.HandleSuccess();
				SetActiveFromEmpty();
			}
			catch (Exception exception)
			{
				if (HandleException(exception, result.AsyncState, "Open"))
				{
					throw;
				}
			}
			Complete(result, asyncResult);
		}

		public void EndOpen(IAsyncResult asyncResult)
		{
		}

		#endregion

		#region Progressive loading

		/// <summary>
		/// Asks for the rest of an object later (FlushContinueRetrieves sends the requests).
		/// </summary>
		public void ContinueRetrieve(Guid objectId)
		{
			lock (_continueRetrieves)
			{
				_continueRetrieves.Enqueue(objectId);
				_pendingContinueRetrieves++;
			}
		}

		/// <summary>
		/// Reads the rest of an object now.
		/// </summary>
		public XPathDocument ContinueOpen(Guid objectId)
		{
			Retriever retriever = _manager.GetRetriever(RetrieverType.Open);
			return retriever.Retrieve(CreateContinueQuery(objectId), (exception, state) => HandleException(exception, state, "ContinueOpen"), null);
		}

		private string CreateContinueQuery(Guid objectId)
		{
			int depth = CustomParametersHost.GetInt(CustomParameterNames.RecurseDepthMapProgressive, CustomParameterDefaults.RecurseDepthMapProgressive);
			return CreateRetrieveQuery(objectId, _manager.SpaceId, _objectId, SnapshotVersionId, null, depth);
		}

		/// <summary>
		/// Sends the requests asked for by ContinueRetrieve.
		/// </summary>
		public void FlushContinueRetrieves()
		{
			List<Guid> objectIds = new List<Guid>();
			lock (_continueRetrieves)
			{
				while (_continueRetrieves.Count > 0)
				{
					objectIds.Add(_continueRetrieves.Dequeue());
				}
			}
			foreach (Guid objectId in objectIds)
			{
				ContinueRetrieveChannelAsyncResult result = new ContinueRetrieveChannelAsyncResult(null, ProgressiveLoadingState, this, objectId);
				result.Retriever = _manager.GetRetriever(RetrieverType.Open);
				result.Retriever.BeginRetrieve(CreateContinueQuery(objectId), ContinueRetrieveAsyncCallback, result);
			}
		}

		private void ContinueRetrieveAsyncCallback(IAsyncResult asyncResult)
		{
			ChannelAsyncResult result = (ChannelAsyncResult)asyncResult.AsyncState;
			ClientState clientState = result.AsyncState as ClientState;
			object state = clientState != null ? clientState.State : null;
			try
			{
				XPathDocument document = result.Retriever.EndRetrieve(asyncResult);
				_manager.HandleSuccess();
				string xml = MergeContinueRetrieve(document, result.ObjectId);
				if (_continueRetrieveHost != null)
				{
					float progress = OccurrenceCount > 0 ? Math.Min(1f, (float)LoadedCount / OccurrenceCount) : 1f;
					_continueRetrieveHost.OnContinueRetrieve(state, _handle, xml, progress);
				}
			}
			catch (Exception exception)
			{
				if (HandleException(exception, state, "ContinueRetrieve"))
				{
					throw;
				}
			}
			finally
			{
				FlushContinueRetrieves();
				bool finished;
				lock (_continueRetrieves)
				{
					finished = --_pendingContinueRetrieves == 0;
				}
				if (finished)
				{
					lock (this)
					{
						ProgressiveLoadingState = null;
						ProgressiveLoadingEnabled = false;
						ClearUnusedCacheItems();
					}
					if (_continueRetrieveHost != null)
					{
						_continueRetrieveHost.OnProgressiveLoadingFinished(state, _handle);
					}
				}
			}
		}

		#endregion

		#region Execute and import

		/// <summary>
		/// Sends the host's changes; the answer and its echo come back through the host.
		/// </summary>
		public void ExecuteAsync(XPathDocument messageDocument, ExecutionPriority priority, AsyncCallback asyncCallback, object asyncState)
		{
			_manager.ExecuteInSpaceAsync(this, messageDocument, priority, asyncCallback, asyncState);
		}

		/// <summary>
		/// Imports a document as a new root linked from a workspace; the channel is removed
		/// afterwards.
		/// </summary>
		public IAsyncResult ImportWithLink(Guid id, Guid linkId, Channel linkParentChannel, XPathDocument document, XsltArgumentList argumentList, XmlWriter contentWriter, AsyncCallback asyncCallback, object asyncState)
		{
			ImportWithLinkChannelAsyncResult result = new ImportWithLinkChannelAsyncResult(asyncCallback, asyncState, this, id, linkId, linkParentChannel.ObjectId, linkParentChannel.Manager.SpaceId, contentWriter);
			result.Executive = _manager.GetExecutive(ExecutionPriority.Slow);
			EnterBeforeRetrieving();
			result.Executive.BeginExecuteChannel(this, Message.DefaultAffinity, document, argumentList, ImportAsyncCallback, result);
			return result;
		}

		public void EndImportWithLink(IAsyncResult asyncResult)
		{
		}

		/// <summary>
		/// Imports a document as a new root linked from a workspace and keeps the channel open on it.
		/// </summary>
		public IAsyncResult ImportLiveMap(Guid id, Guid linkId, Channel linkParentChannel, XPathDocument document, XsltArgumentList argumentList, XmlWriter contentWriter, AsyncCallback asyncCallback, object asyncState)
		{
			return ImportWithLink(id, linkId, linkParentChannel, document, argumentList, contentWriter, asyncCallback, asyncState);
		}

		public void EndLiveImport(IAsyncResult asyncResult)
		{
		}

		private void ImportAsyncCallback(IAsyncResult asyncResult)
		{
			ChannelAsyncResult result = (ChannelAsyncResult)asyncResult.AsyncState;
			try
			{
				XPathDocument answer = Executive.EndExecute(asyncResult);
				_manager.HandleSuccess();
				if (answer != null)
				{
					XPathNavigator spaceId = answer.CreateNavigator().SelectSingleNode("//m:Echo/@SId", NamespaceManager.Manager);
					if (spaceId != null)
					{
						EnterRetrieving(int.Parse(spaceId.Value));
					}
					lock (this)
					{
						ReadMessage(asyncResult, answer);
					}
				}
			}
			catch (Exception exception)
			{
				if (HandleException(exception, result.AsyncState, "Import"))
				{
					throw;
				}
			}
			Complete(result, asyncResult);
		}

		public virtual void RememberLink(Guid linkId, Guid targetId, LinkType linkType)
		{
			throw new InvalidOperationException(string.Format("{0} can not remember links.", Type));
		}

		public abstract bool IsRoot(Guid id);

		public abstract bool IsInheritedRoot(Guid id);

		public void EndNewWithLink(IAsyncResult asyncResult)
		{
		}

		/// <summary>
		/// Hands the transceiver's result to the operation and completes it.
		/// </summary>
		protected void FallThroughAsyncCallback(IAsyncResult asyncResult)
		{
			Complete((DomainAsyncResult)asyncResult.AsyncState, asyncResult);
		}

		private static void Complete(DomainAsyncResult result, IAsyncResult innerAsyncResult)
		{
			result.InnerAsyncResult = innerAsyncResult;
			try
			{
				if (result.AsyncCallback != null)
				{
					result.AsyncCallback(result);
				}
			}
			finally
			{
				result.SetCompleted();
			}
		}

		#endregion

		#region Exceptions

		/// <summary>
		/// Hands a failure to the manager's policy; true means the caller rethrows.
		/// </summary>
		private bool HandleException(Exception exception, object state, string operation)
		{
			WebException webException = exception as WebException;
			if (webException != null)
			{
				return _manager.HandleWebException(this, webException, state, new ExecutionContext(ExecutionApi.DataModel, operation));
			}
			SoapException soapException = exception as SoapException;
			if (soapException != null)
			{
				return _manager.HandleApplicationException(this, soapException, state);
			}
			return _manager.HandleFatalException(this, exception, state);
		}

		public void HandleWebException(object state, Guid casuality, WebExceptionStatus webExceptionStatus, HttpStatusCode httpStatusCode, WebException e)
		{
			if (_host != null)
			{
				_host.HandleWebException(state, casuality, webExceptionStatus, httpStatusCode, e);
			}
		}

		public void HandleApplicationException(object state, Guid casuality, ApplicationExceptionType type, SoapException e)
		{
			if (_host != null)
			{
				_host.HandleApplicationException(state, casuality, type, e);
			}
		}

		public void HandleFatalException(object state, Guid casuality, Exception e)
		{
			if (_host != null)
			{
				_host.HandleFatalException(state, casuality, e);
			}
		}

		#endregion
	}
}

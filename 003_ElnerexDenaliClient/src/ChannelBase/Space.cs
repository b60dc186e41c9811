using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Net;
using System.Web.Services.Protocols;
using Elnerex.Denali.Client.ChannelBase.Messaging;

namespace Elnerex.Denali.Client.ChannelBase
{
   /// <summary>
   /// Class Space.
   /// </summary>
   internal sealed class Space : IDisposable, IChannelManager, IExceptionHandler
   {
      #region Instance Fields

      /// <summary>
      /// The namespace of the outbound inheritance parameters
      /// </summary>
      private const string OutboundNamespace = "http://schemas.elnerex.com/Denali/OutboundBase/2006";

      /// <summary>
      /// The _space manager
      /// </summary>
      private SpaceManager _spaceManager;

      /// <summary>
      /// The _channels by handle
      /// </summary>
      private Dictionary<ChannelHandle, Channel> _channelsByHandle = new Dictionary<ChannelHandle, Channel>();

      /// <summary>
      /// The _empty to active channels
      /// </summary>
      private List<Channel> _emptyToActiveChannels = new List<Channel>();

      /// <summary>
      /// The _active channels
      /// </summary>
      private List<Channel> _activeChannels = new List<Channel>();

      /// <summary>
      /// The _passive channels
      /// </summary>
      private List<Channel> _passiveChannels = new List<Channel>();

      /// <summary>
      /// The _id
      /// </summary>
      private int _id;

      #endregion

      #region Instance Properties

      /// <summary>
      /// Gets a value indicating whether this instance is attached to the space.
      /// </summary>
      /// <value><c>true</c> if this instance is attached to space; otherwise, <c>false</c>.</value>
      public bool IsAttachedToSpace
      {
         // A Space is itself the space, so it always reports being attached.
         get
         {
            return true;
         }
      }

      #endregion

      #region Instance Methods

      /// <summary>
      /// Attaches to space.
      /// </summary>
      /// <param name="channel">The channel.</param>
      /// <param name="spaceId">The space id.</param>
      /// <returns>IChannelManager.</returns>
      public IChannelManager AttachToSpace(Channel channel, int spaceId)
      {
         // Ignores both arguments and returns itself, since channels in this space are managed by
         // this instance.
         return this;
      }

      /// <summary>
      /// Removes the channel.
      /// </summary>
      /// <param name="channel">The channel.</param>
      /// <returns><c>true</c> if the channel was removed, <c>false</c> otherwise</returns>
      public bool RemoveChannel(Channel channel)
      {
         // Takes the same lock as the other list updates. It returns false if the handle was not
         // mapped, and then the active and passive lists are left alone.
         lock (this)
         {
            return _channelsByHandle.Remove(channel.Handle) &&
                      (_activeChannels.Remove(channel) || _passiveChannels.Remove(channel));
         }
      }

      /// <summary>
      /// Executes the in space.
      /// </summary>
      /// <param name="channel">The channel.</param>
      /// <param name="messageDocument">The message document.</param>
      /// <param name="priority">The priority.</param>
      public void ExecuteInSpace(Channel channel, XPathDocument messageDocument, ExecutionPriority priority)
      {
         // The executive that matches the priority is stored on the result so the callback can end
         // the call on the same instance.
         ExecuteChannelAsyncResult asyncResult = new ExecuteChannelAsyncResult(channel);
         asyncResult.Executive = GetExecutive(priority);
         System.Xml.Xsl.XsltArgumentList argumentList = null;
         // Channels with an inherited root pass the root id as base64 and the space id as text to
         // the message transform; otherwise no arguments are sent.
         if (channel.HasInheritedRoot)
         {
            argumentList = new System.Xml.Xsl.XsltArgumentList();
            // Calling Value-free ToString on a nullable space id gives an empty string when it has
            // no value.
            argumentList.AddParam("InheritId", OutboundNamespace, Convert.ToBase64String(channel.InheritRootId.ToByteArray()));
            argumentList.AddParam("InheritSId", OutboundNamespace, channel.InheritSpaceId.ToString());
         }
         asyncResult.Executive.BeginExecuteChannel(channel, channel.Handle.GetHandle, messageDocument, argumentList, ExecuteAsyncCallback, asyncResult);
      }

      /// <summary>
      /// Executes the in space async.
      /// </summary>
      /// <param name="channel">The channel.</param>
      /// <param name="messageDocument">The message document.</param>
      /// <param name="priority">The priority.</param>
      /// <param name="asyncCallback">The async callback.</param>
      /// <param name="asyncState">State of the async.</param>
      public void ExecuteInSpaceAsync(Channel channel, XPathDocument messageDocument, ExecutionPriority priority, AsyncCallback asyncCallback, object asyncState)
      {
         // Same as the synchronous overload, but this result carries the caller's callback and
         // state, and ExecuteAsyncCallback invokes that callback on success.
         ChannelAsyncResult asyncResult = new ChannelAsyncResult(asyncCallback, asyncState, channel);
         asyncResult.Executive = GetExecutive(priority);
         System.Xml.Xsl.XsltArgumentList argumentList = null;
         if (channel.HasInheritedRoot)
         {
            argumentList = new System.Xml.Xsl.XsltArgumentList();
            argumentList.AddParam("InheritId", OutboundNamespace, Convert.ToBase64String(channel.InheritRootId.ToByteArray()));
            argumentList.AddParam("InheritSId", OutboundNamespace, channel.InheritSpaceId.ToString());
         }
         asyncResult.Executive.BeginExecuteChannel(channel, channel.Handle.GetHandle, messageDocument, argumentList, ExecuteAsyncCallback, asyncResult);
      }

      /// <summary>
      /// Executes the in space.
      /// </summary>
      /// <param name="channel">The channel.</param>
      /// <param name="messageXmlString">The message XML string.</param>
      /// <param name="priority">The priority.</param>
      public void ExecuteInSpace(Channel channel, string messageXmlString, ExecutionPriority priority)
      {
         ExecuteChannelAsyncResult asyncResult = new ExecuteChannelAsyncResult(channel);
         asyncResult.Executive = GetExecutive(priority);
         // The raw string is sent without inherited-root parameters, even for channels that have
         // one.
         asyncResult.Executive.BeginExecuteString(messageXmlString, channel.Handle.GetHandle, ExecuteAsyncCallback, asyncResult);
      }

      /// <summary>
      /// Executes the async callback.
      /// </summary>
      /// <param name="asyncResult">The async result.</param>
      private void ExecuteAsyncCallback(IAsyncResult asyncResult)
      {
         // The space's own result travels in AsyncState; the caller's state is inside it.
         ChannelAsyncResult channelAsyncResult = (ChannelAsyncResult)asyncResult.AsyncState;
         // Works on a copy so the channel list cannot change while the execute call is being
         // ended.
         List<Channel> channels = new List<Channel>(channelAsyncResult.Channels);
         try
         {
            Executive.EndExecuteChannels(asyncResult, channels.ConvertAll<IChannel>((channel) => channel));
            // Success is reported before the caller's callback runs, so an exception thrown by
            // that callback lands in the generic catch and is treated as fatal.
            HandleSuccess();
            if (channelAsyncResult.AsyncCallback != null)
            {
               channelAsyncResult.AsyncCallback(channelAsyncResult);
            }
         }
         catch (WebException webEx)
         {
            // Certificate and trust failures cannot be fixed by retrying, so they go to the fatal
            // handler instead of the network handler.
            if (webEx.Status == WebExceptionStatus.TrustFailure)
            {
               if (HandleFatalException(_spaceManager.ExceptionHandlerHost, webEx, channelAsyncResult.AsyncState))
               {
                  // Each handler decides whether to rethrow; a false return swallows the error on
                  // the callback thread.
                  throw;
               }
            }
            else
            {
               if (HandleWebException(_spaceManager.ExceptionHandlerHost, webEx, channelAsyncResult.AsyncState, new ExecutionContext(ExecutionApi.DataModel, "Execute")))
               {
                  throw;
               }
            }
         }
         catch (SoapException soapEx)
         {
            // SoapException carries a fault returned by the server, so it is treated as an
            // application error rather than a network one.
            if (HandleApplicationException(_spaceManager.ExceptionHandlerHost, soapEx, channelAsyncResult.AsyncState))
            {
               throw;
            }
         }
         catch (Exception ex)
         {
            if (HandleFatalException(_spaceManager.ExceptionHandlerHost, ex, channelAsyncResult.AsyncState))
            {
               throw;
            }
         }
      }

      /// <summary>
      /// Tries to get inherited root.
      /// </summary>
      /// <param name="id">The id.</param>
      /// <param name="rootChannel">The root channel.</param>
      /// <returns><c>true</c> if the inherited root was found, <c>false</c> otherwise</returns>
      public bool TryGetInheritedRoot(Guid id, out Channel rootChannel)
      {
         return _spaceManager.TryGetInheritedRoot(id, out rootChannel);
      }
      
      /// <summary>
      /// Tries to get the root id.
      /// </summary>
      /// <param name="id">The id.</param>
      /// <param name="rootId">The root id.</param>
      /// <returns><c>true</c> if the root id was found, <c>false</c> otherwise</returns>
      public bool TryGetRootId(Guid id, out Guid rootId)
      {
         return _spaceManager.TryGetRootId(id, out rootId);
      }

      /// <summary>
      /// Handles the success.
      /// </summary>
      public void HandleSuccess()
      {
         _spaceManager.HandleSuccess();
      }

      /// <summary>
      /// Handles the web exception.
      /// </summary>
      /// <param name="host">The host.</param>
      /// <param name="e">The e.</param>
      /// <param name="state">The state.</param>
      /// <param name="context">The context.</param>
      /// <returns><c>true</c> if the exception should be rethrown, <c>false</c> otherwise</returns>
      public bool HandleWebException(IExceptionHandlerHost host, WebException e, object state, ExecutionContext context)
      {
         return _spaceManager.HandleWebException(host, e, state, context);
      }

      /// <summary>
      /// Handles the application exception.
      /// </summary>
      /// <param name="host">The host.</param>
      /// <param name="e">The e.</param>
      /// <param name="state">The state.</param>
      /// <returns><c>true</c> if the exception should be rethrown, <c>false</c> otherwise</returns>
      public bool HandleApplicationException(IExceptionHandlerHost host, SoapException e, object state)
      {
         return _spaceManager.HandleApplicationException(host, e, state);
      }

      /// <summary>
      /// Handles the fatal exception.
      /// </summary>
      /// <param name="host">The host.</param>
      /// <param name="e">The e.</param>
      /// <param name="state">The state.</param>
      /// <returns><c>true</c> if the exception should be rethrown, <c>false</c> otherwise</returns>
      public bool HandleFatalException(IExceptionHandlerHost host, Exception e, object state)
      {
         return _spaceManager.HandleFatalException(host, e, state);
      }
      
      /// <summary>
      /// Called when an empty channel has been activated.
      /// </summary>
      /// <param name="channel">The channel.</param>
      public void ActivatedEmpty(Channel channel)
      {
         // Moves a channel from pending to active and registers its handle for the first time. Add
         // throws if the handle is already mapped.
         lock (this)
         {
            _channelsByHandle.Add(channel.Handle, channel);
            _emptyToActiveChannels.Remove(channel);
            _activeChannels.Add(channel);
         }
      }

      /// <summary>
      /// Called when the specified channel has been activated.
      /// </summary>
      /// <param name="channel">The channel.</param>
      public void Activated(Channel channel)
      {
         lock (this)
         {
            // The list removes do not check membership; an unknown channel is still added, so
            // repeated calls can duplicate entries.
            _passiveChannels.Remove(channel);
            _activeChannels.Add(channel);
         }
      }

      /// <summary>
      /// Called when the specified channel has been deactivated.
      /// </summary>
      /// <param name="channel">The channel.</param>
      public void Deactivated(Channel channel)
      {
         lock (this)
         {
            _activeChannels.Remove(channel);
            _passiveChannels.Add(channel);
         }
      }

      /// <summary>
      /// Called when the specified channel has been closed.
      /// </summary>
      /// <param name="channel">The channel.</param>
      public void Closed(Channel channel)
      {
         // Expects the channel to be passive already; an active channel that closes keeps its
         // entry in the active list.
         lock (this)
         {
            _passiveChannels.Remove(channel);
            _channelsByHandle.Remove(channel.Handle);
         }
      }

      /// <summary>
      /// Called when the specified channel has failed.
      /// </summary>
      /// <param name="channel">The channel.</param>
      public void Failed(Channel channel)
      {
         // Clears every list and the map, because a failure can happen in any state, including
         // before the handle was registered.
         lock (this)
         {
            if (_emptyToActiveChannels.Contains(channel))
            {
               _emptyToActiveChannels.Remove(channel);
            }

            if (_activeChannels.Contains(channel))
            {
               _activeChannels.Remove(channel);
            }

            if (_passiveChannels.Contains(channel))
            {
               _passiveChannels.Remove(channel);
            }

            if (_channelsByHandle.ContainsKey(channel.Handle))
            {
               _channelsByHandle.Remove(channel.Handle);
            }
         }
      }

      /// <summary>
      /// Adds the global hash.
      /// </summary>
      /// <param name="hash">The hash.</param>
      public void AddGlobalHash(string hash)
      {
         _spaceManager.AddGlobalHash(hash);
      }

      /// <summary>
      /// Removes the global hash.
      /// </summary>
      /// <param name="hash">The hash.</param>
      public void RemoveGlobalHash(string hash)
      {
         _spaceManager.RemoveGlobalHash(hash);
      }

      #endregion

      #region IChannelManager

      /// <summary>
      /// Cleans the cache.
      /// </summary>
      public void CleanCache()
      {
         // Snapshots under the lock, as the other list readers do.
         List<Channel> channels;
         lock (this)
         {
            channels = new List<Channel>(_channelsByHandle.Values);
         }
         foreach (Channel channel in channels)
         {
            channel.CleanCache();
         }
      }

      /// <summary>
      /// Gets the global hashes for retrieve.
      /// </summary>
      /// <returns>List&lt;System.String&gt;.</returns>
      public List<string> GetGlobalHashesForRetrieve()
      {
         return _spaceManager.GetGlobalHashesForRetrieve();
      }

      /// <summary>
      /// Gets the hashes for execute.
      /// </summary>
      /// <param name="executingChannel">The executing channel.</param>
      /// <returns>List&lt;System.String&gt;.</returns>
      public List<string> GetHashesForExecute(Channel executingChannel)
      {
         // The executing channel adds its execute hashes and every other active channel adds its
         // poll hashes; channels are matched by handle value, not by reference.
         List<string> hashes = new List<string>(_spaceManager.GetGlobalHashesForExecute());
         lock (this)
         {
            foreach (var c in _activeChannels)
            {
               if (c.Handle.GetHandle == executingChannel.Handle.GetHandle)
               {
                  hashes.AddRange(c.LocalHashesForExecute);
               }
               else
               {
                  hashes.AddRange(c.LocalHashesForPoll);
               }
            }
         }
         return hashes;
      }

      /// <summary>
      /// Gets the executive.
      /// </summary>
      /// <param name="priority">The priority.</param>
      /// <returns>Executive.</returns>
      public Executive GetExecutive(ExecutionPriority priority)
      {
         return _spaceManager.GetExecutive(priority);
      }

      /// <summary>
      /// Gets the retriever.
      /// </summary>
      /// <param name="type">The type.</param>
      /// <returns>Retriever.</returns>
      public Retriever GetRetriever(RetrieverType type)
      {
         return _spaceManager.GetRetriever(type);
      }

      /// <summary>
      /// Gets the current user id.
      /// </summary>
      /// <value>The current user id.</value>
      public int CurrentUserId
      {
         get
         {
            return _spaceManager.CurrentUserId;
         }
      }

      /// <summary>
      /// Gets the log writer.
      /// </summary>
      /// <value>The log writer.</value>
      public ILoggingHost LogWriter
      {
         get
         {
            return DenaliApplication.LogWriter;
         }
      }

      /// <summary>
      /// Gets the cache host.
      /// </summary>
      /// <value>The cache host.</value>
      public CacheHost CacheHost
      {
         get
         {
            return _spaceManager.CacheHost;
         }
      }

      /// <summary>
      /// Gets the space id.
      /// </summary>
      /// <value>The space id.</value>
      public int SpaceId
      {
         get
         {
            return _id;
         }
      }

      /// <summary>
      /// Gets a value indicating whether [echoes required].
      /// </summary>
      /// <value><c>true</c> if [echoes required]; otherwise, <c>false</c>.</value>
      public bool EchoesRequired
      {
         get
         {
            return _spaceManager.EchoesRequired;
         }
      }
      
      #endregion

      #region IDisposable

      /// <summary>
      /// Initializes a new instance of the <see cref="Space"/> class.
      /// </summary>
      /// <param name="spaceManager">The space manager.</param>
      /// <param name="id">The id.</param>
      public Space(SpaceManager spaceManager, int id)
      {
         _spaceManager = spaceManager;
         _id = id;
      }

      /// <summary>
      /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
      /// </summary>
      public void Dispose()
      {
         Dispose(StopUrgency.Default);
      }
      #endregion

      #region Space Methods

      /// <summary>
      /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
      /// </summary>
      /// <param name="urgency">The urgency.</param>
      public void Dispose(StopUrgency urgency)
      {
         // Snapshots under the lock and closes outside it, because Close calls back into Closed or
         // Failed, which change the map.
         List<Channel> disposingChannels;
         lock (this)
         {
            disposingChannels = new List<Channel>(_channelsByHandle.Values);
         }

         foreach (Channel channel in disposingChannels)
         {
            channel.Close(urgency);
         }
      }


      /// <summary>
      /// Tries the get channel by handle.
      /// </summary>
      /// <param name="handle">The handle.</param>
      /// <param name="channel">The channel.</param>
      /// <returns><c>true</c> if a channel with the handle was found, <c>false</c> otherwise</returns>
      public bool TryGetChannelByHandle(ChannelHandle handle, out Channel channel)
      {
         bool contains;
         lock (this)
         {
            contains = _channelsByHandle.TryGetValue(handle, out channel);
         }
         return contains;
      }

      /// <summary>
      /// Activates this instance.
      /// </summary>
      public void Activate()
      {
         Activate(false);
      }

      /// <summary>
      /// Activates the specified silent.
      /// </summary>
      /// <param name="silent">if set to <c>true</c> [silent].</param>
      public void Activate(bool silent)
      {
         List<Channel> channels;
         lock (this)
         {
            // Iterates a copy because each Activate call calls back into Activated, which moves
            // the channel between lists.
            channels = new List<Channel>(_passiveChannels);
         }
         foreach (Channel channel in channels)
         {
            channel.Activate(silent);
         }
      }

      /// <summary>
      /// Deactivates this instance.
      /// </summary>
      public void Deactivate()
      {
         Deactivate(false);
      }
      
      /// <summary>
      /// Deactivates the specified silent.
      /// </summary>
      /// <param name="silent">if set to <c>true</c> [silent].</param>
      public void Deactivate(bool silent)
      {
         List<Channel> channels;
         lock (this)
         {
            // Copy for the same reason as Activate: Deactivated changes the active list during the
            // loop.
            channels = new List<Channel>(_activeChannels);
         }
         foreach (Channel channel in channels)
         {
            channel.Deactivate(silent);
         }
      }

      /// <summary>
      /// Attaches the channel.
      /// </summary>
      /// <param name="channel">The channel.</param>
      public void AttachChannel(Channel channel)
      {
         lock (this)
         {
            // New channels wait here, unmapped, until ActivatedEmpty registers their handle.
            _emptyToActiveChannels.Add(channel);
         }
      }

      /// <summary>
      /// Votes for transaction number.
      /// </summary>
      /// <returns>System.Int64.</returns>
      private long VoteTransactionNumber()
      {
         List<Channel> channels;
         // MinValue means nobody voted; each active channel may raise or otherwise adjust the
         // value through the ref argument.
         long transactionNumber = Int64.MinValue;
         lock (this)
         {
            channels = new List<Channel>(_activeChannels);
         }
         foreach (Channel channel in channels)
         {
            channel.VoteTransactionNumber(ref transactionNumber);
         }
         return transactionNumber;
      }

      /// <summary>
      /// Gets the hashes for poll.
      /// </summary>
      /// <returns>List&lt;System.String&gt;.</returns>
      public List<string> GetHashesForPoll()
      {
         List<string> hashes = new List<string>(_spaceManager.GetGlobalHashesForPoll());
         lock (this)
         {
            foreach (var c in _activeChannels)
            {
               hashes.AddRange(c.LocalHashesForPoll);
            }
         }
         return hashes;
      }

      /// <summary>
      /// Gets the poll string.
      /// </summary>
      /// <param name="channels">The channels.</param>
      /// <returns>System.String.</returns>
      public string GetPollString(List<Channel> channels)
      {
         long transactionNumber = VoteTransactionNumber();
         List<RootDeclaration> rootDeclarations = new List<RootDeclaration>();
         string pollString = string.Empty;
         // With no active channel voting there is nothing to poll, and the empty string is
         // returned.
         if (transactionNumber != Int64.MinValue)
         {
            string sessionContextKey = null;
            lock (this)
            {
               foreach (var channel in channels)
               {
                  // The last channel in session context wins when several carry a key.
                  if (channel.IsInSessionContext)
                  {
                     sessionContextKey = channel.SessionContextKey;
                  }
                  RootDeclaration rootDeclaration;
                  if (channel.HasInheritedRoot)
                  {
                     // Value throws if HasInheritedRoot is true while the inherited space id is
                     // null.
                     rootDeclaration = new RootDeclaration(channel.ObjectId, channel.InheritRootId, channel.InheritSpaceId.Value);
                  }
                  else
                  {
                     rootDeclaration = new RootDeclaration(channel.ObjectId);
                  }
                  rootDeclarations.Add(rootDeclaration);
               }
            }
            // The no-op XML and the hash suffix are joined into one string; hashes come from all
            // active channels, not only the ones passed in.
            pollString = (sessionContextKey != null ? _spaceManager.CreateNoOpXmlString(SpaceId, transactionNumber, sessionContextKey, rootDeclarations) : _spaceManager.CreateNoOpXmlString(SpaceId, transactionNumber, rootDeclarations)) + SpaceManager.CreateWithHashesString(GetHashesForPoll());
         }
         return pollString;
      }

      /// <summary>
      /// Gets the active channels.
      /// </summary>
      /// <returns>List&lt;Channel&gt;.</returns>
      public List<Channel> GetActiveChannels()
      {
         lock (this)
         {
            return new List<Channel>(_activeChannels);
         }
      }
      #endregion
   }
}

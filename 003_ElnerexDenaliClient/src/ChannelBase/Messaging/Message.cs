using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Elnerex.Denali.Client.ChannelBase.Messaging
{
    /// <summary>
    /// Instances of this type represent a serializable message being sent
    /// to or received back from a web service.
    /// </summary>
    /// <remarks>
    /// This class consistitutes all the common state of a message
    /// independent of any specific Denali API e.g. Domain, Channel, etc
    /// The derived types will contain all of the state necessary
    /// to define the particular message.
    /// </remarks>
    public class Message : IXmlSerializable, IAsyncResult, IDisposable
    {
        /// <summary>
        /// Use this value as a return value from <see cref="IDomainHost.OnTransmit"/>
        /// or <see cref="IDomainHost.BeginOnTransmit"/> to indicate
        /// that there is no message currently available for transmition. Or, in other
        /// words, the domain host is not currently in the middle of a "processing"
        /// operation e.g. waiting for model query results to return. Essentially
        /// "I'm not busy".
        /// </summary>
        public const Int32 NotProcessing = Int32.MaxValue;

        /// <summary>
        /// Use this affinity value to accept all messages,
        /// accept additionally the special <see cref="IDomainHost"/>
        /// "processing" value of <see cref="Message.NotProcessing"/>.
        /// </summary>
        public const int DefaultAffinity = -1;

        /// <summary>
        /// The constructor for the <see cref="Message"/>.
        /// </summary>
        public Message()
            : this(null, null)
        {
        }

        /// <summary>
        /// This only drops references so they can be garbage-collected; it frees no unmanaged
        /// resources, and there is no finalizer.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // Once disposed, IncrementReplayCounter would fail on the null domain host, and
                // the IAsyncResult members would fail on the null inner result.
                _asyncCallback = null;
                _asyncState = null;
                _protocol = null;
                _innerAsyncResult = null;
                _readWriteException = null;
                _domainHost = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #region ?? Internal methods ??

        /// <summary>
        /// Messages built with the public constructor have no callback and no state.
        /// </summary>
        internal Message(AsyncCallback asyncCallback, Object asyncState)
        {
            _asyncCallback = asyncCallback;
            _asyncState = asyncState;
        }

        /// <summary>
        /// Assigns a protocol chosen by the host based upon the identity of 
        /// the destination of this message.
        /// </summary>
        /// <param name="protocol">The protocol.</param>
        internal void AssignProtocol(IProtocol protocol)
        {
            _protocol = protocol;
        }

        internal void SetDomainHost(IDomainHost domainHost)
        {
            _domainHost = domainHost;
        }

        /// <summary>
        /// Handle writing any body content in derived types.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> to write to.</param>
        internal virtual void Write(XmlWriter writer)
        {
        }

        /// <summary>
        /// Handle reading any body content in derived types.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> to read from.</param>
        internal virtual void Read(XmlReader reader)
        {
        }
        #endregion

        #region ?? IXmlSerializable methods ??

        /// <summary>
        /// Performs the default messages writing operations.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> to write to.</param>
        public void WriteXml(XmlWriter writer)
        {
            // Cleared first, so the property shows only the error of the most recent read or
            // write.
            _readWriteException = null;
            try
            {
                Write(writer);
            }
            catch (Exception e)
            {
                // The exception is kept and then rethrown, so callers can still see it after the
                // serializer has wrapped or swallowed it.
                _readWriteException = e;
                throw;
            }
        }

        /// <summary>
        /// Performs the default message reading operations.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> to read from.</param>
        public void ReadXml(XmlReader reader)
        {
            _readWriteException = null;
            try
            {
                Read(reader);
            }
            catch (Exception e)
            {
                _readWriteException = e;
                throw;
            }
        }

        /// <summary>
        /// Does nothing, this is required as part of the <see cref="IXmlSerializable"/> interface.
        /// </summary>
        /// <returns>Returns <see langword="null"/>.</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        #endregion

        #region ?? Public ReplayCounter methods ??

        /// <summary>
        /// Increments the replay counter for this message by one as it is being "replayed" by the protocol
        /// due to an earlier transient failure, and notifies the domain host of the replay.
        /// </summary>
        public void IncrementReplayCounter()
        {
            _replayCounter++;
            // Needs a domain host from SetDomainHost first; otherwise this throws.
            _domainHost.OnReplay(_asyncState, _replayCounter);
        }
        #endregion

        #region ?? Public properties ??

        /// <summary>
        /// Indicates if this message can only be sent along a specific protocol.
        /// </summary>
        public Int32 Affinity
        {
            get
            {
                return _affinity;
            }
            set
            {
                _affinity = value;
            }
        }

        /// <summary>
        /// Provides access to the Callback methodon the <see cref="AsyncCallback"/> delegate.
        /// </summary>
        public AsyncCallback AsyncCallback
        {
            get
            {
                return _asyncCallback;
            }
        }

        /// <summary>
        /// An object allocated by the protocol as a conduit for this message
        /// </summary>
        public Object AsyncState
        {
            get
            {
                return _asyncState;
            }
        }

        /// <summary>
        /// Associated <see cref="System.Threading.WaitHandle"/>.
        /// </summary>
        public System.Threading.WaitHandle AsyncWaitHandle
        {
            get
            {
                // The three IAsyncResult members pass through to the inner result, so they throw
                // until InnerAsyncResult has been set.
                return _innerAsyncResult.AsyncWaitHandle;
            }
        }

        /// <summary>
        /// Indicates whether the message processed synchronously or not.
        /// </summary>
        public Boolean CompletedSynchronously
        {
            get
            {
                return _innerAsyncResult.CompletedSynchronously;
            }
        }

        /// <summary>
        /// Indicates whether the message has been processed.
        /// </summary>
        public Boolean IsCompleted
        {
            get
            {
                return _innerAsyncResult.IsCompleted;
            }
        }

        /// <summary>
        /// Stores the protocol managed replay counter.
        /// </summary>
        public Int32 ReplayCounter
        {
            get
            {
                return _replayCounter;
            }
        }

        /// <summary>
        /// The exception raised during reading or writing of the message.
        /// </summary>
        public Exception ReadWriteException
        {
            get
            {
                return _readWriteException;
            }
        }

        /// <summary>
        /// Gets and sets the <see cref="IAsyncResult"/> allocated by the underlying
        /// transport mechanism for the reporting of results itself. This type
        /// derives from <see cref="IAsyncResult"/> by implementing a stable
        /// interface for the derived message types.
        /// </summary>
        /// <remarks>
        /// For most transports, it is appropriate to take this same
        /// <see cref="IAsyncResult"/> and assign it to the <see cref="AsyncState"/> parameter
        /// of the inner (not <see cref="DomainHostChannelAsyncResult"/>) async result. For example, 
        /// for typical web service calls, a <see cref="System.Web.Services.Protocols.SoapHttpClientProtocol"/>
        /// is used to invoke the web service call, and the underlying <see cref="System.Web.Services.Protocols.WebClientAsyncResult"/>
        /// (which derived from <see cref="IAsyncResult"/>) is used by the web service callback to indicate
        /// the final results of the call, and hence should be assigned to the <see cref="AsyncState"/> of
        /// the inner async result.
        /// </remarks>
        public IAsyncResult InnerAsyncResult
        {
            get
            {
                return _innerAsyncResult;
            }
            set
            {
                _innerAsyncResult = value;
            }
        }

        /// <summary>
        /// The protocol used to serialize the message.
        /// </summary>
        public IProtocol Protocol
        {
            get
            {
                return _protocol;
            }
        }

        /// <summary>
        /// The unique id for this message
        /// </summary>
        public int Id
        {
            get { return _id; }
        }

        #endregion

        #region ?? Fields ??

        private AsyncCallback _asyncCallback;
        /// <summary>
        /// The default affinity lets the message go along any protocol.
        /// </summary>
        private int _affinity = DefaultAffinity;
        private Object _asyncState;
        private IAsyncResult _innerAsyncResult;
        private IProtocol _protocol;
        private IDomainHost _domainHost; //passing into message because streaming messages don't call back to original protocol?
        private int _replayCounter;
        private Exception _readWriteException;
        /// <summary>
        /// Ids come from a static counter that is not locked, so messages built on two threads at
        /// once can get the same id; after Int32.MaxValue the counter wraps to negative.
        /// </summary>
        private int _id = __messageCounter++;

        #endregion

        private static int __messageCounter;
    }

}

/*
 * Wraps channel requests and XML-string requests as messages that carry an affinity and the domain
 * host, logs each one at debug level and passes it to the base transceiver's Begin. The message
 * itself is returned as the IAsyncResult. Callers later give that result to the static EndExecute
 * or EndExecuteChannels, which defer to the base class helpers.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace Elnerex.Denali.Client.ChannelBase.Messaging {
    sealed internal class Executive:ChannelTransceiver<ExecutiveProtocol> {
        /// <summary>
        /// Supplied at construction and attached to every message created here through
        /// SetDomainHost.
        /// </summary>
        private IDomainHost _domainHost;

        public Executive( IProtocolManager protocolManager, int count, string label, IDomainHost domainHost ) :
            base( protocolManager, count, label ) {
            _domainHost =  domainHost;
        }

        /// <summary>
        /// Packs the channel, source document and XSLT arguments into a ChannelMessage, so one
        /// object holds the request and the async callback state.
        /// </summary>
        public IAsyncResult BeginExecuteChannel( IChannel channel, int affinity, XPathDocument messageDocument, XsltArgumentList argumentList, AsyncCallback asyncCallback, object asyncState ) {
            Message message = new ChannelMessage( channel, messageDocument, argumentList, asyncCallback, asyncState );
            
            message.Affinity = affinity;
            message.SetDomainHost( _domainHost );

            // The log text is built inside a lambda, so the string concatenation runs only when
            // the log writer invokes it.
            DenaliApplication.LogWriter.Log( LogLevel.LogDebug, "Messages", () => LogFormatter.LogWithDescription( LogLevel.LogDebug, "Executive: new message " + message.Id, "Messages", "EXE: Chan message " + message.Id + "/" + message.Affinity ) );

            // Affinity and domain host are set before Begin, so the message is complete when the
            // base transceiver takes it.
            Begin( message );

            return message;
        }

        public IAsyncResult BeginExecuteString( string messageXmlString, int affinity, AsyncCallback asyncCallback, object asyncState ) {
            Message message = new StringMessage( messageXmlString, asyncCallback, asyncState );
                        
            message.Affinity = affinity;
            message.SetDomainHost( _domainHost );

            DenaliApplication.LogWriter.Log( LogLevel.LogDebug, "Messages", () => LogFormatter.LogWithDescription( LogLevel.LogDebug, "Executive: new message " + message.Id, "Messages", "EXE: Strg message " + message.Id + "/" + message.Affinity ) );
            Begin( message );

            return message;
        }

        /// <summary>
        /// No affinity is assigned here, so the logged affinity is whatever StringMessage starts
        /// with.
        /// </summary>
        public IAsyncResult BeginExecuteStringPoll( string messageXmlString, AsyncCallback asyncCallback, object asyncState) {
            Message message = new StringMessage( messageXmlString, asyncCallback, asyncState );
            message.SetDomainHost( _domainHost );


            DenaliApplication.LogWriter.Log( LogLevel.LogDebug, "Messages", () => LogFormatter.LogWithDescription( LogLevel.LogDebug, "Executive: new message " + message.Id, "Messages", "EXE: Poll message " + message.Id + "/" + message.Affinity ) );
            Begin( message );

            return message;
        }

        #region Execute

        /// <summary>
        /// Static, so any caller holding the IAsyncResult can collect the resulting document
        /// without a reference to this instance.
        /// </summary>
        public static XPathDocument EndExecute( IAsyncResult asyncResult ) {
            return EndChannelDocument( asyncResult );
        }

        public static void EndExecuteChannels(IAsyncResult asyncResult, IEnumerable<IChannel> channels ) {
            EndChannels( asyncResult, channels );
        }

        #endregion

        public void WaitForProcessing() {

        }
    }
}

/*
 * Sends query XML strings either synchronously, on a private RetrieverProtocol that bypasses the
 * queue, or asynchronously through the inherited transceiver queue and its protocol pool. On the
 * asynchronous path the StringMessage is both the queued item and the returned IAsyncResult, which
 * EndRetrieve and EndRetrieveChannel hand back to Transceiver.End.
 */
using System;
using System.Xml.XPath;

namespace Elnerex.Denali.Client.ChannelBase.Messaging
{
	sealed class Retriever : ChannelTransceiver<RetrieverProtocol>
	{
		/// <summary>
		/// Used only by the synchronous Retrieve and initialized through the manager in the
		/// constructor, apart from the pooled protocols the base class creates.
		/// </summary>
		RetrieverProtocol _protocol;
		IDomainHost _domainHost;

		public Retriever(IProtocolManager protocolManager, int protocolCount, string label, IDomainHost domainHost)
			: base(protocolManager, protocolCount, label)
		{
			_protocol = new RetrieverProtocol();
			_domainHost = domainHost;
			protocolManager.InitializeProtocol(_protocol);
		}

		/// <summary>
		/// Each time the handler returns true, the call tries again with a fresh message. There is no
		/// limit on attempts, so a handler that always returns true repeats without end.
		/// </summary>
		public XPathDocument Retrieve(string queryXmlString, ExceptionHandler exceptionCallback, object state)
		{
			XPathDocument result = null;
			bool retry = true;
			while (retry)
			{
				retry = false;
				// A new message is built on every attempt, so a retry never reuses the message
				// that failed.
				Message retrieverMessage = new StringMessage(queryXmlString);
				retrieverMessage.AssignProtocol(_protocol);

				DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "Messages", delegate()
				{
					return LogFormatter.LogWithDescription(LogLevel.LogDebug, "New retriever message " + retrieverMessage.Id, "Messages", "New RET (sync) message " + retrieverMessage.Id);
				});

				try
				{
					ChannelResponseMessage responseMessage = _protocol.Retrieve(retrieverMessage);
					result = responseMessage.MessageDocument;
				}
				catch (Exception ex)
				{
					// When the handler returns false the loop ends with result still null, because
					// result is assigned only after a successful call.
					retry = exceptionCallback(ex, state);
				}
			}
			return result;
		}

		public IAsyncResult BeginRetrieve(string queryXmlString, AsyncCallback asyncCallback, object asyncState)
		{
			Message retrieverMessage = new StringMessage(queryXmlString, asyncCallback, asyncState);
			retrieverMessage.SetDomainHost(_domainHost);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "Messages", delegate()
			{
				return LogFormatter.LogWithDescription(LogLevel.LogDebug, "New retriever message " + retrieverMessage.Id, "Messages", "New RET message " + retrieverMessage.Id);
			});

			this.Begin(retrieverMessage);
			return retrieverMessage;
		}

		public XPathDocument EndRetrieve(IAsyncResult asyncResult)
		{
			return EndChannelDocument(asyncResult);
		}

		public void EndRetrieveChannel(IAsyncResult asyncResult, IChannel channel)
		{
			EndChannel(asyncResult, channel);
		}
	}
}

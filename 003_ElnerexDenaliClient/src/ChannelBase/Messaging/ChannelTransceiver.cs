/*
 * Adds static completion helpers over Transceiver.End that turn a finished asynchronous call into
 * an XPathDocument or read it into channels. Each helper returns null or does nothing when the
 * completed message is not a ChannelResponseMessage.
 */
using System;
using System.Xml.XPath;
using System.Collections.Generic;

namespace Elnerex.Denali.Client.ChannelBase.Messaging
{
	class ChannelTransceiver<ProtocolT> : Transceiver<ProtocolT> where ProtocolT : IProtocol, new()
	{
		public ChannelTransceiver(IProtocolManager protocolManager, int protocolCount, string label)
			: base(protocolManager, protocolCount, label)
		{
		}

		public static XPathDocument EndChannelDocument(IAsyncResult asyncResult)
		{
			ChannelResponseMessage channelResponseMessage = End(asyncResult) as ChannelResponseMessage;
			if (channelResponseMessage != null)
			{
				return channelResponseMessage.MessageDocument;
			}
			return null;
		}

		public static void EndChannel(IAsyncResult asyncResult, IChannel channel)
		{
			ChannelResponseMessage channelResponseMessage = End(asyncResult) as ChannelResponseMessage;
			if (channelResponseMessage != null)
			{
				channelResponseMessage.ReadIntoChannel(asyncResult, channel);
			}
		}

		/// <summary>
		/// The same response is read into every channel in turn, each time with the same
		/// asyncResult; an empty sequence reads nothing.
		/// </summary>
		public static void EndChannels(IAsyncResult asyncResult, IEnumerable<IChannel> channels)
		{
			ChannelResponseMessage channelResponseMessage = End(asyncResult) as ChannelResponseMessage;
			if (channelResponseMessage != null)
			{
				foreach (IChannel channel in channels)
				{
					channelResponseMessage.ReadIntoChannel(asyncResult, channel);
				}
			}
		}
	}
}

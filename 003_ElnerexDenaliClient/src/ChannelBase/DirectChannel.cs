using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace Elnerex.Denali.Client.ChannelBase
{
	/// <summary>
	/// The abstract type of channel that act directly on a map instance.
	/// </summary>
	internal abstract class DirectChannel : Channel
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the DirectChannel class.
		/// </summary>
		/// <param name="manager">The channel manager to send export messages to.</param>
		/// <param name="host">The channel host to use to invoke export requests.</param>
		/// <param name="continueRetrieveHost">The channel host to use to check whether an operation should continue.</param>
		public DirectChannel(IChannelManager manager, IChannelHost host, IContinueRetrieveChannelHost continueRetrieveHost) : base(manager, host, continueRetrieveHost)
		{
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Writes the specified XML document to the specified XML writer.
		/// </summary>
		/// <param name="asyncResult">The asynchronous result to use to manage the call to this method.</param>
		/// <param name="messageDocument">The XML document to write.</param>
		/// <param name="argumentList">The XSLT argument list; not applied by this channel.</param>
		/// <param name="messageWriter">The XML writer to write the document to.</param>
        public override void WriteMessage(IAsyncResult asyncResult, XPathDocument messageDocument, XsltArgumentList argumentList, XmlWriter messageWriter)
        {
			XPathNavigator messageNavigator = null;

			// The document is copied unchanged; the XSLT argument list and the asynchronous result
			// are not used here, so no transform is applied on write.
			messageNavigator = messageDocument.CreateNavigator();
			// WriteSubtree from the root navigator writes the whole document, including its root
			// element, and leaves the writer open for the caller to flush or close.
			messageNavigator.WriteSubtree(messageWriter);
		}

		/// <summary>
		/// Writes the specified XML document, as read, to the specified XML writer.
		/// </summary>
		/// <param name="asyncResult">The asynchronous result to use to manage the call to this method.</param>
		/// <param name="messageDocument">The XML document that was read.</param>
		/// <param name="messageWriter">The XML writer to write the document to.</param>
        public override void ReadMessage(IAsyncResult asyncResult, XPathDocument messageDocument, XmlWriter messageWriter)
		{
			XPathNavigator messageNavigator = null;

			// Reading mirrors writing: the document as read is passed straight through with no
			// transform.
			messageNavigator = messageDocument.CreateNavigator();
			messageNavigator.WriteSubtree(messageWriter);
		}

		#endregion
	}
}

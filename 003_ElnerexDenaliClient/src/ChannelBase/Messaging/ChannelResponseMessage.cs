using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Elnerex.Denali.Client.ChannelBase.Messaging
{
    /// <summary>
    /// Instances of this type represent a serializable message being sent
    /// to or received back from a channel.
    /// </summary>
    /// <remarks>
    /// This class consistitutes all the common state of a message
    /// independent of any specific Denali API e.g. Domain, Channel, etc
    /// The derived types will contain all of the state necessary
    /// to define the particular message.
    /// </remarks>
    public class ChannelResponseMessage : Message
    {
        /// <summary>
        /// The document is released after the base fields, and only on explicit dispose.
        /// </summary>
        override protected void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                _messageDocument = null;
            }
        }

        /// <summary>
        /// Handle reading any body content in derived types.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> to read from.</param>
        internal override void Read(XmlReader reader)
        {
            // The whole response is buffered with whitespace kept, so the reader can be closed
            // afterwards and the document queried later.
            _messageDocument = new XPathDocument(reader,XmlSpace.Preserve);
        }
        
        /// <summary>
        /// Provides for reading the response message back into the calling channel.
        /// Place this method on the <see cref="ChannelResponseMessage"/> (instead of 
        /// putting the equiv method on <see cref="Channel"/> because it uses
        /// XPath notification. Many times, the notification to retrieving after
        /// a notification object happens earily and is interrupted before the
        /// callbacks complete, clobbering our <see cref="IAsyncResult"/>.
        /// So, we defer reading the response into the channel until the callbacks
        /// return.
        /// </summary>
        /// <param name="asyncResult">Results associated with the original asynchronous call</param>
        /// <param name="channel">The <see cref="IChannel"/> to read the MessageDocument into.</param>
        internal void ReadIntoChannel(IAsyncResult asyncResult, IChannel channel)
        {
            // Delivery to the channel is put off until the callbacks return, so an early
            // notification cannot overwrite the async result. The document is null if Read never
            // ran or after disposal.
            channel.ReadMessage(asyncResult,_messageDocument);
        }

        /// <summary>
        /// Provides access to the message as an XPathDocument.
        /// </summary>
        public XPathDocument MessageDocument
        {
            get
            {
                return _messageDocument;
            }
        }
        private XPathDocument _messageDocument;
    }
}

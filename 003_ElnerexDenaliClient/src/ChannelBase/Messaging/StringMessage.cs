using System;
using System.Xml;
using System.IO;

namespace Elnerex.Denali.Client.ChannelBase.Messaging
{
   /// <summary>
   /// Class StringMessage.
   /// </summary>
   internal sealed class StringMessage : Message
   {
      /// <summary>
      /// The message XML string
      /// </summary>
      private string _messageXmlString;

      /// <summary>
      /// Initializes a new instance of the <see cref="StringMessage" /> class.
      /// </summary>
      /// <param name="messageXmlString">The message XML string.</param>
      internal StringMessage(string messageXmlString) : this(messageXmlString, null, null)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="StringMessage"/> class.
      /// </summary>
      /// <param name="messageXmlString">The message XML string.</param>
      /// <param name="asyncCallback">The async callback.</param>
      /// <param name="asyncState">State of the async.</param>
      internal StringMessage(string messageXmlString, AsyncCallback asyncCallback, object asyncState) : base(asyncCallback, asyncState)
      {
         // Kept unparsed; malformed XML only shows up when Write runs.
         _messageXmlString = messageXmlString;
      }

      /// <summary>
      /// Releases unmanaged and - optionally - managed resources
      /// </summary>
      /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
      protected override void Dispose(bool disposing)
      {
         // Base cleanup runs first, then the string is dropped; calling Write after Dispose fails
         // on the null string.
         base.Dispose(disposing);

         if (disposing)
         {
            _messageXmlString = null;
         }
      }

      /// <summary>
      /// Writes the specified message writer.
      /// </summary>
      /// <param name="messageWriter">The message writer.</param>
      internal override void Write(XmlWriter messageWriter)
      {
         // Fragment conformance lets the string hold several sibling top-level elements rather
         // than one document.
         XmlReaderSettings readerSettings = new XmlReaderSettings();
         readerSettings.ConformanceLevel = ConformanceLevel.Fragment;

         using (StringReader stringReader = new StringReader(_messageXmlString))
         {
            using (XmlReader xmlReader = XmlReader.Create(stringReader, readerSettings))
            {
               // Copies each top-level element in turn and stops at the first non-element content
               // after skipping whitespace, so trailing text is not written.
               while (xmlReader.MoveToContent() == XmlNodeType.Element)
               {
                  // WriteNode advances the reader past the element it copied, which moves the loop
                  // on to the next sibling.
                  messageWriter.WriteNode(xmlReader, false);
               }
            }
         }
      }
   }
}

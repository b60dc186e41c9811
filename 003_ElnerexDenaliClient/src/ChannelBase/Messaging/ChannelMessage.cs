using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Xml.Xsl;

namespace Elnerex.Denali.Client.ChannelBase.Messaging
{
   /// <summary>
   /// Class ChannelMessage.
   /// </summary>
   internal sealed class ChannelMessage : Message
   {
      #region Instance Fields

      /// <summary>
      /// The channel
      /// </summary>
      private IChannel _channel;

      /// <summary>
      /// The message document
      /// </summary>
      private XPathDocument _messageDocument;

      /// <summary>
      /// The already played
      /// </summary>
      private bool _alreadyPlayed;

      /// <summary>
      /// The message stream
      /// </summary>
      private System.IO.MemoryStream _messageStream;

      /// <summary>
      /// The argument list
      /// </summary>
      private XsltArgumentList _argumentList;

      /// <summary>
      /// The channel model version
      /// </summary>
      private int _channelModelVersion;

      #endregion

      #region Instance Methods

      /// <summary>
      /// Initializes a new instance of the <see cref="ChannelMessage" /> class.
      /// </summary>
      /// <param name="channel">The channel.</param>
      /// <param name="messageDocument">The message document.</param>
      /// <param name="argumentList">The argument list.</param>
      /// <param name="asyncCallback">The async callback.</param>
      /// <param name="asyncState">The async state.</param>
      internal ChannelMessage(IChannel channel, XPathDocument messageDocument, XsltArgumentList argumentList, AsyncCallback asyncCallback, object asyncState) : base(asyncCallback, asyncState)
      {
         _channel = channel;
         // Captured at construction, so later model version changes on the channel do not alter
         // the version this message reports.
         _channelModelVersion = channel.ModelVersion;
         _messageDocument = messageDocument;
         _argumentList = argumentList;
      }

      /// <summary>
      /// Releases unmanaged and - optionally - managed resources
      /// </summary>
      /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
      protected override void Dispose(bool disposing)
      {
         base.Dispose(disposing);

         if (disposing)
         {
            // Only references are dropped; the stream is not disposed here, so its owner must
            // close it.
            _argumentList = null;
            _channel = null;
            _messageDocument = null;
            _messageStream = null;
         }
      }

      /// <summary>
      /// Writes the specified message writer.
      /// </summary>
      /// <param name="messageWriter">The message writer.</param>
      internal override void Write(XmlWriter messageWriter)
      {
         // The channel does the serialization, so calling this after Dispose fails on the nulled
         // channel.
         _channel.WriteMessage(this, _messageDocument, _argumentList, messageWriter);
      }
      #endregion

      #region Instance Properties

      /// <summary>
      /// Gets or sets a value indicating whether [message already played].
      /// </summary>
      /// <value><c>true</c> if [message already played]; otherwise, <c>false</c>.</value>
      public bool MessageAlreadyPlayed
      {
         get
         {
            return _alreadyPlayed;
         }
         // Set by the code that replays messages; this class never reads it itself.
         set
         {
            _alreadyPlayed = value;
         }
      }

      /// <summary>
      /// Gets or sets the message stream.
      /// </summary>
      /// <value>The message stream.</value>
      public MemoryStream MessageStream
      {
         get
         {
            return _messageStream;
         }
         set
         {
            _messageStream = value;
         }
      }

      /// <summary>
      /// Gets the channel model version.
      /// </summary>
      /// <value>The channel model version.</value>
      public int ChannelModelVersion
      {
         get
         {
            return _channelModelVersion;
         }
      }

      #endregion
   }
}

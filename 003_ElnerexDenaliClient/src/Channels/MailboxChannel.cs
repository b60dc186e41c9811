/*
 * A profile channel that is created already active and that ignores inbound data. The constructor
 * sets the object id to rootId, creates a root Profile object in the data model under that id, and
 * forces the active state. Its overrides turn transaction voting and message reading into no-ops
 * and return null for the inbound transform and the inbound context.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

using Elnerex.Denali.Client.ChannelBase;

namespace Elnerex.Denali.Client.Channels
{
    internal sealed class MailboxChannel : ProfileChannel
    {
        /// <summary>
        /// Initializes a new instance of the Channel class.
        /// </summary>
        public MailboxChannel(Guid rootId, SpaceManager domain, IChannelHost host, IContinueRetrieveChannelHost continueRetrieveHost, Xml.Schema.SchemaCache schemaCache)
            : base(domain, host, continueRetrieveHost, schemaCache, false)
        {
            InitializeObjectId(rootId);
            // Guid.Empty is passed as the parent, so the Profile object is created as the model's
            // root under rootId.
            this.DataModel.NewModelObject(rootId, Guid.Empty, null, Xml.XmlQNameFactory.GetXmlQualifiedName("Profile", "http://schemas.elnerex.com/DalnoRix/Application/2003"));
            // Sets the channel active directly instead of waiting for a state change.
            this.ForceActiveState();
        }

        /// <summary>
        /// Remotes a transaction number process.
        /// </summary>
        public override void VoteTransactionNumber(ref long transactionNumber)
        {
            // No updates....do nothing
        }

        /// <summary>
        /// Gets the inbound transforms.
        /// </summary>
        public override XslCompiledTransform InboundTransformation
        {
            // Null here means no transform is applied, so code that reads this property must allow
            // for null.
            get { return null; }
        }

        /// <summary>
        /// Messages are dropped, so messageWriter receives no content from this channel.
        /// </summary>
        public override void ReadMessage(IAsyncResult asyncResult, XPathDocument messageDocument, XmlWriter messageWriter)
        {
            // Do nothing!
        }

        /// <summary>
        /// No inbound context is created for this channel, so callers get null back.
        /// </summary>
        protected override ContextBase.InboundContext CreateInboundContext(Guid id, ChannelMode[] modes)
        {
            return null;
        }

    }
}

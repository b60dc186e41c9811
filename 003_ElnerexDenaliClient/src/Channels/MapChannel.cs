using System;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO;


using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Client.ContextBase;
using Elnerex.Denali.Client.Xml;
using Elnerex.Denali.Client.Xml.Schema;

namespace Elnerex.Denali.Client.Channels
{
    /// <summary>
    /// The MapChannel converts map XML between the DalnoRix and Denali formats by means of XSLT transformations
    /// </summary>
    internal sealed class MapChannel : TransformationChannel
    {
        #region Constructors

        /// <summary>
        /// Creates a channel without any domain and host mappings or repository
        /// </summary>
        public MapChannel(SchemaCache schemaCache)
            : this(null, null, null, schemaCache)
        {
        }

        /// <summary>
        /// Creates a channel with domain, host and repository management interfaces that enable
        /// the read/write of XML elements from a repository and/or referencing of components in a higher level
        /// application (i.e. domain or host)
        /// </summary>
        public MapChannel(IChannelManager domain, IChannelHost host, IContinueRetrieveChannelHost continueRetrieveHost, SchemaCache schemaCache)
            : base(domain, host, continueRetrieveHost, schemaCache)
        {
        }

        #endregion

        #region Public Methods

        public void GetDenaliXmlFromDalnoRixXml(IXPathNavigable dalnoRixXml, XmlWriter outputWriter)
        {
            // Conversions on one channel run one at a time. The object-id state set by
            // InitializeObjectId and the contexts built from it are channel state shared across
            // calls.
            lock (this)
            {
                XPathNavigator navigator = dalnoRixXml.CreateNavigator();
                // This takes the first OId attribute in document order as the map root. If none
                // matches, SelectSingleNode returns null and the next line throws.
                navigator = navigator.SelectSingleNode("//@OId[1]", NamespaceManager.Manager);
                string rootIdString = navigator.Value;
                // The id must decode to exactly 16 bytes, which is 24 Base64 characters ending in
                // "==". Any other length makes the Guid constructor throw.
                Guid rootId = new Guid(Convert.FromBase64String(rootIdString));

                InitializeObjectId(rootId);

                XsltArgumentList args = new XsltArgumentList();
                using (OutboundContext context = this.CreateOutboundContext(rootId, new ChannelMode[] { ChannelMode.ImportForWebClient }))
                {
                    // The same context is registered under both namespaces, so the stylesheet can
                    // reach it through either prefix.
                    args.AddExtensionObject(MapChannel.BaseNamespaceUri, context);
                    args.AddExtensionObject(MapChannel.OutboundBaseNamespaceUri, context);
                    // The stylesheet receives the root id as the original Base64 text, not in Guid
                    // format.
                    args.AddParam(MapChannel.RootIdParameterName, MapChannel.BaseNamespaceUri, rootIdString);

                    this.OutboundTransformation.Transform(dalnoRixXml, args, outputWriter);
                }
                // Flushes after the context is disposed, so everything the transform wrote reaches
                // the underlying output.
                outputWriter.Flush();
            }
        }

        /// <summary>
        /// This takes no lock of its own. It is also called from inside the locked inbound
        /// conversion.
        /// </summary>
        public void ReorderDalnoRixXml(IXPathNavigable unorderedDalnoRixXml, XmlWriter outputWriter)
        {
            using (ReorderContext context = this.CreateReorderContext())
            {
                XsltArgumentList args = new XsltArgumentList();
                args.AddExtensionObject(MapChannel.ReorderNamespaceUri, context);

                this.ReorderTransformation.Transform(unorderedDalnoRixXml, args, outputWriter);
            }
        }

        public void GetDalnoRixXmlFromDenaliXml(IXPathNavigable denaliXml, XmlWriter outputWriter, bool stripDenaliOnlyProperties)
        {
            lock (this)
            {
                XPathNavigator navigator = denaliXml.CreateNavigator();
                // The root id here comes from the Id attribute of the Map element, not from the
                // first OId.
                navigator = navigator.SelectSingleNode("//c:Map/@m:Id", NamespaceManager.Manager);
                string rootIdString = navigator.Value;
                Guid rootId = new Guid(Convert.FromBase64String(rootIdString));

                InitializeObjectId(rootId);

                XsltArgumentList args = new XsltArgumentList();

                // Stripping adds a second mode alongside ExportForD2 rather than replacing it.
                ChannelMode[] modes = stripDenaliOnlyProperties
                    ? new ChannelMode[] { ChannelMode.ExportForD2, ChannelMode.StripDenaliOnlyProperties }
                    : new ChannelMode[] { ChannelMode.ExportForD2 };

                // The inbound result is buffered in memory so it can be parsed again and
                // reordered. The whole intermediate document is held at once.
                using (MemoryStream stream = new MemoryStream())
                {
                    using (InboundContext context = this.CreateInboundContext(rootId, modes))
                    {
                        args.AddExtensionObject(MapChannel.BaseNamespaceUri, context);
                        args.AddExtensionObject(MapChannel.InboundBaseNamespaceUri, context);
                        args.AddParam(MapChannel.RootIdParameterName, MapChannel.BaseNamespaceUri, rootIdString);

                        // The context is disposed before the buffered output is read back.
                        this.InboundTransformation.Transform(denaliXml, args, stream);
                    }

                    // Writing leaves the position at the end. Without rewinding, the reader would
                    // see no content.
                    stream.Seek(0, SeekOrigin.Begin);

                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    // Whitespace is kept, together with XmlSpace.Preserve below, so text content
                    // passes to the reorder step unchanged.
                    readerSettings.IgnoreWhitespace = false;

                    // This should exist to avoid an invalid character
                    // being sent into the custom properties
                    readerSettings.CheckCharacters = true;
                    XmlReader reader = XmlReader.Create(stream, readerSettings);
                    XPathDocument doc = new XPathDocument(reader, XmlSpace.Preserve);
                    this.ReorderDalnoRixXml(doc, outputWriter);
                }
            }
        }
        #endregion

        #region ValidationEventHandler
        private static void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    Console.WriteLine("Error: {0}", e.Message);
                    break;
                case XmlSeverityType.Warning:
                    Console.WriteLine("Warning {0}", e.Message);
                    break;
                default: break;
            }
        }
        #endregion

        #region Properties

        public override bool RevertHappened
        {
            get
            {
                return base.RevertHappened;
            }
            set
            {
                // Setting this flag also mutes the channel, and clearing it unmutes the channel.
                base.RevertHappened = value;
                this.Muted = value;
            }
        }

        #endregion

        #region Channel Overrides
        /// <summary>
        /// Determines if component is at the root of the hierarchy (i.e. Map is for a MapChannel) given a unique id
        /// </summary>
        public override bool IsRoot(Guid id)
        {
            return this.DataModel.GetModelObject(id) != null;
        }

        /// <summary>
        /// Determines if the component is the top level of a "sub-hierarchy" with respect to its owning hierarchy (i.e. within a MapChannel, no components are inherited roots)
        /// </summary>
        public override bool IsInheritedRoot(Guid id)
        {
            // This always throws, so callers must not ask a map channel about inherited roots.
            throw new InvalidOperationException("Access cannot be inherited from " + this.Type + ".");
        }

        /// <summary>
        /// Returns the type of channel that this is (a MapChannel is always "Map")
        /// </summary>
        public override ChannelType Type
        {
            get { return ChannelType.Map; }
        }
        #endregion
    }
}

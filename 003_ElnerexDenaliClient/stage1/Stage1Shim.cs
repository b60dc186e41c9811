// Temporary (stage 1 of the build): stands in for Domain, MapChannel and TransformationChannel
// until the channel layer compiles. Removed when those files come into the build.
namespace Elnerex.Denali.Client
{
    public sealed class Domain
    {
        internal static object CallbackGuard = new object();
    }

    internal class ClientState
    {
    }
}

namespace Elnerex.Denali.Client.ChannelBase
{
    using System.Collections.Generic;
    using Elnerex.Denali.Client.ContextBase;

    internal abstract class TransformationChannel
    {
        private static Dictionary<string, PropertyContext> __customAttributeContexts = new Dictionary<string, PropertyContext>();

        public static Dictionary<string, PropertyContext> CustomAttributeContexts
        {
            get { return __customAttributeContexts; }
        }
    }
}

namespace Elnerex.Denali.Client.Channels
{
    using System;
    using System.Xml;
    using System.Xml.XPath;
    using Elnerex.Denali.Client.Xml.Schema;

    internal class MapChannel
    {
        public MapChannel(SchemaCache schemaCache) { }
        public void GetDenaliXmlFromDalnoRixXml(IXPathNavigable dalnoRixXml, XmlWriter outputWriter) { throw new NotSupportedException(); }
        public void GetDalnoRixXmlFromDenaliXml(IXPathNavigable denaliXml, XmlWriter outputWriter, bool strip) { throw new NotSupportedException(); }
        public void ReorderDalnoRixXml(IXPathNavigable unorderedXml, XmlWriter outputWriter) { throw new NotSupportedException(); }
    }
}

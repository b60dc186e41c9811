/*
 * Public, COM-exposed entry point of the client. Each instance owns a SchemaCache, and its add,
 * drop and initialize calls are serialized by locking the cache itself. The three XML conversion
 * methods build a fresh MapChannel over that cache on each call, without taking the lock. Logging
 * settings, cache and custom-parameter directories, the connection limit and custom attribute
 * contexts live in static or process-wide places, so setting them on one instance affects all.
 */
namespace Elnerex.Denali.Client
{
    using Elnerex.Denali.Client.Channels;
    using Elnerex.Denali.Client.ChannelBase;
    using Elnerex.Denali.Client.ContextBase;
    using Elnerex.Denali.Client.Xml.Schema;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Xml;
    using System.Xml.XPath;

    [ClassInterface(ClassInterfaceType.None), Guid("E1A521BF-0029-469F-8B51-F5C2BC438E6F")]
    public sealed class DenaliApplication : IDenaliApplication
    {
        /// <summary>
        /// The logging host and writer are shared by every instance, and exist before the first.
        /// </summary>
        private static LoggingHost __loggingHost = new LoggingHost();
        /// <summary>
        /// Static initializers run in text order, so the host above already exists when this writer
        /// is built around it; later SetLogSettings changes apply to that same host.
        /// </summary>
        private static IClientLogWriter __clientLogWriter = new ClientLogWriter(__loggingHost);
        private SchemaCache _schemaCache;

        public DenaliApplication()
        {
            this._schemaCache = new SchemaCache();
        }

        public void AddSchema(byte[] schemaBytes)
        {
            lock (this._schemaCache)
            {
                this._schemaCache.AddSchema(schemaBytes);
            }
        }

        public void DropSchemas()
        {
            lock (this._schemaCache)
            {
                this._schemaCache.DropSchemas();
            }
        }

        /// <summary>
        /// ComVisible(false) keeps members with XmlWriter and XPath parameters out of the COM
        /// surface.
        /// </summary>
        [ComVisible(false)]
        public void GetDenaliXmlFromDalnoRixXml(IXPathNavigable dalnoRixXml, XmlWriter outputWriter)
        {
            // Each call gets its own MapChannel; only the schema cache is shared between calls.
            MapChannel channel = new MapChannel(this._schemaCache);
            channel.GetDenaliXmlFromDalnoRixXml(dalnoRixXml, outputWriter);
        }

        [ComVisible(false)]
        public void GetDalnoRixXmlFromDenaliXml(IXPathNavigable denaliXml, XmlWriter outputWriter, bool stripDenaliOnlyProperties)
        {
            MapChannel channel = new MapChannel(this._schemaCache);
            channel.GetDalnoRixXmlFromDenaliXml(denaliXml, outputWriter, stripDenaliOnlyProperties);
        }

        [ComVisible(false)]
        public void ReorderDalnoRixXml(IXPathNavigable unorderedXml, XmlWriter outputWriter)
        {
            MapChannel channel = new MapChannel(this._schemaCache);
            channel.ReorderDalnoRixXml(unorderedXml, outputWriter);
        }

        public void InitializeSchemas()
        {
            lock (this._schemaCache)
            {
                this._schemaCache.InitializeSchemas();
            }
        }

        public void SetCacheDirectory(string path)
        {
            CacheHost.SetCacheDirectory(path);
        }

        public void SetCustomAttributeIsPersonalized(string attributeUri, bool isPrivate)
        {
            if (isPrivate)
            {
                // Writes to a static dictionary, so the setting applies to every instance; indexer
                // assignment overwrites any existing entry for the uri.
                TransformationChannel.CustomAttributeContexts[attributeUri] = PropertyContext.Private;
            }
            else if (TransformationChannel.CustomAttributeContexts.ContainsKey(attributeUri))
            {
                TransformationChannel.CustomAttributeContexts.Remove(attributeUri);
            }
        }

        public void SetCustomParametersPath(string path)
        {
            CustomParametersHost.SetCustomParametersDirectory(path);
            // Runs after the directory is set, so the limit is read from the new parameters or
            // falls back to the default; it changes the connection limit for the whole process.
            System.Net.ServicePointManager.DefaultConnectionLimit = CustomParametersHost.GetInt(CustomParameterNames.ConnectionLimit, CustomParameterDefaults.ConnectionLimit);
        }

        public void SetExternalBinariesDirectory(string path)
        {
            CacheHost.SetExternalBinariesDirectory(path);
        }

        public void SetLogSettings(string logDirectoryPath, bool isEnabled, bool isIncludeAll, LogLevel logLevel, IStringList includedCategoryList, IStringList excludedCategoryList)
        {
            __loggingHost.LogDirectoryPath = logDirectoryPath;
            __loggingHost.Enabled = isEnabled;
            __loggingHost.IncludeAll = isIncludeAll;
            __loggingHost.LogLevel = logLevel;
            // A null list leaves the previously set categories in place rather than clearing them.
            if (includedCategoryList != null)
            {
                __loggingHost.IncludedCategories = includedCategoryList.GetArray();
            }
            if (excludedCategoryList != null)
            {
                __loggingHost.ExcludedCategories = excludedCategoryList.GetArray();
            }
        }

        [ComVisible(false)]
        internal SchemaCache SchemaCache =>
            this._schemaCache;

        /// <summary>
        /// Static access for internal classes such as ModelRelationship.
        /// </summary>
        [ComVisible(false)]
        internal static IClientLogWriter LogWriter =>
            __clientLogWriter;
    }
}

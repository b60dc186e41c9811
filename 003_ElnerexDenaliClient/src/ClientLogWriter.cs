using System;
using System.Net;
using System.Text;
using System.IO;
using System.Xml;

namespace Elnerex.Denali.Client
{
    /// <summary>
    /// This class wraps log enries in a way that is specific to the Clinent
    /// and NOT specific to the underlying Logging service provider.
    /// </summary>
    internal class ClientLogWriter : IClientLogWriter, ILoggingHost
    {
        #region Constructors

        /// <summary>
        /// Constructor that takes the argument for the logWriter paramater.
        /// </summary>
        /// <param name="logWriter">The logging service provider.</param>
        internal ClientLogWriter(ILoggingHost logWriter)
        {
            _logWriter = logWriter;
        }

        #endregion

        #region ILoggingHost members

        /// <summary>
        /// 100 * 1024 = 102,400 characters. Longer entries are replaced by a size notice.
        /// </summary>
        const int MaxMessage = 100 * 1024;

        public void Log(LogLevel logLevel, string entryType, LogEntryFormatterCallback logEntryFormatterCallback)
        {
            _logWriter.Log(logLevel, entryType, logEntryFormatterCallback);
        }

        #endregion

        /// <summary>
        /// Log an Exception.
        /// </summary>
        /// <param name="e">The Exception to be logged.</param>
        /// <param name="logLevel">The level of importantance assocated with the passed in Exception.</param>
        public void LogException(Exception e, LogLevel logLevel)
        {
            // create xml stream and xmlwriter to format LogEntry Message
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Indent = false;
            settings.Encoding = Encoding.UTF8;
            // Fragment conformance allows several top-level elements (Type, Status, Trace,
            // Message) with no single root.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            XmlWriter writer;
            using (MemoryStream stream = new MemoryStream())
            {
                // The inner using disposes the writer, which flushes it into the stream before the
                // stream is rewound and read.
                using (writer = XmlTextWriter.Create(stream, settings))
                {
                    writer.WriteElementString("Type", e.GetType().Name);
                    WebException webException = e as WebException;
                    if (webException != null)
                    {
                        writer.WriteElementString("Status", webException.Status.ToString());
                        if (webException.Response != null)
                        {
                            // Response.ToString() records only the response's type name, not its
                            // content.
                            writer.WriteElementString("Response", webException.Response.ToString());
                        }
                    }
                    writer.WriteElementString("Trace", e.StackTrace);
                    writer.WriteStartElement("Message");
                    // The message goes into CDATA so that markup characters in it do not need
                    // escaping.
                    writer.WriteCData(e.Message);
                    writer.WriteEndElement();
                }

                // Rewind back to the beginning of the memory string
                stream.Seek(0, SeekOrigin.Begin);

                // pass to LogWriter
                _logWriter.Log(logLevel, "Exception", () => LogFormatter.LogWithType(logLevel, GetLoggableEntry(new StreamReader(stream).ReadToEnd()), "Exception"));
            }
        }

        static string GetLoggableEntry(string entry)
        {
            // Compares the length in characters, not in encoded bytes.
            if (entry.Length > MaxMessage)
            {
                return string.Format("Log entry is too long - size is {0}", entry.Length);
            }
            return entry;
        }

        #region Private variables

        ILoggingHost _logWriter;

        #endregion
    }
}

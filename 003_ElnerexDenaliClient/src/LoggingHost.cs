namespace Elnerex.Denali.Client
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Importance of a log entry. An entry is written when its level is at or below the level set
    /// through SetLogSettings.
    /// </summary>
    public enum LogLevel
    {
        LogError = 0,
        LogInfo = 1,
        LogDebug = 2
    }

    /// <summary>
    /// Builds the text of a log entry. It is called only when the entry passes the filter.
    /// </summary>
    public delegate string LogEntryFormatterCallback();

    /// <summary>
    /// Receives log entries with their level and category.
    /// </summary>
    public interface ILoggingHost
    {
        void Log(LogLevel logLevel, string entryType, LogEntryFormatterCallback logEntryFormatterCallback);
    }

    /// <summary>
    /// Writes the log file into LogDirectoryPath, filtered by Enabled, LogLevel and the categories.
    /// </summary>
    internal class LoggingHost : ILoggingHost
    {
        internal const string LogFileName = "Elnerex.Denali.Client.log";

        private static readonly object __fileGuard = new object();

        private string[] _includedCategories = new string[0];
        private string[] _excludedCategories = new string[0];

        public string LogDirectoryPath { get; set; }

        public bool Enabled { get; set; }

        /// <summary>
        /// True logs every category but the excluded ones; false logs only the included ones.
        /// </summary>
        public bool IncludeAll { get; set; }

        public LogLevel LogLevel { get; set; }

        public string[] IncludedCategories
        {
            get { return _includedCategories; }
            set { _includedCategories = value ?? new string[0]; }
        }

        public string[] ExcludedCategories
        {
            get { return _excludedCategories; }
            set { _excludedCategories = value ?? new string[0]; }
        }

        public bool IsLogged(LogLevel logLevel, string entryType)
        {
            if (!Enabled || string.IsNullOrEmpty(LogDirectoryPath) || logLevel > LogLevel)
            {
                return false;
            }
            if (Array.IndexOf(_excludedCategories, entryType) >= 0)
            {
                return false;
            }
            return IncludeAll || Array.IndexOf(_includedCategories, entryType) >= 0;
        }

        public void Log(LogLevel logLevel, string entryType, LogEntryFormatterCallback logEntryFormatterCallback)
        {
            if (!IsLogged(logLevel, entryType))
            {
                return;
            }
            string entry = logEntryFormatterCallback();
            lock (__fileGuard)
            {
                Directory.CreateDirectory(LogDirectoryPath);
                File.AppendAllText(Path.Combine(LogDirectoryPath, LogFileName), entry + Environment.NewLine, Encoding.UTF8);
            }
        }
    }

    /// <summary>
    /// Formats the one-line log entries.
    /// </summary>
    internal static class LogFormatter
    {
        public static string LogWithType(LogLevel logLevel, string message, string entryType)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} {1} [{2}] ({3}) {4}",
                DateTime.Now, logLevel, entryType, Thread.CurrentThread.ManagedThreadId, message);
        }

        public static string LogWithDescription(LogLevel logLevel, string message, string entryType, string description)
        {
            return description == message ? LogWithType(logLevel, message, entryType) : LogWithType(logLevel, message + " - " + description, entryType);
        }

        public static string LogWithDescriptionById(LogLevel logLevel, string message, string entryType, string description, Guid id)
        {
            return LogWithDescription(logLevel, message, entryType, description) + " " + id.ToString("B");
        }
    }
}

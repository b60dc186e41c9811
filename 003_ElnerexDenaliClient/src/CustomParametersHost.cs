using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Elnerex.Denali.Client
{
    /// <summary>
    /// StartUp will look for parameters in predefined file.
    /// This file contains key,value strings
    /// key and value are separated with the first "=" in the string
    /// lines starting with "//" are treated as comments
    /// a parameter can be defined several times.
    /// key will get the value of the latest definition of this key
    /// </summary>
    public static class CustomParametersHost
    {
        private const string CustomParametersSeparator = "=";
        private const string EndKeyword = "#end"; //stop considering the file after such a line
        private const string CommentLineKeyword = "//";

        private const long ReloadDelay = 3000; //ms

        private static string __path = null;
        private static Dictionary<string, string> __customParameters;
        private static long __lastCheckTime = 0;

        public static void SetCustomParametersDirectory(string path)
        {
            __path = path;
            Load();
        }

        private static void RefreshIfNeeded()
        {
            // Reload only when more than ReloadDelay has passed since the last load; ticks are 100
            // ns, so 3000 ms is 30,000,000 ticks.
            if (__lastCheckTime + ReloadDelay * TimeSpan.TicksPerMillisecond < DateTime.Now.Ticks)
            {
                Load();
            }
        }

        private static void Load()
        {
            // A fresh dictionary is built on every load, so keys removed from the file disappear,
            // and a missing file yields an empty set.
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            string[] lines = File.Exists(__path) ? File.ReadAllLines(__path, Encoding.UTF8) : new string[0];
            foreach (string line in lines)
            {
                // Lines after an "#end" line are ignored, even if they hold valid parameters.
                if (line.StartsWith(EndKeyword))
                {
                    break;
                }

                if (!line.StartsWith(CommentLineKeyword))
                {
                    // Only the first "=" splits the line, so "a=b=c" gives key "a" and value
                    // "b=c"; lines without "=" are skipped.
                    int index = line.IndexOf(CustomParametersSeparator);
                    if (index != -1)
                    {
                        string key = line.Substring(0, index).TrimEnd(); //starting with space is a valid key
                        string value = line.Substring(index + CustomParametersSeparator.Length).TrimStart();
                        // Indexer assignment lets a later definition of the same key overwrite an
                        // earlier one.
                        parameters[key] = value;
                    }
                }
            }
            // The check time is stamped after reading, so a missing file is not rechecked until
            // ReloadDelay passes again.
            __customParameters = parameters;
            __lastCheckTime = DateTime.Now.Ticks;
        }

        public static string GetString(string parameterName, string defaultValue)
        {
            RefreshIfNeeded();
            Dictionary<string, string> parameters = __customParameters;
            if (parameters != null && parameters.ContainsKey(parameterName))
            {
                return parameters[parameterName];
            }
            return defaultValue;
        }

        public static int GetInt(string parameterName, int defaultValue)
        {
            RefreshIfNeeded();
            Dictionary<string, string> parameters = __customParameters;

            int result;
            if (parameters != null &&
                parameters.ContainsKey(parameterName) &&
                int.TryParse(parameters[parameterName], out result))
            {
                return result;
            }

            return defaultValue;
        }

        public static bool GetBool(string parameterName, bool defaultValue)
        {
            RefreshIfNeeded();
            Dictionary<string, string> parameters = __customParameters;

            bool result;
            if (parameters != null &&
                parameters.ContainsKey(parameterName) &&
                bool.TryParse(parameters[parameterName], out result))
            {
                return result;
            }

            return defaultValue;
        }
    }
}

namespace Elnerex.Denali.Client
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Where a cached binary may be used: not known yet, nowhere, in this root only, or everywhere.
    /// </summary>
    public enum CacheAvailability
    {
        Unknown,
        None,
        Local,
        Global
    }

    /// <summary>
    /// The keys of the information kept beside the cached items.
    /// </summary>
    internal static class CacheInfoKey
    {
        /// <summary>
        /// Length of a Guid in base64.
        /// </summary>
        public const int IdLength = 24;
        /// <summary>
        /// Length of a binary's hash in hex.
        /// </summary>
        public const int HashLength = 40;
        public const string ConnectionZero = "<ConnectionZero>";
        public const string ConnectionOne = "<ConnectionOne>";
        public const string Relationship = "<Relationship>";
        public const string Weights = "<Weights>";
        public const string RootIds = "<RootIds>";
        public const string GlobalHashes = "<GlobalHashes>";
        public const string LastTransactionNumber = "<LastTransactionNumber>";
    }

    /// <summary>
    /// The on-disk cache: one folder per domain, stability id and user, holding the items (by
    /// object id), the binaries (by hash) and the information kept for each of them. Binaries are
    /// handed to the host as files in the external binaries directory.
    /// </summary>
    public class CacheHost
    {
        private const string InfoExtension = ".info";

        internal static readonly object __CacheGuard = new object();
        private static string __cacheDirectory;
        private static string __externalBinariesDirectory;

        private Guid _domainId = Guid.Empty;
        private Guid _stabilityId = Guid.Empty;
        private int _userId;

        public static void SetCacheDirectory(string path)
        {
            __cacheDirectory = path;
        }

        public static void SetExternalBinariesDirectory(string path)
        {
            __externalBinariesDirectory = path;
        }

        /// <summary>
        /// The file for an external binary; without a directory set, the temporary folder is used.
        /// </summary>
        public static string BinaryPath(string name)
        {
            string directory = __externalBinariesDirectory ?? Path.Combine(Path.GetTempPath(), "Elnerex.Denali.Binaries");
            Directory.CreateDirectory(directory);
            return Path.Combine(directory, name);
        }

        public void SetDomainAndStabilityIds(Guid domainId, Guid stabilityId)
        {
            _domainId = domainId;
            _stabilityId = stabilityId;
        }

        public void SetUserId(int userId)
        {
            _userId = userId;
        }

        private string CacheDirectory
        {
            get
            {
                string root = __cacheDirectory ?? Path.Combine(Path.GetTempPath(), "Elnerex.Denali.Cache");
                return Path.Combine(Path.Combine(root, _domainId.ToString("N")), Path.Combine(_stabilityId.ToString("N"), _userId.ToString()));
            }
        }

        public string ItemPath(Guid key)
        {
            return ItemPath(key.ToString("B"));
        }

        public string ItemPath(string key)
        {
            return Path.Combine(CacheDirectory, key);
        }

        private void Write(string key, byte[] bytes)
        {
            lock (__CacheGuard)
            {
                Directory.CreateDirectory(CacheDirectory);
                File.WriteAllBytes(ItemPath(key), bytes);
            }
        }

        private byte[] Read(string key)
        {
            string path = ItemPath(key);
            lock (__CacheGuard)
            {
                if (!File.Exists(path))
                {
                    return null;
                }
                File.SetLastAccessTime(path, DateTime.Now);
                return File.ReadAllBytes(path);
            }
        }

        /// <summary>
        /// Items are kept as UTF-16 with a byte order mark, the form the channels read them in.
        /// </summary>
        public void SetItem(Guid key, string value)
        {
            Encoding encoding = Encoding.Unicode;
            byte[] preamble = encoding.GetPreamble();
            byte[] text = encoding.GetBytes(value);
            byte[] bytes = new byte[preamble.Length + text.Length];
            preamble.CopyTo(bytes, 0);
            text.CopyTo(bytes, preamble.Length);
            Write(key.ToString("B"), bytes);
        }

        public string GetItem(Guid key)
        {
            return GetItem(key.ToString("B"));
        }

        /// <summary>
        /// Returns null when the item is not cached.
        /// </summary>
        public string GetItem(string key)
        {
            byte[] bytes = Read(key);
            if (bytes == null)
            {
                return null;
            }
            using (StreamReader reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
            {
                return reader.ReadToEnd();
            }
        }

        public DateTime GetItemLastAccessedTime(string key)
        {
            string path = ItemPath(key);
            return File.Exists(path) ? File.GetLastAccessTime(path) : DateTime.MinValue;
        }

        public long GetItemSize(string key)
        {
            FileInfo file = new FileInfo(ItemPath(key));
            return file.Exists ? file.Length : 0;
        }

        public bool HasBinary(string hash)
        {
            return File.Exists(ItemPath(hash));
        }

        public byte[] GetBinary(string hash)
        {
            return Read(hash);
        }

        public void SetBinary(string hash, byte[] binary)
        {
            Write(hash, binary);
        }

        public void DropBinary(string hash)
        {
            lock (__CacheGuard)
            {
                File.Delete(ItemPath(hash));
                File.Delete(ItemPath(hash) + InfoExtension);
            }
        }

        /// <summary>
        /// The binary as a file in the external binaries directory, written from the cache when
        /// it is not there yet.
        /// </summary>
        public string GetExternalBinaryLocation(string hash)
        {
            string path = BinaryPath(hash);
            lock (__CacheGuard)
            {
                if (!File.Exists(path))
                {
                    File.WriteAllBytes(path, GetBinary(hash));
                }
            }
            return path;
        }

        public string GetExternalBinaryLocation(string hash, byte[] binary)
        {
            SetBinary(hash, binary);
            return GetExternalBinaryLocation(hash);
        }

        private Dictionary<string, string> ReadInfo(string name)
        {
            Dictionary<string, string> info = new Dictionary<string, string>();
            string path = ItemPath(name) + InfoExtension;
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0)
                    {
                        info[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                }
            }
            return info;
        }

        public void SetInfo(Guid id, string key, string value)
        {
            SetInfo(id.ToString("B"), key, value);
        }

        public void SetInfo(string name, string key, string value)
        {
            lock (__CacheGuard)
            {
                Dictionary<string, string> info = ReadInfo(name);
                info[key] = value.Replace("\r", " ").Replace("\n", " ");
                StringBuilder text = new StringBuilder();
                foreach (KeyValuePair<string, string> pair in info)
                {
                    text.Append(pair.Key).Append('\t').Append(pair.Value).Append('\n');
                }
                Directory.CreateDirectory(CacheDirectory);
                File.WriteAllText(ItemPath(name) + InfoExtension, text.ToString(), Encoding.UTF8);
            }
        }

        public string GetInfoByGuid(Guid id, string key)
        {
            return GetInfoByString(id.ToString("B"), key);
        }

        /// <summary>
        /// Returns an empty string when nothing is kept under the key.
        /// </summary>
        public string GetInfoByString(string name, string key)
        {
            lock (__CacheGuard)
            {
                string value;
                return ReadInfo(name).TryGetValue(key, out value) ? value : string.Empty;
            }
        }

        /// <summary>
        /// Removes everything cached for this domain, stability id and user.
        /// </summary>
        public void CleanCache()
        {
            lock (__CacheGuard)
            {
                if (Directory.Exists(CacheDirectory))
                {
                    Directory.Delete(CacheDirectory, true);
                }
            }
        }
    }
}

/*
 * Bundles per-call context for the client: a caller-supplied state object plus whichever of a
 * channel, channel list, object and version ids, or user id a constructor receives. It also holds
 * search criteria, a memory-pressure count and named flags. Every constructor chains to the
 * state-only one, so State is always set, and any id not passed keeps its default. Output is
 * gathered lazily: the first read of Writer creates an in-memory stream, and ContentXmlString
 * later decodes whatever was written to it.
 */
namespace Elnerex.Denali.Client
{
    using Elnerex.Denali.Client.ChannelBase;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    internal class ClientState
    {
        private long _bytesMemoryPressure;
        private Channel _channel;
        private List<Channel> _channels;
        private Dictionary<string, bool> _flags;
        private Guid _objectId;
        private object _state;
        private Guid _versionId;
        private ISearchCriteria _searchCriteria;
        private StreamWriter _writer;
        private MemoryStream _memStream;
        /// <summary>
        /// -1 marks that no user id was given; only the int constructor replaces it.
        /// </summary>
        private int _userId = -1;

        public ClientState(object state)
        {
            this._state = state;
        }

        public ClientState(object state, Channel channel) : this(state)
        {
            this._channel = channel;
            // Links the channel back to this state. Only this constructor does so; assigning the
            // Channel property later leaves the channel's CallerState untouched.
            this._channel.CallerState = this;
        }

        public ClientState(object state, Guid objectId) : this(state)
        {
            this._objectId = objectId;
        }

        public ClientState(object state, int userId) : this(state)
        {
            this._userId = userId;
        }

        public ClientState(object state, Guid objectId, Guid versionId) : this(state, objectId)
        {
            this._versionId = versionId;
        }

        public ClientState(object state, List<Channel> channels) : this(state)
        {
            this._channels = channels;
        }

        public ISearchCriteria SearchCriteria
        {
            get
            {
                return this._searchCriteria;
            }
            set
            {
                this._searchCriteria = value;
            }
        }

        public object State =>
            this._state;

        public Channel Channel
        {
            get
            {
                return this._channel;
            }
            set
            {
                this._channel = value;
            }
        }

        public ChannelHandle Handle
        {
            get
            {
                // Without a channel, callers get ChannelHandle.InvalidHandle instead of null.
                if (this._channel != null)
                {
                    return this._channel.Handle;
                }
                return ChannelHandle.InvalidHandle;
            }
        }

        public int UserId =>
            this._userId;

        public Guid ObjectId =>
            this._objectId;

        public TextWriter Writer
        {
            get
            {
                // Stream and writer are created together on first use, so ContentXmlString can
                // treat a null writer as nothing ever requested.
                if (this._writer == null)
                {
                    this._memStream = new MemoryStream();
                    this._writer = new StreamWriter(this._memStream);
                    // AutoFlush pushes each write into the memory stream at once, so
                    // ContentXmlString sees all text without an explicit Flush.
                    this._writer.AutoFlush = true;
                }
                return this._writer;
            }
        }

        public string ContentXmlString
        {
            get
            {
                if (this._writer == null)
                {
                    return null;
                }
                // GetBuffer exposes the backing array, which may be longer than the data, so only
                // Length bytes are decoded. A writer that was created but never written to yields
                // an empty string, unlike the null returned when Writer was never read.
                string str = (this._memStream.Length > 0L) ? Encoding.UTF8.GetString(this._memStream.GetBuffer(), 0, (int) this._memStream.Length) : string.Empty;
                return str;
            }
        }

        public List<Channel> Channels =>
            this._channels;

        public Guid VersionId =>
            this._versionId;

        public long BytesMemoryPressure
        {
            get
            {
                return this._bytesMemoryPressure;
            }
            set
            {
                this._bytesMemoryPressure = value;
            }
        }

        public Dictionary<string, bool> Flags
        {
            get
            {
                // Created on first access, so states that never use flags allocate no dictionary.
                if (this._flags == null)
                {
                    this._flags = new Dictionary<string, bool>();
                }
                return this._flags;
            }
        }
    }
}

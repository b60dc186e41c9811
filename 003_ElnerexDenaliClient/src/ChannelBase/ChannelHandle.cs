/*
 * Names an open channel by a number and compares handles by that number alone, so equality,
 * hashing and text all derive from it. NewHandle draws numbers from one counter shared by the
 * whole process.
 */
namespace Elnerex.Denali.Client.ChannelBase
{
    using System;
    using System.Threading;

    /// <summary>
    /// The handle by which the host names an open channel. Handles are numbered from 1; 0 is the
    /// invalid handle.
    /// </summary>
    public sealed class ChannelHandle : IEquatable<ChannelHandle>
    {
        public static readonly ChannelHandle InvalidHandle = new ChannelHandle(0);

        private static int __lastHandle;
        private readonly int _handle;

        public ChannelHandle(int handle)
        {
            _handle = handle;
        }

        internal static ChannelHandle NewHandle()
        {
            // Interlocked.Increment gives each concurrent caller a different number, and the first
            // call returns 1, so it does not match InvalidHandle.
            return new ChannelHandle(Interlocked.Increment(ref __lastHandle));
        }

        public int GetHandle
        {
            get { return _handle; }
        }

        public bool Equals(ChannelHandle other)
        {
            // Separately built handles with the same number are equal, e.g. new ChannelHandle(3)
            // equals another new ChannelHandle(3).
            return other != null && other._handle == _handle;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ChannelHandle);
        }

        public override int GetHashCode()
        {
            return _handle;
        }

        public override string ToString()
        {
            return _handle.ToString();
        }
    }
}

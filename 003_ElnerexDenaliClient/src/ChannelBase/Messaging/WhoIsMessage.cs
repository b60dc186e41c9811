using System;

namespace Elnerex.Denali.Client.ChannelBase.Messaging
{
    /// <summary>
    /// Ids is kept by reference. A null or empty array is stored as given, with no check.
    /// </summary>
    public class WhoIsMessage : Message
    {
        private int[] _ids;

        /// <summary>
        /// Initializes a new instance of the WhoIsMessage class.
        /// </summary>
        public WhoIsMessage(AsyncCallback asyncCallback, object asyncState, int[] ids)
            : base(asyncCallback, asyncState)
        {
            _ids = ids;
        }

        /// <summary>
        /// Gets the array of online ids to request user information about.
        /// </summary>
        public int[] Ids
        {
            get { return _ids; }
        }
    }
}

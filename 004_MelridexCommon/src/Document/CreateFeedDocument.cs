/*
 * Pairs a user id with a LightweightResponseFeed for serialization. Both backing fields are hidden
 * from debugger variable windows, so they can be inspected only through the properties.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class CreateFeedDocument : BaseDocument
    {
        /// <summary>
        /// Starts at -1, so a document whose user id was never assigned can be told apart from id
        /// 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int userId = -1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        LightweightResponseFeed lightweightResponseFeed;

        [DataMember]
        public int UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        [DataMember]
        public LightweightResponseFeed LightweightResponseFeed
        {
            get { return lightweightResponseFeed; }
            set { lightweightResponseFeed = value; }
        }
    }
}

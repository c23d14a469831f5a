/*
 * Holds a reduced feed record for responses: a hash, a feed id, the user's rating, the global
 * rating and tag votes, each exposed as a plain get and set data member. The backing fields are
 * hidden from the debugger, so only the properties show there.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics;

namespace Melridex.Common.Feeds
{
    [DataContract]
    public sealed class LightweightResponseFeed : IFeed
    {
        #region Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string hashUri = String.Empty;

        /// <summary>
        /// A value of -1 marks a feed id that has not been set, and both ratings start at 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int feedId = -1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int globalRating = 0;

        /// <summary>
        /// Starts empty so callers can add items without a null check. A DataContractSerializer
        /// does not run field initializers, so after deserialization this is null when the payload
        /// leaves FeedTags out.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<TagVote> feedTags = new List<TagVote>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int userRating = 0;

        #endregion Fields

        #region Properties

        [DataMember]
        public string HashUri
        {
            get { return hashUri; }
            set { hashUri = value; }
        }

        
        [DataMember]
        public int FeedID
        {
            get { return feedId; }
            set { feedId = value; }
        }

        [DataMember]
        public int UserRating
        {
            get { return userRating; }
            set { userRating = value; }
        }

        [DataMember]
        public int GlobalRating
        {
            get { return globalRating; }
            set { globalRating = value; }
        }

        [DataMember]
        public List<TagVote> FeedTags
        {
            get { return feedTags; }
            set { feedTags = value; }
        }

        #endregion Properties
        
        public LightweightResponseFeed()
        {
        }
    }
}

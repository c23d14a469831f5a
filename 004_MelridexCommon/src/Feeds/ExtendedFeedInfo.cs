/*
 * Serializable data object that groups a feed's aggregate figures with its tag votes and its
 * rating-and-comment entries, keyed by FeedID. It only stores values and computes nothing itself.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melridex.Common.Feeds
{
    /// <summary>
    /// Describes the additional info of the feed
    /// </summary>
    [DataContract]
    public sealed class ExtendedFeedInfo : IFeed
    {
        /// <summary>
        /// Keeps a reference to the given list rather than copying it. Passing null leaves
        /// RatingsAndComments null instead of the empty default.
        /// </summary>
        public ExtendedFeedInfo(List<RatingCommentUser> ratingsAndComments)
        {
            this.ratingsAndComments = ratingsAndComments;
        }
        /// <summary>
        /// -1 marks a feed id that was never set. The rating and subscriber count start at 0
        /// instead.
        /// </summary>
        private int feedID = -1;

        private int globalRating;

        private int numberOfSubscribers;

        private List<RatingCommentUser> ratingsAndComments = new List<RatingCommentUser>();

        /// <summary>
        /// Starts as an empty list so tag votes can be added without a null check. Both list fields
        /// can still be set to null through their setters.
        /// </summary>
        private List<TagVote> feedTags = new List<TagVote>();

        public ExtendedFeedInfo()
        {
        }

        [DataMember]
        public List<TagVote> FeedTags
        {
            get { return feedTags; }
            set { feedTags = value; }
        }

        [DataMember]
        public int FeedID
        {
            get { return feedID; }
            set { feedID = value; }
        }

        [DataMember]
        public int GlobalRating
        {
            get { return globalRating; }
            set { globalRating = value; }
        }

        [DataMember]
        public int NumberOfSubscribers
        {
            get { return numberOfSubscribers; }
            set { numberOfSubscribers = value; }
        }

        [DataMember]
        public List<RatingCommentUser> RatingsAndComments
        {
            get { return ratingsAndComments; }
            set { ratingsAndComments = value; }
        }
    }
}

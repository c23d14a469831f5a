/*
 * Records one byte-sized vote on a feed item, named by its hash and feed id.
 */
using System.Runtime.Serialization;

namespace Melridex.Common
{
    [DataContract]
    public sealed class UserFeedItemVote
    {
        private string hashUri = null;
        /// <summary>
        /// A byte, so a vote ranges from 0 to 255; 0 is also the default.
        /// </summary>
        private byte vote = 0;
        /// <summary>
        /// Has no initializer, so it is 0 until set; HashUri starts as null.
        /// </summary>
        private int feedId;


        [DataMember]
        public string HashUri
        {
            get { return hashUri; }
            set { hashUri = value; }
        }


        [DataMember]
        public byte Vote
        {
            get { return vote; }
            set { vote = value; }
        }

        [DataMember]
        public int FeedId
        {
            get { return feedId; }
            set { feedId = value; }
        }


        public UserFeedItemVote()
        {
        }

        public UserFeedItemVote(string hashUri, int feedId, byte vote)
        {
            this.hashUri = hashUri;
            this.feedId = feedId;
            this.vote = vote;
        }
    }
}

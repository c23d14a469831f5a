/*
 * Records whether one feed item, named by its hash and feed id, is marked read.
 */
using System.Runtime.Serialization;

namespace Melridex.Common
{
    [DataContract]
    public sealed class UserFeedItemMark
    {
        private string hashUri = null;
        private bool read = false;
        /// <summary>
        /// Has no initializer, so FeedId is 0 and HashUri is null after the parameterless
        /// constructor.
        /// </summary>
        private int feedId;


        [DataMember]
        public string HashUri
        {
            get { return hashUri; }
            set { hashUri = value; }
        }


        [DataMember]
        public bool Read
        {
            get { return read; }
            set { read = value; }
        }

        [DataMember]
        public int FeedId
        {
            get { return feedId; }
            set { feedId = value; }
        }


        public UserFeedItemMark()
        {
        }

        /// <summary>
        /// The parameter order is hash, feed id, then the read flag.
        /// </summary>
        public UserFeedItemMark(string hashUri, int feedId, bool read)
        {
            this.hashUri = hashUri;
            this.feedId = feedId;
            this.read = read;
        }
    }
}

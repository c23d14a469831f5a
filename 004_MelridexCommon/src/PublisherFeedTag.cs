/*
 * Records a tag string attached to a feed id, with a vote count. A new instance has feedId at -1,
 * tag null and votes zero.
 */
using System.Runtime.Serialization;

namespace Melridex.Common
{
    [DataContract]
    public sealed class PublisherFeedTag
    {
        int feedId = -1;
        string tag;
        int votes;

        [DataMember]
        public int FeedId
        {
            get { return feedId; }
            set { feedId = value; }
        }
        [DataMember]
        public string Tag
        {
            get { return tag; }
            set { tag = value; }
        }
        [DataMember]
        public int Votes
        {
            get { return votes; }
            set { votes = value; }
        }
    }
}

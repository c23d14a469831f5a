/*
 * Serializable document that carries a vote count for one feed item, given by its integer id.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class VoteDocument : BaseDocument
    {
        /// <summary>
        /// Both values start at -1, so a document built with the parameterless constructor reports
        /// -1 for each until it is set.
        /// </summary>
        private int feedItemId = -1;
        private int votes = -1;

        public VoteDocument(int feedItemId, int votes)
        {
            this.feedItemId = feedItemId;
            this.votes = votes;
        }

        [DataMember]
        public int FeedItemId
        {
            get { return feedItemId; }
            set { feedItemId = value; }
        }

        [DataMember]
        public int Votes
        {
            get { return votes; }
            set { votes = value; }
        }

        public VoteDocument()
        {

        }
    }
}

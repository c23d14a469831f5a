using System.Runtime.Serialization;

namespace Melridex.Common.Document
{
    /// <summary>
    /// This class represents the answer for Request/Response RateFeedStoryRequest and MarkFeedStoriesAsRead.
    /// </summary>
    [DataContract]
    public sealed class MarkStatusDocument : BaseDocument
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public MarkStatusDocument(bool markAsReadSuccess, bool votingSuccess)
            : base()
        {
            // The two flags are independent, so a reply can report the read mark succeeding while
            // the vote failed, or the other way round.
            this.markAsReadSuccess = markAsReadSuccess;
            this.votingSuccess = votingSuccess;
        }

        /// <summary>
        /// The default constructor.
        /// </summary>
        public MarkStatusDocument()
            : base()
        {
        }

        /// <summary>
        /// Both flags default to false, so a document built with the parameterless constructor
        /// reports neither action as successful.
        /// </summary>
        private bool markAsReadSuccess;
        private bool votingSuccess;

        /// <summary>
        /// Is story successfully marked as read.
        /// </summary>
        [DataMember]
        public bool MarkAsReadSuccess
        {
            get { return markAsReadSuccess; }
            set { markAsReadSuccess = value; }
        }

        /// <summary>
        /// Is story successfully rated.
        /// </summary>
        [DataMember]
        public bool VotingSuccess
        {
            get { return votingSuccess; }
            set { votingSuccess = value; }
        }
    }
}

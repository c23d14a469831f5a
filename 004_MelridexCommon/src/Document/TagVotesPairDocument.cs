using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melridex.Common.Document
{
    /// <summary>
    /// This class represents the answer for Request/Response GetTagVoutesPair.
    /// </summary>
    [DataContract]
    public sealed class TagVotesPairDocument : BaseDocument
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        /// <param name="tagVotesPairs">List of TagVote.</param>
        public TagVotesPairDocument(List<TagVote> tagVotesPairs)
            : base()
        {
            // Stored by reference; a null list passes through unchanged and is sent as null.
            this.tagVotesPairs = tagVotesPairs;
        }

        /// <summary>
        /// The default constructor.
        /// </summary>
        public TagVotesPairDocument()
            : base()
        {
        }

        private List<TagVote> tagVotesPairs;

        /// <summary>
        /// List of TagVote.
        /// </summary>
        [DataMember]
        public List<TagVote> TagVotesPairs
        {
            // Null unless set, since the parameterless constructor leaves this field unassigned.
            get { return tagVotesPairs; }
            set { tagVotesPairs = value; }
        }
    }
}

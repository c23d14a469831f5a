/*
 * Pairs a tag string with a vote count.
 */
using System;
using System.Runtime.Serialization;

namespace Melridex.Common
{
    /// <summary>
    /// Marked both [Serializable] and [DataContract], so it works with runtime serialization as
    /// well as DataContractSerializer.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class TagVote
    {
        private string tag;
        private int votes;
        [DataMember]
        public string Tag
        {
            set { tag = value; }
            get { return tag; }
        }
        [DataMember]
        public int Votes
        {
            set { votes = value; }
            get { return votes; }
        }

        public TagVote()
        {
        }

        /// <summary>
        /// The arguments come in the order tag, then votes.
        /// </summary>
        public TagVote(string tag, int votes)
        {
            this.votes = votes;
            this.tag = tag;
        }
    }
}

/*
 * Serializable form that batches vote entries and mark-as-read entries for user feed items into
 * two lists. Both lists start empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class MarkForm : BaseForm
    {
        private List<UserFeedItemVote> votings = new List<UserFeedItemVote>();
        private List<UserFeedItemMark> markAsReads = new List<UserFeedItemMark>();

        [DataMember]
        public List<UserFeedItemVote> Votings
        {
            get { return votings; }
            set { votings = value; }
        }
        [DataMember]
        public List<UserFeedItemMark> MarkAsReads
        {
            get { return markAsReads; }
            set { markAsReads = value; }
        }

        /// <summary>
        /// Reports only the list sizes. For example, three votes and no reads give "Votings: 3;
        /// MarkAsReads: 0". Setting either list to null makes this throw NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            return "Votings: " + votings.Count + "; MarkAsReads: " + markAsReads.Count;
        }
    }
}

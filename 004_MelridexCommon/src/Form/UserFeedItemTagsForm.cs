/*
 * Serializable form that carries a list of user tags together with a hash URI and a feed id.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class UserFeedItemTagsForm : BaseForm
    {
        private string hashUri = string.Empty;
        private List<string> userTags = new List<string>();
        /// <summary>
        /// A feed id of -1 is what the form carries if FeedId is never set.
        /// </summary>
        private int feedId = -1;

        [DataMember]
        public int FeedId
        {
            get { return feedId; }
            set { feedId = value; }
        }
        [DataMember]
        public string HashUri
        {
            get { return hashUri; }
            set { hashUri = value; }
        }
        [DataMember]
        public List<string> UserTags
        {
            get { return userTags; }
            set { userTags = value; }
        }

        /// <summary>
        /// Only the hash URI is included. The tags and feed id are left out of the text.
        /// </summary>
        public override string ToString()
        {
            return "hashUri: " + hashUri;
        }
    }
}

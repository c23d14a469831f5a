/*
 * Serializable document that carries a list of UserSimilarityPair entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common.User;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class UserSimilarityListDocument : BaseDocument
    {
        /// <summary>
        /// No initializer, so the list is null until it is set.
        /// </summary>
        private List<UserSimilarityPair> userSimilarities;
        [DataMember]
        public List<UserSimilarityPair> UserSimilarities
        {
            get { return userSimilarities; }
            set { userSimilarities = value; }
        }

        public UserSimilarityListDocument(List<UserSimilarityPair> userSimilarities)
        {
            this.userSimilarities = userSimilarities;
        }

        public UserSimilarityListDocument()
        {

        }
    }
}

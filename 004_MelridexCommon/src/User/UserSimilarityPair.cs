/*
 * Pairs a User with a decimal similarity score as a serializable value type.
 */
using System.Runtime.Serialization;
using System.Diagnostics;

namespace Melridex.Common.User
{
    [DataContract]
    public struct UserSimilarityPair
    {
        public UserSimilarityPair(decimal similarity, User user)
        {
            this.similarity = similarity;
            this.user = user;
        }

        /// <summary>
        /// Public fields stand in for properties. A default-constructed pair has similarity 0 and a
        /// null user.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DataMember]
        public decimal similarity;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DataMember]
        public User user;
    }
}

using System.Runtime.Serialization;
using Melridex.Common.User;

namespace Melridex.Common
{
    /// <summary>
    /// This class represents request for creating Authorized Friendship.
    /// </summary>
    [DataContract]
    public sealed class AuthRequest
    {
        /// <summary>
        /// The user credentials (public profile that user wants to send to friend).
        /// </summary>
        private Friend friend;

        /// <summary>
        /// Personal message that user wants to add for his/ her friend.
        /// </summary>
        private string personalMessage;

        /// <summary>
        /// The user credentials (public profile that user wants to send to friend).
        /// </summary>
        [DataMember]
        public Friend Friend
        {
            get
            {
                // Null until set by a constructor or by the setter; the parameterless constructor
                // assigns nothing.
                return friend;
            }
            set
            {
                friend = value;
            }
        }

        /// <summary>
        /// Personal message that user wants to add for his/ her friend.
        /// </summary>
        [DataMember]
        public string PersonalMessage
        {
            get
            {
                // May be null or empty when the request carries no personal message.
                return personalMessage;
            }
            set
            {
                personalMessage = value;
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AuthRequest()
        {

        }

        /// <summary>
        /// For creating simple request for authorized friendship.
        /// </summary>
        /// <param name="friend">The user credentials (public profile that user wants to send to friend).</param>
        public AuthRequest(Friend friend)
        {
            // The personal message stays null with this constructor, and a null message is
            // serialized as null.
            this.friend = friend;
        }

        /// <summary>
        /// For sending request for authorized friendship with personal message.
        /// </summary>
        /// <param name="friend">The user credentials (public profile that user wants to send to friend).</param>
        /// <param name="personalMessage">Personal message that user wants to add for his/ her friend.</param>
        public AuthRequest(Friend friend, string personalMessage)
        {
            // Neither argument is checked, so a null friend or message is accepted and sent as it
            // is.
            this.friend = friend;
            this.personalMessage = personalMessage;
        }
    }
}

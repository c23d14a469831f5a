/*
 * Serializable form that names a user by id, with a personal message, for an add-friend request.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class AddFriendForm : BaseForm
    {
        private int userId;
        private string personalMessage;

        [DataMember]
        public int UserId
        {
            set { userId = value; }
            get { return userId; }
        }
        [DataMember]
        public string PersonalMessage
        {
            set { personalMessage = value;  }
            get { return personalMessage; }
        }
    }
}

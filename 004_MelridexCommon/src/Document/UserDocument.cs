/*
 * Wraps one User.User for serialization; the parameterless constructor leaves User null, the other
 * stores the given reference.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class UserDocument : BaseDocument
    {
        User.User user;

        [DataMember]
        public User.User User
        {
            get { return user; }
            set { user = value; }
        }
        public UserDocument(User.User user)
        {
            this.user = user;
        }
        public UserDocument()
        {
        }
    }
}

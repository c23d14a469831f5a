/*
 * Serializable document that carries a list of users.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common.User;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class UserListDocument : BaseDocument
    {
        /// <summary>
        /// The type is written as Common.User.User because inside Melridex.Common a bare User would
        /// resolve to the Melridex.Common.User namespace, not the class.
        /// </summary>
        private List<Common.User.User> userList;
        [DataMember]
        public List<Common.User.User> UserList
        {
            get { return userList; }
            set { userList = value; }
        }

        public UserListDocument(List<Common.User.User> userList)
        {
            this.userList = userList;
        }

        public UserListDocument()
        {

        }
    }
}

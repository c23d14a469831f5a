/*
 * A share item that wraps a User. Clone returns the base clone cast to ShareUser, so whatever
 * ShareItem.Clone carries over, including the user, is kept as is.
 */
using System;
using System.Runtime.Serialization;
using Melridex.Common.User;

namespace Melridex.Common.Share
{
    [Serializable]
    [DataContract]
    public sealed class ShareUser : ShareItem, ICloneable
    {
        private User.User user = null;

        
        [DataMember]
        public User.User User
        {
            get { return user; }
            set { user = value; }
        }



        public ShareUser()
        {
        }

        public override object Clone()
        {
            ShareUser tmp = (ShareUser)base.Clone();
            return tmp;
        }
    }
}

/*
 * Base data object for shared items, recording who sent an item and when. Derived share types
 * listed as known can travel wherever a ShareItem is declared, and Clone copies any of them as
 * their own type.
 */
using System;
using System.Runtime.Serialization;

namespace Melridex.Common.Share
{
    [DataContract]
    [KnownType(typeof(ShareFeed))]
    [KnownType(typeof(ShareFeedItem))]
    [KnownType(typeof(ShareUser))]
    public class ShareItem : ICloneable
    {
        public ShareItem()
        {
        }

        /// <summary>
        /// -1 means no sender has been set.
        /// </summary>
        private int senderUserId = -1;

        [DataMember]
        public int SenderUserId
        {
            get { return senderUserId; }
            set { senderUserId = value; }
        }

        /// <summary>
        /// Stamped with the UTC time at construction. DataContractSerializer does not run field
        /// initializers, so a deserialized item holds the payload value or DateTime's default.
        /// </summary>
        private DateTime sentDateTime = DateTime.UtcNow;

        [DataMember]
        public DateTime SentDateTime
        {
            get { return sentDateTime; }
            set { sentDateTime = value; }
        }

        public override String ToString()
        {
            return "senderUserId: " + senderUserId + ", sentDateTime: " + sentDateTime;
        }

        /// <summary>
        /// MemberwiseClone copies the runtime type, so a derived item clones as itself. The copy is
        /// shallow and shares any reference fields that a subclass adds.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone() as ShareItem;
        }
    }
}

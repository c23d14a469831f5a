/*
 * A User seen as someone's friend. It adds a group id and flags for approval from each side,
 * invisibility and tracking, all as plain data members hidden from the debugger.
 */
using System.Runtime.Serialization;
using System.Diagnostics;

namespace Melridex.Common.User
{
    [DataContract]
    public sealed class Friend : User
    {
        // Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private short groupId = 0;

        /// <summary>
        /// Both approval flags start false, so a Friend built with the parameterless or copy
        /// constructor is unapproved on both sides until they are set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool approvedByMe = false;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool approvedByFriend = false;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool invisible = false;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool track = false;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool friendAllowsTracking = false;


        // Properties
        [DataMember]
        public short GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        [DataMember]
        public bool ApprovedByMe
        {
            get { return approvedByMe; }
            set { approvedByMe = value; }
        }

        [DataMember]
        public bool ApprovedByFriend
        {
            get { return approvedByFriend; }
            set { approvedByFriend = value; }
        }

        [DataMember]
        public bool Invisible
        {
            get { return invisible; }
            set { invisible = value; }
        }

        [DataMember]
        public bool Track
        {
            get { return track; }
            set { track = value; }
        }

        [DataMember]
        public bool FriendAllowsTracking
        {
            get { return friendAllowsTracking; }
            set { friendAllowsTracking = value; }
        }


        // Constructors
        public Friend()
        {
        }

        /// <summary>
        /// The base constructor already stores id; the assignment through ID writes the same value
        /// again.
        /// </summary>
        public Friend(int id)
            : base(id)
        {
            base.ID = id;
        }

        /// <summary>
        /// Copies only the profile fields of user. The friend fields keep their defaults: group 0
        /// and every flag false.
        /// </summary>
        public Friend(User user) : base(user) { }
    }
}

/*
 * Serializable set of five integer counters: the caller's subscribed feeds plus community-wide
 * user and feed figures. The System.ComponentModel attributes give each property a description,
 * mark it read-only and place it under "My Data" or "Community", which property grids use for
 * display. ReadOnly(true) affects only such display; the setters still work in code.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Melridex.Common
{
    [DataContract]
    public sealed class Statistics
    {
        private int subscribedFeeds;
        private int usersOnline;
        private int usersRegistered;
        private int feedsIndexed;
        /// <summary>
        /// Stored as an int, so an average cannot carry a fractional part.
        /// </summary>
        private int feedsProUserAvg;

       

        /// <summary>
        /// This is the one counter in the "My Data" category; the other four are under "Community".
        /// </summary>
        [DataMember, Description("Number of feeds you are subscribed to."), ReadOnly(true), Category("My Data")]
        public int SubscribedFeeds
        {
            get { return subscribedFeeds; }
            set { subscribedFeeds = value; }
        }

        [DataMember, Description("Number of users currently online."), ReadOnly(true), Category("Community")]
        public int UsersOnline
        {
            get { return usersOnline; }
            set { usersOnline = value; }
        }

        [DataMember, Description("Number of users registered."), ReadOnly(true), Category("Community")]
        public int UsersRegistered
        {
            get { return usersRegistered; }
            set { usersRegistered = value; }
        }

        [DataMember, Description("Number of feeds indexed by Melridex."), ReadOnly(true), Category("Community")]
        public int FeedsIndexed
        {
            get { return feedsIndexed; }
            set { feedsIndexed = value; }
        }

        [DataMember, Description("Average number of feeds pro user."), ReadOnly(true), Category("Community")]
        public int FeedsProUserAvg
        {
            get { return feedsProUserAvg; }
            set { feedsProUserAvg = value; }
        }

    }
    
}

/*
 * Holds the data passed with friend-authentication notifications, plus two plain holders for
 * feed-explorer and buzz-analysis settings. Both notification classes derive from NotifyEventArgs.
 * The request variant is filled in through its setters after construction. The granted/denied
 * variant takes its values only through its constructor and exposes them read-only. The settings
 * types carry no logic, and BuzzSetting starts with small non-zero defaults.
 */
namespace Melridex.ClientLib.Common
{
    using System;
    using Melridex.Common.User;
    
    #region xml serialized EventArgs
    
    public sealed class RequestAuthenticationEventArgs : NotifyEventArgs
    {
        /// <summary>
        /// Starts as an empty string rather than null, so readers get a non-null message unless a
        /// caller assigns null.
        /// </summary>
        private string personalMessage = string.Empty;
        /// <summary>
        /// Stays null until a caller assigns it through the setter.
        /// </summary>
        private Friend friend;

        public string PersonalMessage
        {
            get { return this.personalMessage; }
            set { this.personalMessage = value; }
        }

        public Friend Friend
        {
            get { return this.friend; }
            set { this.friend = value; }
        }

        public RequestAuthenticationEventArgs() : base() { }
    }

    public sealed class GrantedDeniedAuthenticationEventArgs : NotifyEventArgs
    {
        private int friendId;
        private bool granted;

        public int FriendId
        {
            get { return this.friendId; }
        }

        public bool Granted
        {
            get { return this.granted; }
        }

        /// <summary>
        /// The friend id and decision can only be set here; no setters exist, so the values are
        /// fixed for the object's lifetime.
        /// </summary>
        public GrantedDeniedAuthenticationEventArgs(int friendId, bool granted) : base()
        {
            this.friendId = friendId;
            this.granted = granted;
        }
    }
    
    #endregion
    
    #region data EventArgs
        
    /// <summary>
    /// As a struct, a default instance has zero days, zero minutes and tracking off, and each
    /// assignment copies the values.
    /// </summary>
    public struct FeedExplorerSetting
    {
        private int exploreLastDays;
        private int exploreIntervalMinutes;
        private bool trackStoriesUpdates;
   
        public int ExploreLastDays { get { return this.exploreLastDays; } set { this.exploreLastDays = value; } }

        public int ExploreIntervalMinutes { get { return this.exploreIntervalMinutes; } set { this.exploreIntervalMinutes = value; } }

        public bool TrackStoriesUpdates { get { return this.trackStoriesUpdates; } set { this.trackStoriesUpdates = value; } }
    }

    public sealed class BuzzSetting
    {
        public int AnalyzeBuzzPeriodDays { get { return this.analyzeBuzzPeriodDays; } set { this.analyzeBuzzPeriodDays = value; } }

        public int MinBuzzSources { get { return this.minBuzzSources; } set { this.minBuzzSources = value; } }

        /// <summary>
        /// These defaults of 3 days and 1 source apply only through the parameterless constructor;
        /// the two-argument constructor replaces them without range checks.
        /// </summary>
        private int analyzeBuzzPeriodDays = 3;
        private int minBuzzSources = 1;

        public BuzzSetting() { }

        public BuzzSetting(int analyzeBuzzPeriodDays, int minBuzzSources)
        {
            this.analyzeBuzzPeriodDays = analyzeBuzzPeriodDays;
            this.minBuzzSources = minBuzzSources;
        }
    }
    
    #endregion
}

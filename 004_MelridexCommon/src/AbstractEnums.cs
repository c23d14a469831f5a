using System.Runtime.Serialization;

namespace Melridex.Common
{
    /// <summary>
    /// These propereties shows what protocol is used for Melridex Communication.
    /// </summary>
    [DataContract]
    public enum ClientProtocol
    {
        /// <summary>
        /// WsHttp.
        /// </summary>
        [EnumMember]
        WsHttp,

        /// <summary>
        /// BasicHttp.
        /// </summary>
        [EnumMember]
        BasicHttp,

        /// <summary>
        /// NetTcp.
        /// </summary>
        [EnumMember]
        NetTcp
    }

    /// <summary>
    /// These propereties represents visibililty types.
    /// </summary>
    [DataContract]
    public enum PrivacyVisibility
    {        
        /// <summary>
        /// Not visible to anybody.
        /// </summary>
        [EnumMember]
        None,

        /// <summary>
        /// Visible to all, including anonymous.
        /// </summary>
        [EnumMember]
        All,

        /// <summary>
        /// Visible to friends only. Ignored in users profile. Reserved for future use.
        /// </summary>
        [EnumMember]
        FriendsOnly,

        VisibleToAll = All,

        VisibleToFriends = FriendsOnly,

        AllUsers = All
    }

    /// <summary>
    /// These properies represents birthday visibility.
    /// </summary>
    [DataContract]
    public enum BirthdayVisibility
    {
        /// <summary>
        /// NONE.
        /// </summary>
        [EnumMember]
        None,

        /// <summary>
        /// VISIBLE.
        /// </summary>
        [EnumMember]
        Visible,

        /// <summary>
        /// DAY_MONTH_ONLY.
        /// </summary>
        [EnumMember]        
        DayMonthOnly,

        /// <summary>
        /// HIDDEN.
        /// </summary>
        [EnumMember]        
        Hidden,

        VisibleFull = Visible,

        VisibleDayMonth = DayMonthOnly,

        VisibleNever = Hidden
    }

    /// <summary>
    /// List of available levels of changes.
    /// </summary>
    [DataContract]
    public enum ChangeType
    {
        /// <summary>
        /// New feature.
        /// </summary>
        [EnumMember]
        NewFeature,

        /// <summary>
        /// Improved feature.
        /// </summary>
        [EnumMember]
        ImprovedFeature,

        /// <summary>
        /// Bug fixing.
        /// </summary>
        [EnumMember]
        BugFix,

        New = NewFeature,

        Improved = ImprovedFeature
    };

    /// <summary>
    /// The enum of ReadStories application modes.
    /// </summary>
    [DataContract]
    public enum ReadStoriesMode
    {
        /// <summary>
        /// The default application mode.
        /// </summary>
        [EnumMember]
        Default,

        /// <summary>
        /// The Browser.
        /// </summary>
        [EnumMember]
        Browser,

        /// <summary>
        /// The Viewer.
        /// </summary>
        [EnumMember]
        Viewer,

        ReadInFlowViewer = Default,

        ReadOnline = Browser,

        ReadInTextViewer = Viewer
    }

    /// <summary>
    /// Unlike ReadStoriesMode, the first member here is Auto rather than Default; both enums keep
    /// Browser and Viewer in the same positions.
    /// </summary>
    [DataContract]
    public enum ReadStoriesGlobalMode
    {
        /// <summary>
        /// The auto mode (not temporary).
        /// </summary>
        [EnumMember]
        Auto,

        /// <summary>
        /// The Browser.
        /// </summary>
        [EnumMember]
        Browser,

        /// <summary>
        /// The Viewer.
        /// </summary>
        [EnumMember]
        Viewer
    }

    /// <summary>
    /// Member order sets the underlying values, so ByVoting is 0 and is the default when nothing is
    /// chosen.
    /// </summary>
    [DataContract]
    public enum SimilarUsersViewMode
    {
        [EnumMember]
        ByVoting,

        [EnumMember]
        BySubscriptions,

        ByInterest = ByVoting,

        BySubscription = BySubscriptions,

        VotedFeeds = ByVoting,

        Feeds = BySubscriptions,

        Voting = ByVoting,

        Subscription = BySubscriptions
    }

    /// <summary>
    /// Insert new members only at the end, since moving one changes the numbers of those after it.
    /// </summary>
    [DataContract]
    public enum ClientType
    {
        /// <summary>
        /// Numbering starts at 1, so an unset ClientType field holds 0, which matches no named
        /// member; the later members are 2 and 3.
        /// </summary>
        [EnumMember]
        DesktopApplication = 1,

        [EnumMember]
        WebApplication,

        [EnumMember]
        MceApplication,

        FeedDotNet = DesktopApplication,

        Win = DesktopApplication
    }
}

/*
 * Holds the string names that identify service operations, grouped by area under the summary
 * comments. The struct has only static fields, so an instance carries no data and the names are
 * read straight from the type. A field's name and its string value do not always match. For
 * example, FEED_OPML_Import holds "OpmlImport", and PUBLISHER_CheckUpdates holds
 * "CheckPublisherUpdates".
 */
namespace Melridex.Common
{
    /// <summary>
    /// Represents the names of all methods as strings that the Client can call
    /// </summary>
    public struct MethodNames
    {
        /// <summary>
        /// MELRIDEX CLASS 
        /// </summary>
        public static string ACCOUNT_INIT = "InitAccount";

        /// <summary>
        /// USER CLASS
        /// </summary>
        public static string USER_GetUser = "GetUser";
        /// <summary>
        /// These fields are static but not readonly, so assigning any of them changes the name that
        /// every caller in the process sees from then on.
        /// </summary>
        public static string USER_RegisterNewUser = "RegisterNewUser";
        public static string USER_NicknameExists = "NicknameExists";
        public static string USER_Logout = "Logout";
        public static string USER_GetNumberOfUsersOnline = "GetNumberOfUsersOnline";
        public static string USER_GetOwnProfile = "GetOwnProfile";
        public static string USER_SaveOwnProfile = "SaveOwnProfile";
        public static string USER_ChangePassword = "ChangePassword";
        /// <summary>
        /// The value is used exactly as spelled, so any change to its spelling changes the string
        /// sent with the call.
        /// </summary>
        public static string USER_RetriveUserData = "RetriveUserData";
        public static string USER_SearchUsers = "SearchUsers";
        public static string USER_GetSomebodiesFriends = "GetSomebodiesFriends";

        /// <summary>
        /// FEED CLASS
        /// </summary>
        public static string FEED_CreateFeed = "CreateFeed";
        public static string FEED_GetFeedInfoFromUri = "GetFeedInfoFromUri";
        public static string FEED_RemoveUserFeed = "RemoveUserFeed";
        public static string FEED_GetFeed = "GetFeed";
        /// <summary>
        /// These two values differ only by the Count suffix, so each must be picked deliberately.
        /// </summary>
        public static string FEED_GetMainListAnonym = "GetMainListAnonym";
        public static string FEED_GetMainListAnonymCount = "GetMainListAnonymCount";
        public static string FEED_GetUserHistory = "GetUserHistory";
        public static string FEED_UpdateUserFeed = "UpdateUserFeed";
        public static string FEED_GetExtendedFeedInfo = "GetExtendedFeedInfo";
        public static string FEED_GetRecommendedFeedItems = "GetRecommendedFeedItems";
        public static string FEED_GetUsersWithSimilarInterests = "GetUsersWithSimilarInterests";
        public static string FEED_GetFeedsUserMayBeInterestedIn = "GetFeedsUserMayBeInterestedIn";
        public static string FEED_GetFeedsFromHotFeedTags = "GetFeedsFromHotFeedTags";
        public static string FEED_MarkUserFeedItem = "MarkUserFeedItem";
        public static string FEED_GetUsersWhoReadThisFeed = "GetUsersWhoReadThisFeed";
        public static string FEED_GetUserSubscriptions = "GetUserSubscriptions";
        public static string FEED_GetUsersLastVotedFeedItems = "GetUsersLastVotedFeedItems";
        public static string FEED_SearchFeedItems = "SearchFeedItems";
        public static string FEED_GetTopFeedsByNumberOfSubscribers = "GetTopFeedsByNumberOfSubscribers";
        public static string FEED_GetTopFeedsByRating = "GetTopFeedsByRating";
        /// <summary>
        /// The two OPML names carry values that differ from their field names: "OpmlImport" and
        /// "OpmlImportCategories".
        /// </summary>
        public static string FEED_OPML_Import = "OpmlImport";
        public static string FEED_OPML_CreateCategories = "OpmlImportCategories";
        /// <summary>
        /// RATING_Vote and TAG_SaveUserFeedItemTags sit in the feed group even though their
        /// prefixes name other areas.
        /// </summary>
        public static string RATING_Vote = "Vote";
        public static string TAG_SaveUserFeedItemTags = "SaveUserFeedItemTags";

        /// <summary>
        /// CATEGORY CLASS
        /// </summary>
        public static string CATEGORY_AddCategory = "AddCategory";
        /// <summary>
        /// The category operations are add, rename and delete, each held as a plain string like the
        /// rest.
        /// </summary>
        public static string CATEGORY_RenameCategory = "RenameCategory";
        public static string CATEGORY_DeleteCategory = "DeleteCategory";

        /// <summary>
        /// SYSTEM CLASS
        /// </summary>
        public static string SYSTEM_GetLastClientVersionInfo = "GetLastClientVersionInfo";
        /// <summary>
        /// The system group covers version information, the change log and statistics.
        /// </summary>
        public static string SYSTEM_GetChangeLog = "GetChangeLog";
        public static string SYSTEM_GetStatistics = "GetStatistics";

        /// <summary>
        /// PUBLISHER CLASS
        /// </summary>
        public static string PUBLISHER_CheckUpdates = "CheckPublisherUpdates";
        /// <summary>
        /// Like PUBLISHER_CheckUpdates above, these values keep a "Check" prefix that callers must
        /// match exactly.
        /// </summary>
        public static string PUBLISHER_CheckTagsUpdates = "CheckTagsUpdates";
        public static string PUBLISHER_CheckShareItems = "CheckShareItems";
        public static string PUBLISHER_CheckAuthRequests = "CheckAuthRequests";

        /// <summary>
        /// FRIEND CLASS
        /// </summary>
        public static string FRIEND_AddFriend = "AddFriend";
        /// <summary>
        /// The friend group covers adding and removing friends, answering authentication requests,
        /// and sharing items along with their history.
        /// </summary>
        public static string FRIEND_RemoveFriend = "RemoveFriend";
        public static string FRIEND_DenyUserAuthentication = "DenyUserAuthentication";
        public static string FRIEND_AcceptUserAuthentication = "AcceptUserAuthentication";
        public static string FRIEND_ShareItems = "ShareItems";
        public static string FRIEND_GetSharingHistory = "GetSharingHistory";

        /// <summary>
        /// BETA CLASS
        /// </summary>
        public static string BETA_GET_USER_INVITES_INFO = "GetUserInvitesInfo";
        /// <summary>
        /// The beta fields use upper-case names unlike the other groups, but their values are mixed
        /// case like the rest.
        /// </summary>
        public static string BETA_CREATE_INVITE_CODE = "CreateInviteCode";
    }
}

/*
 * Defines the error codes as plain strings, one static field per code. Each value is text
 * identical to its field's name, so a code can be compared, logged or sent as text without any
 * lookup table. The prefixes group the codes by the area they concern: system, user, search,
 * account, feed, feed item, category, tag, friend and beta invites. Because the fields are static
 * and not const, their values are read at run time rather than copied into calling code.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Errors
{
    [DataContract]
    public static class ErrorString
    {
        /// <summary>
        /// The only code with a GET_ prefix, so it stands outside the prefix groups that follow.
        /// </summary>
        public static string GET_PASSWORD_NOT_VALID_USER_DATA = "GET_PASSWORD_NOT_VALID_USER_DATA";
        /// <summary>
        /// System-level codes, each prefixed SYSTEM_, cover connection, method lookup, SQL,
        /// permission, validation and unknown failures.
        /// </summary>
        public static string SYSTEM_CONNECTION_FAILED = "SYSTEM_CONNECTION_FAILED";
        [DataMember]
        public static string SYSTEM_METHOD_NOT_FOUND = "SYSTEM_METHOD_NOT_FOUND";
        public static string SYSTEM_SQL_FAILED = "SYSTEM_SQL_FAILED";
        public static string SYSTEM_UNKNOWN_ERROR = "SYSTEM_UNKNOWN_ERROR";
        public static string SYSTEM_NO_PERMISSION = "SYSTEM_NO_PERMISSION";
        public static string SYSTEM_VALIDATION_FAILED = "SYSTEM_VALIDATION_FAILED";
        /// <summary>
        /// User codes cover login and session state, existing or missing users, unconfirmed
        /// accounts, field validation, profile saving, password change and feed list visibility.
        /// </summary>
        public static string USER_LOGIN_FAILED = "USER_LOGIN_FAILED";
        public static string USER_NOT_LOGGED_IN = "USER_NOT_LOGGED_IN";
        public static string USER_EXISTS = "USER_EXISTS";
        public static string USER_ACCOUNT_NOT_CONFIRMED = "USER_ACCOUNT_NOT_CONFIRMED";
        public static string USER_FIELD_VALIDATION_FAILED = "USER_FIELD_VALIDATION_FAILED";
        public static string USER_NOT_FOUND = "USER_NOT_FOUND";
        public static string USER_FAILED_TO_SAVE_OWN_PROFILE = "USER_FAILED_TO_SAVE_OWN_PROFILE";
        public static string USER_WRONG_OLD_PASSWORD = "USER_WRONG_OLD_PASSWORD";
        public static string USER_FEED_LIST_NOT_PUBLIC = "USER_FEED_LIST_NOT_PUBLIC";
        /// <summary>
        /// Search has a single code.
        /// </summary>
        public static string SEARCH_NO_USERS_FOUND = "SEARCH_NO_USERS_FOUND";
        /// <summary>
        /// Account codes are named after the account fields they concern: email, username length,
        /// security question and answer, and invite code.
        /// </summary>
        public static string ACCOUNT_EMAIL_NOT_VALID = "ACCOUNT_EMAIL_NOT_VALID";
        public static string ACCOUNT_USERNAME_TOO_SHORT = "ACCOUNT_USERNAME_TOO_SHORT";
        public static string ACCOUNT_CHOOSE_SEC_ANSWER = "ACCOUNT_CHOOSE_SEC_ANSWER";
        public static string ACCOUNT_CHOOSE_SEC_QUESTION = "ACCOUNT_CHOOSE_SEC_QUESTION";
        public static string ACCOUNT_INVITE_CODE_REQUIRED = "ACCOUNT_INVITE_CODE_REQUIRED";
        public static string ACCOUNT_INVITE_CODE_NOT_VALID = "ACCOUNT_INVITE_CODE_NOT_VALID";
        /// <summary>
        /// Feed codes include two OPML-specific codes, one for a failed read and one for an
        /// unsupported version.
        /// </summary>
        public static string FEED_NOT_FOUND = "FEED_NOT_FOUND";
        public static string FEED_NOT_ADDED = "FEED_NOT_ADDED";
        public static string FEED_NOT_REMOVED = "FEED_NOT_REMOVED";
        public static string FEED_CONNECTION_FAILED = "FEED_CONNECTION_FAILED";
        public static string FEED_NO_SYNDICATION = "FEED_NO_SYNDICATION";
        public static string FEED_OPML_READ_FAILED = "FEED_OPML_READ_FAILED";
        public static string FEED_OPML_VERSION_NOT_SUPPORTED = "FEED_OPML_VERSION_NOT_SUPPORTED";
        /// <summary>
        /// The remaining areas each have one code: feed items, categories, tags, friends and beta
        /// invites.
        /// </summary>
        public static string FEEDITEM_NOT_MARKED = "FEEDITEM_NOT_MARKED";
        public static string CATEGORY_NOT_ADDED = "CATEGORY_NOT_ADDED";
        public static string CATEGORY_NOT_RENAMED = "CATEGORY_NOT_RENAMED";
        public static string CATEGORY_NOT_DELETED = "CATEGORY_NOT_DELETED";
        public static string TAG_SAVE_USERFEEDITEMTAGS_FAILED = "TAG_SAVE_USERFEEDITEMTAGS_FAILED";
        public static string FRIEND_ADD_FAILED = "FRIEND_ADD_FAILED";
        public static string BETA_INVITES_LIMIT_REACHED = "BETA_INVITES_LIMIT_REACHED";
    }
}

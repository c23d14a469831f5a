/*
 * Enumerations used across the desktop client for application lifecycle state, drag sources, feed
 * item ordering, internal operations, startup modules, tab page modes and tray notification kinds.
 */
using System;

namespace Melridex.Main.Desktop.Common {
    public enum ApplicationState { 
        None,
        Initializing,
        Initialized,
        /// <summary>
        /// SignIn is an alias of None with value 0, so the two compare equal and cannot be told
        /// apart at runtime.
        /// </summary>
        SignIn = None
    }

    enum DragType {
        None,
        Category,
        Feed,
        FeedItem,
        Recipient,
        User
    }

    enum FeedItemSort {
        DateTime,
        Vote
    }

    enum InternalOperation {
        None,
        Login,
        InitAccount,
        StartUpModule
    }

    enum StartUpModule { 
        None,
        History,
        Statistics,
        SimilarUsers,
        FeedsUserMayBeInterestedIn,
        Buzz
    }

    enum TabPageMode { 
        Static,
        ViewMenu,
        Dynamic
    }

    enum TrayNotificationType { 
        Empty,
        UnreadFeedItems,
        IncomingsFromFriends
    }
}

/*
 * Holds the payload of a drag-and-drop operation as separate settable members with no checks or
 * links between them, so a drop handler reads whichever members the drag source filled in.
 */
using Melridex.Common;
using Melridex.Common.User;
using Melridex.Common.Feeds;

namespace Melridex.Main.Desktop.Common
{
    /// <summary>
    /// Encapsulates any data object desired for a drag and drop event.
    /// </summary>
    sealed internal class DragObject
    {
        /// <summary>
        /// Typed as object so any value can be recorded as the drag origin; nothing in this class
        /// inspects it.
        /// </summary>
        private object sender;

        /// <summary>
        /// Setting this neither clears nor checks the other members, so the caller must keep it
        /// consistent with the payload it filled in.
        /// </summary>
        private DragType dragType;
        private UserFeed userFeed;
        private MelridexFeed melridexFeed;
        private MelridexFeedItem melridexFeedItem;
        /// <summary>
        /// The one member exposed under another name, through the Recipient property.
        /// </summary>
        private Friend recipient;
        private MelridexCategory melridexCategory;
        private User user;

        /// <summary>
        /// A member never assigned keeps its default value, so readers should check it before use.
        /// </summary>
        public User User
        {
            get { return user; }
            set { user = value; }
        }

        public MelridexFeed MelridexFeed
        {
            get { return melridexFeed; }
            set { melridexFeed = value; }
        }

        public MelridexFeedItem MelridexFeedItem
        {
            get { return melridexFeedItem; }
            set { melridexFeedItem = value; }
        }

        public DragType DragType
        {
            get { return dragType; }
            set { dragType = value; }
        }

        public UserFeed UserFeed
        {
            get { return userFeed; }
            set { userFeed = value; }
        }

        public MelridexCategory MelridexCategory
        {
            get { return melridexCategory; }
            set { melridexCategory = value; }
        }

        public Friend Recipient
        {
            get { return recipient; }
            set { recipient = value; }
        }

        public object Sender
        {
            get { return sender; }
            set { sender = value; }
        }
    }
}

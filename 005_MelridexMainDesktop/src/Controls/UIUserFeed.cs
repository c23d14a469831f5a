using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common;
using Melridex.Common.Feeds;
using Melridex.Main.Desktop.Dialogs;

namespace Melridex.Main.Desktop.Controls
{
    /// <summary>
    /// Card of one of the user's feeds on the My feeds tab. Open, it shows the description and
    /// the tags. It is dragged onto a category of the CategoryTree to move the feed there, or
    /// into ShareItemForm to share it.
    /// </summary>
    public class UIUserFeed : UICard
    {
        public event UserFeedEventHandler CategoryChanged;
        public event UserFeedEventHandler UserFeedRemoving;
        public event EventHandler WhoReadsThisFeed;
        public event UserFeedEventHandler FeedProperties;
        public event UserFeedEventHandler FeedReviewAndRate;

        private UserFeed userFeed;
        private string textMyTags = string.Empty;
        private string textGlobalTags = string.Empty;
        private string textNoTags = string.Empty;
        private string textPrivate = string.Empty;

        public UserFeed UserFeed
        {
            get { return userFeed; }
        }

        public UIUserFeed(UserFeed userFeed)
        {
            this.userFeed = userFeed;
            this.OpenHeight = 120;

            AddMenuItem("miFeedProperties", new EventHandler(miFeedProperties_Click));
            AddMenuItem("miFeedReviewAndRate", new EventHandler(miFeedReviewAndRate_Click));
            AddMenuItem("miWhoReadsThisFeed", new EventHandler(miWhoReadsThisFeed_Click));
            AddMenuItem("miDelete", new EventHandler(miDelete_Click));

            SetText();
        }

        public override void SetText()
        {
            textMyTags = Client.Instance.Translate("FEED_MY_TAGS", ResourceTextType.Common);
            textGlobalTags = Client.Instance.Translate("FEED_GLOBAL_TAGS", ResourceTextType.Common);
            textNoTags = Client.Instance.Translate("NO_TAGS", ResourceTextType.Common);
            textPrivate = Client.Instance.Translate("FEED_PRIVATE", ResourceTextType.Common);
            base.SetText();
        }

        /// <summary>
        /// Called by the CategoryTree once the feed has been moved to the category it was dropped on.
        /// </summary>
        public void OnCategoryChanged()
        {
            if (CategoryChanged != null)
            { CategoryChanged(userFeed); }
        }

        private void miFeedProperties_Click(object sender, EventArgs e)
        {
            if (FeedProperties != null)
            { FeedProperties(userFeed); }
        }

        private void miFeedReviewAndRate_Click(object sender, EventArgs e)
        {
            if (FeedReviewAndRate != null)
            { FeedReviewAndRate(userFeed); }
        }

        private void miWhoReadsThisFeed_Click(object sender, EventArgs e)
        {
            if (WhoReadsThisFeed != null)
            { WhoReadsThisFeed(this, new EventArgs()); }
        }

        /// <summary>
        /// As UIUser's delete, with a question first when confirmations are on.
        /// </summary>
        private void miDelete_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.ShowConfirmations
                && MelridexMessageBox.ShowQuestion("FEED_REALLY_DELETE") != DialogResult.Yes)
            {
                return;
            }

            if (UserFeedRemoving != null)
            { UserFeedRemoving(userFeed); }
        }

        /// <summary>
        /// Move is what the CategoryTree accepts, Copy what ShareItemForm accepts.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DoDragDrop(dragObject(), DragDropEffects.Move | DragDropEffects.Copy);
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// The CategoryTree reads UserFeed and calls OnCategoryChanged on the Sender;
        /// ShareItemForm reads MelridexFeed.
        /// </summary>
        private Common.DragObject dragObject()
        {
            Common.DragObject dro = new Common.DragObject();
            dro.Sender = this;
            dro.DragType = Common.DragType.Feed;
            dro.UserFeed = userFeed;
            dro.MelridexFeed = userFeed;
            return dro;
        }

        protected override void PaintCard(Graphics g)
        {
            string title = userFeed.UserTitle.Length > 0 ? userFeed.UserTitle : userFeed.Title;
            DrawHeader(g, title, SourceAndDate(userFeed.XmlUri.Uri, userFeed.Updated, userFeed.Published), userFeed.GlobalRating, false, false);

            if (IsOpen)
            {
                string description = userFeed.UserDescription.Length > 0 ? userFeed.UserDescription : userFeed.Description;
                DrawDetail(g, PlainText(description), 40, 28);
                DrawDetail(g, TagsText(textMyTags, userFeed.UserTags, textNoTags), 68, 15);
                List<string> tags = new List<string>();
                foreach (TagVote tagVote in userFeed.FeedTags)
                {
                    tags.Add(tagVote.Tag);
                }
                DrawDetail(g, TagsText(textGlobalTags, tags, textNoTags), 83, 15);
                if (userFeed.KeepPrivate)
                {
                    DrawDetail(g, textPrivate, 98, 15);
                }
            }
        }

        /// <summary>
        /// Used for events that need the feed the card shows rather than the card itself.
        /// </summary>
        public delegate void UserFeedEventHandler(UserFeed userFeed);
    }
}

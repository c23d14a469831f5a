/*
 * Shows one story from the user's feeds as a UICard, with a StarControl for the user's vote and an
 * EnterTextBox for the user's tags as child controls, plus a context menu. The card writes
 * straight into its UserFeedItem: a vote or a read toggle is stored there and then Voted or Read
 * is raised, while tags entered are stored and saved through MainForm.SaveUserFeedItemTags.
 * Reading the story goes through Starter, using the read mode of the parent feed looked up at
 * construction. Recommend, who-reads-this-feed and show-enclosure are only raised as events for
 * the owner to handle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FeedDotNet.Common;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common;
using Melridex.Common.Feeds;
using Melridex.Controls;
using Melridex.Main.Desktop.Forms;
using Melridex.Main.Desktop.Utility;
using log4net;

namespace Melridex.Main.Desktop.Controls
{
    /// <summary>
    /// Card of a story from the user's own feeds. Open, it shows the stars for the user's vote,
    /// the summary and the user's tags. A click on the open title reads the story in the way its
    /// feed is set to, and marks it read where MarkAsReadPossible.
    /// </summary>
    public class UIUserFeedItem : UICard
    {
        private static readonly ILog Log4 = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Raised after the item's Vote was changed, so listeners read the new value from
        /// UserFeedItem.
        /// </summary>
        public event EventHandler Voted;
        /// <summary>
        /// Raised after the item's Read flag changed, whether by the menu toggle or by reading the
        /// story.
        /// </summary>
        public event EventHandler Read;
        public event EventHandler Recommend;
        public event EventHandler WhoReadsThisFeed;
        public event EventHandler ShowEnclosure;

        private UserFeedItem userFeedItem;
        private UserFeed parentUserFeed;
        /// <summary>
        /// Set by the owner. When false, reading the story leaves it unread and the mark-as-read
        /// menu item is hidden.
        /// </summary>
        private bool markAsReadPossible;

        private StarControl stars;
        private EnterTextBox tbTags;
        private ToolStripMenuItem miMarkAsRead;
        private ToolStripMenuItem miShowEnclosure;
        private string textTags = string.Empty;

        public UserFeedItem UserFeedItem
        {
            get { return userFeedItem; }
        }

        /// <summary>
        /// The user's feed the story comes from; null when the user no longer has it.
        /// </summary>
        public UserFeed ParentUserFeed
        {
            get { return parentUserFeed; }
        }

        public bool MarkAsReadPossible
        {
            get { return markAsReadPossible; }
            set { markAsReadPossible = value; }
        }

        public UIUserFeedItem(UserFeedItem userFeedItem)
        {
            this.userFeedItem = userFeedItem;
            // Looked up once here. A null result is handled by feedTitle and readStory.
            this.parentUserFeed = Client.Instance.FindUserFeed(userFeedItem.FeedId);
            // Fits the summary band at y=58, 54 high, and the tag row around y=115.
            this.OpenHeight = 145;

            this.stars = new StarControl();
            this.stars.StarRatingType = StarControl.RatingType.UserRating;
            this.stars.Vote = userFeedItem.Vote;
            // Placed at y=40 in the open area, 5 pixels left of the card text.
            this.stars.Location = new Point(OffsetLeft - 5, 40);
            this.stars.BackColor = Color.White;
            this.stars.Visible = false;
            this.stars.VoteChanged += new StarControl.VoteEventHandler(stars_VoteChanged);
            this.Controls.Add(this.stars);

            this.tbTags = new EnterTextBox();
            this.tbTags.Location = new Point(OffsetLeft + 100, 115);
            // Spans from OffsetLeft+100 to 6 pixels short of the right edge. The right anchor
            // keeps that gap as the card resizes.
            this.tbTags.Width = this.Width - OffsetLeft - 106;
            this.tbTags.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Joined with comma and space, matching the comma that tbTags_KeyUp splits on.
            this.tbTags.Text = string.Join(", ", userFeedItem.UserTags.ToArray());
            this.tbTags.Visible = false;
            this.tbTags.KeyUp += new KeyEventHandler(tbTags_KeyUp);
            this.Controls.Add(this.tbTags);

            AddMenuItem("miOpenInBrowser", new EventHandler(miOpenInBrowser_Click));
            // Kept in fields because their text, visibility or enabled state is refreshed each
            // time the menu opens.
            this.miMarkAsRead = AddMenuItem("miMarkAsRead", new EventHandler(miMarkAsRead_Click));
            AddMenuItem("miRecommended", new EventHandler(miRecommended_Click));
            AddMenuItem("miWhoReadsThisFeed", new EventHandler(miWhoReadsThisFeed_Click));
            this.miShowEnclosure = AddMenuItem("miShowEnclosure", new EventHandler(miShowEnclosure_Click));

            SetText();
        }

        public override void SetText()
        {
            textTags = Client.Instance.Translate("TAGS_EDIT_TITLE", ResourceTextType.Common);
            setMarkAsReadText();
            base.SetText();
        }

        private void setMarkAsReadText()
        {
            // The label offers the opposite of the current read state.
            miMarkAsRead.Text = Client.Instance.Translate(userFeedItem.Read ? "ITEM_MARK_AS_UNREAD" : "ITEM_MARK_AS_READ", ResourceTextType.Common);
        }

        protected override void OnMenuOpening()
        {
            // Refreshed on each opening because MarkAsReadPossible, the Read flag and the
            // enclosures can change after the menu is built.
            miMarkAsRead.Visible = markAsReadPossible;
            setMarkAsReadText();
            miShowEnclosure.Enabled = userFeedItem.Enclosures.Count > 0;
        }

        private string feedTitle()
        {
            if (parentUserFeed == null)
            {
                return string.Empty;
            }
            // A non-empty user title takes precedence over the feed's own title.
            return parentUserFeed.UserTitle.Length > 0 ? parentUserFeed.UserTitle : parentUserFeed.Title;
        }

        protected override bool OnTitleClick()
        {
            readStory();
            return true;
        }

        /// <summary>
        /// The feed's own read mode is passed on; Starter defers to the program's setting when it
        /// is the default. Without a feed the setting decides.
        /// </summary>
        private void readStory()
        {
            // With no parent feed, the viewer mode and an empty feed URI are used.
            ReadStoriesMode readStoriesMode = ReadStoriesMode.ReadInFlowViewer;
            string feedUri = string.Empty;
            if (parentUserFeed != null)
            {
                readStoriesMode = parentUserFeed.ReadStoriesMode;
                // The feed's web address is preferred, and the XML address is used when WebUri is
                // null.
                feedUri = parentUserFeed.WebUri != null ? parentUserFeed.WebUri.Uri : parentUserFeed.XmlUri.Uri;
            }
            // Only the first web URI of the story is used. With none, an empty string is passed.
            string feedItemUri = userFeedItem.WebUris.Count > 0 ? userFeedItem.WebUris[0].Uri : string.Empty;

            // A failed open is logged and swallowed, so the read-state update below still runs.
            try
            {
                Starter.OpenInBrowserOrViewer(userFeedItem.Title, userFeedItem.Summary, userFeedItem.Content,
                    SourceAndDate(feedTitle(), userFeedItem.Updated, userFeedItem.Published),
                    feedItemUri, feedUri, readStoriesMode, new Dictionary<string, IModuleItem>());
            }
            catch (Exception ex)
            {
                Log4.Error("Opening story failed.", ex);
            }

            // Reading only moves an unread item to read, never back, and raises Read only when the
            // flag actually changed.
            if (markAsReadPossible && !userFeedItem.Read)
            {
                userFeedItem.Read = true;
                onRead();
            }
        }

        private void stars_VoteChanged(int newVote)
        {
            // The item is updated before Voted fires, so listeners see the new vote.
            userFeedItem.Vote = (byte)newVote;
            if (Voted != null)
            { Voted(this, new EventArgs()); }
        }

        /// <summary>
        /// Enter saves the tags typed, separated by commas.
        /// </summary>
        private void tbTags_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter commits; other keys just edit the box.
            if (e.KeyCode == Keys.Enter)
            {
                List<string> tags = new List<string>();
                // Blank entries are dropped and the rest trimmed. For example, "a, ,b ," gives a
                // and b.
                foreach (string tag in tbTags.Text.Split(','))
                {
                    if (tag.Trim().Length > 0)
                    {
                        tags.Add(tag.Trim());
                    }
                }
                userFeedItem.UserTags = tags;
                // The item's tag list was replaced as a whole just before this save.
                MainForm.SaveUserFeedItemTags(userFeedItem);
            }
        }

        private void miOpenInBrowser_Click(object sender, EventArgs e)
        {
            readStory();
        }

        /// <summary>
        /// Toggles the read state; the owner sends the new state on.
        /// </summary>
        private void miMarkAsRead_Click(object sender, EventArgs e)
        {
            // No MarkAsReadPossible check here, because the menu item is hidden when it is false.
            userFeedItem.Read = !userFeedItem.Read;
            onRead();
            // Repaints so the header reflects the new read state.
            Invalidate();
        }

        private void miRecommended_Click(object sender, EventArgs e)
        {
            if (Recommend != null)
            { Recommend(this, new EventArgs()); }
        }

        private void miWhoReadsThisFeed_Click(object sender, EventArgs e)
        {
            if (WhoReadsThisFeed != null)
            { WhoReadsThisFeed(this, new EventArgs()); }
        }

        private void miShowEnclosure_Click(object sender, EventArgs e)
        {
            if (ShowEnclosure != null)
            { ShowEnclosure(this, new EventArgs()); }
        }

        private void onRead()
        {
            if (Read != null)
            { Read(this, new EventArgs()); }
        }

        /// <summary>
        /// As UIUser, a drag starts on a move with the left button held; the story goes to
        /// ShareItemForm.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Common.DragObject dro = new Common.DragObject();
                dro.Sender = this;
                dro.DragType = Common.DragType.FeedItem;
                dro.MelridexFeedItem = userFeedItem;
                // Only Copy is offered. DoDragDrop returns when the drag ends, so base.OnMouseMove
                // runs after that.
                DoDragDrop(dro, DragDropEffects.Copy);
            }

            base.OnMouseMove(e);
        }

        protected override void PaintCard(Graphics g)
        {
            // !Read is passed so the header can mark stories that are still unread.
            DrawHeader(g, userFeedItem.Title, SourceAndDate(feedTitle(), userFeedItem.Updated, userFeedItem.Published),
                userFeedItem.GlobalRating, !userFeedItem.Read, true);

            if (IsOpen)
            {
                // The summary is preferred; when it is empty the content is shown instead, as
                // plain text.
                DrawDetail(g, PlainText(userFeedItem.Summary.Length > 0 ? userFeedItem.Summary : userFeedItem.Content), 58, 54);
                // The label is 98 wide, ending just before tbTags at OffsetLeft+100. It stays on
                // one line with an ellipsis, and NoPrefix keeps an ampersand from becoming a
                // mnemonic.
                TextRenderer.DrawText(g, textTags, FontSmall, new Rectangle(OffsetLeft, 118, 98, 15), Color.Black,
                    TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }
    }
}

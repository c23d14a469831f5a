/*
 * A card for one MelridexFeed. The header shows the title, the feed's XmlUri with its date, and
 * the global rating, in bold while unread. When open, the card adds the plain-text description and
 * the tags others gave the feed. The two menu items only raise events for the owner to handle.
 * SetText loads the translated labels that painting uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common;
using Melridex.Common.Feeds;

namespace Melridex.Main.Desktop.Controls
{
    /// <summary>
    /// Card of a feed the user need not have (hot, interesting, shared, another user's). Open, it
    /// shows the description and the tags others gave the feed.
    /// </summary>
    public class UIFeed : UICard
    {
        public event EventHandler AddedToMyFeeds;
        public event EventHandler WhoReadsThisFeed;

        /// <summary>
        /// The feed is fixed at construction, and the card paints it on every repaint.
        /// </summary>
        private MelridexFeed feed;
        private bool unread;
        private string textGlobalTags = string.Empty;
        private string textNoTags = string.Empty;

        public MelridexFeed Feed
        {
            get { return feed; }
        }

        public bool Unread
        {
            get { return unread; }
            set { unread = value; Invalidate(); }
        }

        public UIFeed(MelridexFeed feed)
        {
            this.feed = feed;
            this.OpenHeight = 105;
            // As in UIUser, opening counts as reading, so the bold header is dropped.
            this.OpenCloseChanged += delegate { if (IsOpen) { unread = false; } };

            AddMenuItem("miAddToMyFeeds", new EventHandler(miAddToMyFeeds_Click));
            AddMenuItem("miWhoReadsThisFeed", new EventHandler(miWhoReadsThisFeed_Click));

            // Called here so the translated labels are set before the first paint.
            SetText();
        }

        public override void SetText()
        {
            // The labels are assigned before base.SetText because the base translates the menu and
            // invalidates, and the repaint that follows reads them.
            textGlobalTags = Client.Instance.Translate("FEED_GLOBAL_TAGS", ResourceTextType.Common);
            textNoTags = Client.Instance.Translate("NO_TAGS", ResourceTextType.Common);
            base.SetText();
        }

        private void miAddToMyFeeds_Click(object sender, EventArgs e)
        {
            if (AddedToMyFeeds != null)
            { AddedToMyFeeds(this, new EventArgs()); }
        }

        private void miWhoReadsThisFeed_Click(object sender, EventArgs e)
        {
            if (WhoReadsThisFeed != null)
            { WhoReadsThisFeed(this, new EventArgs()); }
        }

        protected override void PaintCard(Graphics g)
        {
            // The last argument is false, so the title is never drawn as a link. OnTitleClick is
            // not overridden, so a left click on the open title closes the card.
            DrawHeader(g, feed.Title, SourceAndDate(feed.XmlUri.Uri, feed.Updated, feed.Published), feed.GlobalRating, unread, false);

            if (IsOpen)
            {
                DrawDetail(g, PlainText(feed.Description), 40, 42);
                List<string> tags = new List<string>();
                // Only the tag names are kept, not the votes. If FeedTags is empty, TagsText
                // prints the label followed by the no-tags text.
                foreach (TagVote tagVote in feed.FeedTags)
                {
                    tags.Add(tagVote.Tag);
                }
                DrawDetail(g, TagsText(textGlobalTags, tags, textNoTags), 83, 15);
            }
        }
    }
}

/*
 * A card for one MelridexFeedItem. The header shows the story title, the parent feed's title with
 * the date, and the global rating, in bold while unread and as a link while open. When open, the
 * card adds an optional line with how many sources link to the story, then the plain-text summary,
 * or the content if the summary is empty. A click on the open title or the open-in-browser menu
 * item sends the story to Starter. The other menu items only raise events for the owner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FeedDotNet.Common;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common;
using Melridex.Common.Feeds;
using Melridex.Main.Desktop.Utility;
using log4net;

namespace Melridex.Main.Desktop.Controls
{
    /// <summary>
    /// Card of a story from a feed the user need not have (buzz, recommended, shared). Open, it
    /// shows the summary and, for buzz, how many sources link to it. A click on the open title
    /// reads the story as the program's setting says.
    /// </summary>
    public class UIFeedItem : UICard
    {
        private static readonly ILog Log4 = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public event EventHandler AddedToMyFeeds;
        public event EventHandler Recommend;
        public event EventHandler WhoReadsThisFeed;
        public event EventHandler ShowEnclosure;

        private MelridexFeedItem feedItem;
        /// <summary>
        /// While this is null, the linkers line is left out and the summary moves up to y 40.
        /// </summary>
        private int? numberOfLinksToThisItem;
        private bool unread;
        private string textLinkers = string.Empty;
        /// <summary>
        /// Kept as a field so OnMenuOpening can enable it.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem miShowEnclosure;

        public MelridexFeedItem FeedItem
        {
            get { return feedItem; }
        }

        public int? NumberOfLinksToThisItem
        {
            get { return numberOfLinksToThisItem; }
            set { numberOfLinksToThisItem = value; Invalidate(); }
        }

        public bool Unread
        {
            get { return unread; }
            set { unread = value; Invalidate(); }
        }

        public UIFeedItem(MelridexFeedItem feedItem)
        {
            this.feedItem = feedItem;
            // The body ends at y 95, which leaves room for the 5 px shadow at 100 to 105.
            this.OpenHeight = 105;
            // As in UIUser, opening counts as reading, so the bold header is dropped.
            this.OpenCloseChanged += delegate { if (IsOpen) { unread = false; } };

            AddMenuItem("miOpenInBrowser", new EventHandler(miOpenInBrowser_Click));
            AddMenuItem("miAddToMyFeeds", new EventHandler(miAddToMyFeeds_Click));
            AddMenuItem("miRecommended", new EventHandler(miRecommended_Click));
            AddMenuItem("miWhoReadsThisFeed", new EventHandler(miWhoReadsThisFeed_Click));
            this.miShowEnclosure = AddMenuItem("miShowEnclosure", new EventHandler(miShowEnclosure_Click));

            SetText();
        }

        public override void SetText()
        {
            textLinkers = Client.Instance.Translate("BUZZ_NUMBER_OF_LINKERS", ResourceTextType.Common);
            base.SetText();
        }

        protected override void OnMenuOpening()
        {
            // Checked each time the menu opens, so enclosures added after construction are
            // reflected.
            miShowEnclosure.Enabled = feedItem.Enclosures.Count > 0;
        }

        private string feedTitle()
        {
            // Without a parent feed the source is empty, and SourceAndDate then shows the date
            // alone.
            return feedItem.ParentMelridexFeed != null ? feedItem.ParentMelridexFeed.Title : string.Empty;
        }

        /// <summary>
        /// Returning true keeps the card open after the title click.
        /// </summary>
        protected override bool OnTitleClick()
        {
            readStory();
            return true;
        }

        private void readStory()
        {
            // Only the first web URI is used; with none, an empty URI is passed.
            string feedItemUri = feedItem.WebUris.Count > 0 ? feedItem.WebUris[0].Uri : string.Empty;
            string feedUri = string.Empty;
            if (feedItem.ParentMelridexFeed != null)
            {
                // The feed's web URI is preferred; without one, its XmlUri is used.
                feedUri = feedItem.ParentMelridexFeed.WebUri != null ? feedItem.ParentMelridexFeed.WebUri.Uri : feedItem.ParentMelridexFeed.XmlUri.Uri;
            }

            try
            {
                // Passes ReadInFlowViewer and an empty module dictionary on every call.
                Starter.OpenInBrowserOrViewer(feedItem.Title, feedItem.Summary, feedItem.Content,
                    SourceAndDate(feedTitle(), feedItem.Updated, feedItem.Published),
                    feedItemUri, feedUri, ReadStoriesMode.ReadInFlowViewer, new Dictionary<string, IModuleItem>());
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so a failed open leaves the card as it
                // was.
                Log4.Error("Opening story failed.", ex);
            }
        }

        private void miOpenInBrowser_Click(object sender, EventArgs e)
        {
            // Does the same as a click on the open title.
            readStory();
        }

        private void miAddToMyFeeds_Click(object sender, EventArgs e)
        {
            if (AddedToMyFeeds != null)
            { AddedToMyFeeds(this, new EventArgs()); }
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

        protected override void PaintCard(Graphics g)
        {
            DrawHeader(g, feedItem.Title, SourceAndDate(feedTitle(), feedItem.Updated, feedItem.Published),
                feedItem.GlobalRating, unread, true);

            if (IsOpen)
            {
                // Starts 4 px below the separator line at y 36.
                int y = 40;
                if (numberOfLinksToThisItem.HasValue)
                {
                    // "?x" in the translated text is replaced with the count. With 7 linkers, the
                    // line shows 7 in its place, and the summary moves to y 56.
                    DrawDetail(g, textLinkers.Replace("?x", numberOfLinksToThisItem.Value.ToString()), y, 15);
                    y += 16;
                }
                // The height is 95 - y: 55 px starting at 40 without the linkers line, or 39 px
                // starting at 56 with it.
                DrawDetail(g, PlainText(feedItem.Summary.Length > 0 ? feedItem.Summary : feedItem.Content), y, 95 - y);
            }
        }
    }
}

/*
 * Exercises the desktop story and feed cards. Each test builds a small signed-in tree, then drives
 * the cards through their non-public mouse handlers, context menu items and a category tree drop
 * reached by reflection. It then checks the events, MarkingManager records and tree changes that
 * follow. Every test starts from signIn, which rebuilds the tree in the shared Client.Instance and
 * overwrites the static root and other categories, so the tests rely on running one at a time.
 * inboxCard wires each story card the same way, and show puts a control on a visible form when
 * layout or screen coordinates matter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FeedDotNet.Common;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common;
using Melridex.Common.Feeds;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Controls;
using Xunit;

namespace Melridex.Tests
{
    /// <summary>
    /// The cards use the signed-in user's tree in Client.Instance, so they run on their own.
    /// </summary>
    [CollectionDefinition("Cards", DisableParallelization = true)]
    public class CardsCollection
    {
    }

    [Collection("Cards")]
    public class CardTests
    {
        /// <summary>
        /// Set by signIn on every call and read afterwards to find the drop target and to check
        /// which category holds the feed.
        /// </summary>
        private static MelridexCategory root;
        private static MelridexCategory other;

        /// <summary>
        /// Rebuilds the tree with root (ID 1) holding other (ID 2) and one feed with ID 7 in root.
        /// Stories from story carry FeedId 7 to match this feed.
        /// </summary>
        private static UserFeed signIn(ReadStoriesMode readStoriesMode)
        {
            root = new MelridexCategory("My feeds") { ID = 1, ParentID = 0 };
            other = new MelridexCategory("Other") { ID = 2, ParentID = 1 };
            UserFeed userFeed = new UserFeed(7) { CategoryId = 1, Title = "Card feed", XmlUri = new FeedUri("http://cards.example/rss") };
            userFeed.ReadStoriesMode = readStoriesMode;
            Client.Instance.BuildInitTree(new List<MelridexCategory> { root, other }, new List<UserFeed> { userFeed }, new List<string>(), new List<string>());
            return userFeed;
        }

        /// <summary>
        /// Each call adds a web address made distinct by a fresh Guid, so stories made in different
        /// tests never share a link.
        /// </summary>
        private static UserFeedItem story(string title, DateTime published, int rating)
        {
            UserFeedItem item = new UserFeedItem { FeedId = 7, Title = title, Published = published, GlobalRating = rating };
            item.WebUris.Add(new FeedUri("http://cards.example/" + Guid.NewGuid().ToString("N")));
            return item;
        }

        /// <summary>
        /// Looks up a non-public instance method on the given type and calls it with one argument.
        /// Passing typeof(Control) reaches the protected OnMouseDown and OnMouseClick, and Invoke
        /// on a virtual method dispatches to any override in the target's class.
        /// </summary>
        private static void invoke(object target, Type type, string method, object arg)
        {
            type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { arg });
        }

        /// <summary>
        /// A single left-button press at client point (x, y), with no wheel movement.
        /// </summary>
        private static void mouseDown(Control card, int x, int y)
        {
            invoke(card, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        /// <summary>
        /// Docked on a shown form, the control gets a handle, a width and a layout. Refresh and
        /// DoEvents let pending paint and layout messages run before the test hit-tests or measures
        /// it. The caller disposes the returned form.
        /// </summary>
        private static Form show(Control control)
        {
            Form form = new Form();
            control.Dock = DockStyle.Top;
            form.Controls.Add(control);
            form.Show();
            control.Refresh();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The inbox card as MainForm.addFeedItemUI creates it, with MainForm's vote and read
        /// handlers' calls to MarkingManager.
        /// </summary>
        private static UIUserFeedItem inboxCard(UserFeedItem item)
        {
            UIUserFeedItem card = new UIUserFeedItem(item);
            card.MarkAsReadPossible = true;
            card.Voted += (s, e) => MarkingManager.Instance.AddVote(card.UserFeedItem.HashUri, card.UserFeedItem.FeedId, card.UserFeedItem.Vote);
            card.Read += (s, e) => MarkingManager.Instance.MarkAsRead(card.UserFeedItem.HashUri, card.UserFeedItem.FeedId, card.UserFeedItem.Read);
            return card;
        }

        [Fact]
        public void ClickOnAStoryOpensItAndRaisesOpenCloseChanged()
        {
            UserFeed userFeed = signIn(ReadStoriesMode.ReadOnline);
            // This card is never shown on a form, so the press at (100, 10) reaches the handler
            // without any prior layout.
            UIUserFeedItem card = inboxCard(story("Opened", DateTime.UtcNow, 3));
            List<bool> changes = new List<bool>();
            card.OpenCloseChanged += (s, e) => changes.Add(((UIUserFeedItem)s).IsOpen);

            mouseDown(card, 100, 10);

            // A press on a closed card opens it and raises OpenCloseChanged exactly once, with
            // IsOpen already true inside the handler.
            Assert.Equal(new List<bool> { true }, changes);
            Assert.Same(userFeed, card.ParentUserFeed);
            Assert.True(card.Height > 36);
        }

        [Fact]
        public void StarClickVotesAndMarkingManagerHoldsTheVote()
        {
            signIn(ReadStoriesMode.ReadOnline);
            UserFeedItem item = story("Voted", DateTime.UtcNow, 3);
            UIUserFeedItem card = inboxCard(item);
            // The card is opened first so its StarControl child exists. Single fails unless
            // exactly one is present.
            card.Open();
            StarControl stars = card.Controls.OfType<StarControl>().Single();

            // x 70 is inside the fifth star: (70 + 7) / 13 = 5.
            invoke(stars, typeof(Control), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 70, 5, 0));

            Assert.Equal(5, item.Vote);
            // The vote gets into MarkingManager only through the Voted handler wired in inboxCard,
            // so this checks the event as well as the card's own state.
            Assert.Contains(MarkingManager.Votes, v => v.HashUri == item.HashUri && v.FeedId == 7 && v.Vote == 5);
        }

        [Fact]
        public void ClickOnTheOpenTitleReadsTheStoryAndMarksItRead()
        {
            signIn(ReadStoriesMode.ReadOnline);
            UserFeedItem item = story("Read me", DateTime.UtcNow, 3);
            UIUserFeedItem card = inboxCard(item);
            // This card is shown and opened before the press. The press at (10, 10) then falls on
            // the open title, reading the story while the card stays open.
            using (Form form = show(card))
            {
                card.Open();
                mouseDown(card, 10, 10);

                Assert.True(card.IsOpen);
                Assert.True(item.Read);
                Assert.Contains(MarkingManager.Marks, m => m.HashUri == item.HashUri && m.FeedId == 7 && m.Read);
            }
        }

        [Fact]
        public void FeedCardMenuOpensThePropertiesAndTheReviewOfItsFeed()
        {
            UserFeed userFeed = signIn(ReadStoriesMode.ReadOnline);
            UIUserFeed card = new UIUserFeed(userFeed);
            List<UserFeed> properties = new List<UserFeed>(), reviews = new List<UserFeed>();
            // The method groups serve as handlers, so each list records the feed its event passes.
            card.FeedProperties += properties.Add;
            card.FeedReviewAndRate += reviews.Add;

            // Items are found by their names in the menu. PerformClick raises each item's Click,
            // whose handler must pass the card's own feed.
            card.ContextMenuStrip.Items["miFeedProperties"].PerformClick();
            card.ContextMenuStrip.Items["miFeedReviewAndRate"].PerformClick();

            Assert.Equal("Properties...", card.ContextMenuStrip.Items["miFeedProperties"].Text);
            Assert.Equal(new List<UserFeed> { userFeed }, properties);
            Assert.Equal(new List<UserFeed> { userFeed }, reviews);
        }

        [Fact]
        public void FeedCardDroppedOnACategoryMovesTheFeedAndRaisesCategoryChanged()
        {
            UserFeed userFeed = signIn(ReadStoriesMode.ReadOnline);
            UIUserFeed card = new UIUserFeed(userFeed);
            List<UserFeed> changed = new List<UserFeed>();
            card.CategoryChanged += changed.Add;
            // dragObject is the card's private builder of the payload a drag carries. The test
            // wraps it in a DataObject instead of starting a real drag.
            object dragObject = typeof(UIUserFeed).GetMethod("dragObject", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(card, null);

            CategoryTree categoryTree = new CategoryTree();
            // CurrentStatus is shared state, so the old value is kept and written back after the
            // drop, which runs with the client Online.
            Status status = Client.Instance.CurrentStatus;
            Client.Instance.CurrentStatus = Status.Online;
            using (Form form = show(categoryTree))
            {
                // Fill builds nodes from Client.Instance's tree. The node tagged with the other
                // category sits among the children of the first top node.
                categoryTree.Fill();
                TreeView tv = (TreeView)typeof(CategoryTree).GetField("tv", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(categoryTree);
                TreeNode node = tv.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Tag == other);
                // DragEventArgs carries screen coordinates, so a point two pixels in from the
                // node's left and halfway down is mapped with PointToScreen. That is why the tree
                // must be shown. For example, bounds (19, 18, 40, 16) give client point (21, 26).
                Point p = tv.PointToScreen(new Point(node.Bounds.X + 2, node.Bounds.Y + node.Bounds.Height / 2));

                // No keys are held; Move or Copy is allowed, with Move as the effect.
                DragEventArgs drop = new DragEventArgs(new DataObject(dragObject), 0, p.X, p.Y, DragDropEffects.Move | DragDropEffects.Copy, DragDropEffects.Move);
                typeof(CategoryTree).GetMethod("tv_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(categoryTree, new object[] { tv, drop });
            }
            Client.Instance.CurrentStatus = status;

            // After the drop the feed belongs to other alone, and CategoryChanged fired once with
            // that feed.
            Assert.Equal(2, userFeed.CategoryId);
            Assert.Contains(userFeed, other.UserFeeds);
            Assert.DoesNotContain(userFeed, root.UserFeeds);
            Assert.Equal(new List<UserFeed> { userFeed }, changed);
        }

        [Fact]
        public void SortingByDateAndByRatingOrdersTheCards()
        {
            signIn(ReadStoriesMode.ReadOnline);
            // Dates 2020, 2021 and 2019 with ratings 9, 1 and 5. The date comparer puts the newest
            // first, giving b, a, c. The rating comparer puts the highest first, giving a (9), c
            // (5), b (1).
            UIUserFeedItem a = inboxCard(story("a", new DateTime(2020, 1, 1), 9));
            UIUserFeedItem b = inboxCard(story("b", new DateTime(2021, 1, 1), 1));
            UIUserFeedItem c = inboxCard(story("c", new DateTime(2019, 1, 1), 5));
            List<UIUserFeedItem> cards = new List<UIUserFeedItem> { a, b, c };

            cards.Sort(new UIUserFeedItemComparerDateTime());
            Assert.Equal(new[] { b, a, c }, cards);
            // A story with no Published date must compare equal to itself rather than throw.
            UIUserFeedItem undated = inboxCard(new UserFeedItem { FeedId = 7, Title = "undated" });
            Assert.Equal(0, new UIUserFeedItemComparerDateTime().Compare(undated, undated));

            cards.Sort(new UIUserFeedItemComparerRating());
            Assert.Equal(new[] { a, c, b }, cards);
        }
    }
}

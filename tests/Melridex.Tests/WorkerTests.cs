/*
 * Runs the client's background workers against local feed files. signIn seeds Client.Instance with
 * one category and one user feed pointing at a data file, and the feed explorer and buzz search
 * then work on that tree, while the state store round trip builds its own. Handlers are subscribed
 * before each run and removed in finally blocks, because FeedExplorer, BuzzManager and Client are
 * shared singletons that outlive a test. The explorer test waits on an AutoResetEvent set from
 * LoopCompleted, while the buzz search and the state round trip are checked right after their
 * calls return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using FeedDotNet.Common;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common;
using Melridex.Common.Feeds;
using Xunit;

namespace Melridex.Tests
{
    public class WorkerTests
    {
        private static UserFeed signIn(string feedFile, params string[] knownLinks)
        {
            // The feed's CategoryId 1 ties it to this root, and its ID 5 is what each seeded and
            // discovered story must carry in FeedId.
            MelridexCategory root = new MelridexCategory("My feeds") { ID = 1, ParentID = 0 };
            UserFeed userFeed = new UserFeed(5) { CategoryId = 1, XmlUri = new FeedUri(new Uri(FeedTests.DataFile(feedFile)).AbsoluteUri) };
            // Each known link becomes an existing story with that web address, so a feed entry
            // with the same link is already in the tree when the explorer reads it.
            foreach (string link in knownLinks)
            {
                UserFeedItem known = new UserFeedItem { FeedId = 5 };
                known.WebUris.Add(new FeedUri(link));
                userFeed.Items.Add(known);
            }
            Client.Instance.BuildInitTree(new List<MelridexCategory> { root }, new List<UserFeed> { userFeed }, new List<string>(), new List<string>());
            return userFeed;
        }

        [Fact]
        public void FeedExplorerReportsNewStoriesOnceAndCountsTheStoriesItRead()
        {
            signIn("explorer.rss", "http://explorer.example/known");
            List<FeedExplorerEventArgs> updates = new List<FeedExplorerEventArgs>();
            List<int> amounts = new List<int>();
            AutoResetEvent loop = new AutoResetEvent(false);
            UpdatesAvailableDelegate onUpdates = e => updates.Add(e);
            FeedExplorer.LoopCompletedDelegate onLoop = e => { amounts.Add(e.Amount); loop.Set(); };
            FeedExplorer.Instance.UpdatesAvailable += onUpdates;
            FeedExplorer.Instance.LoopCompleted += onLoop;
            try
            {
                // An interval of 0, with a Stop after each loop, lets the two rounds run back to
                // back. The 30-second wait fails the test if a loop never completes.
                FeedExplorerSetting setting = new FeedExplorerSetting { ExploreLastDays = 30, ExploreIntervalMinutes = 0 };
                for (int round = 0; round < 2; round++)
                {
                    FeedExplorer.Instance.Run(setting);
                    Assert.True(loop.WaitOne(30000));
                    FeedExplorer.Instance.Stop();
                }
            }
            finally
            {
                FeedExplorer.Instance.UpdatesAvailable -= onUpdates;
                FeedExplorer.Instance.LoopCompleted -= onLoop;
            }

            // Each round reads all three stories in the file, but only the first round reports,
            // and only the two whose links were not seeded. The second round finds them already in
            // the tree, leaving 3 stories overall: the seeded one plus the two new ones.
            Assert.Equal(new[] { 3, 3 }, amounts.ToArray());
            Assert.Single(updates);
            Assert.Equal(new[] { "First new story", "Second new story" }, updates[0].UserFeedItems.Select(i => i.Title).ToArray());
            Assert.All(updates[0].UserFeedItems, i => Assert.Equal(5, i.FeedId));
            Assert.Equal(3, Client.Instance.GetAllUserFeedItems().Count);
        }

        [Fact]
        public void GetFeedReadsFeedReturnsNullForPageAndThrowsWhenUnreachable()
        {
            Assert.Equal("Explorer Feed", FeedExplorer.GetFeed(FeedTests.DataFile("explorer.rss")).Title);
            // An HTML page that is not a feed gives null rather than an exception, while a
            // connection failure on port 1 surfaces as an exception wrapping a WebException.
            Assert.Null(FeedExplorer.GetFeed(FeedTests.DataFile("nofeed.html")));
            Exception ex = Assert.ThrowsAny<Exception>(() => FeedExplorer.GetFeed("http://localhost:1/feed.rss"));
            Assert.IsType<WebException>(ex.InnerException);
        }

        [Fact]
        public void BuzzManagerFindsStoryLinkedByEnoughSourcesOnly()
        {
            signIn("buzz.rss");
            List<BuzzAvailableEventArgs> found = new List<BuzzAvailableEventArgs>();
            int roundsFinished = 0;
            BuzzDelegate onBuzz = e => found.Add(e);
            EventHandler onRound = (s, e) => roundsFinished++;
            BuzzManager.Instance.BuzzItemDiscovered += onBuzz;
            BuzzManager.Instance.RoundFinished += onRound;
            try
            {
                // The call must finish a whole round before returning, since the counts are
                // checked straight after it with no wait.
                BuzzManager.Instance.DiscoverBuzz(new BuzzSetting(3, 2));
            }
            finally
            {
                BuzzManager.Instance.BuzzItemDiscovered -= onBuzz;
                BuzzManager.Instance.RoundFinished -= onRound;
            }

            Assert.Equal(1, roundsFinished);
            BuzzAvailableEventArgs hot = Assert.Single(found);
            Assert.Equal("Hot story", hot.FeedItem.Title);
            Assert.Equal("Buzz Feed", hot.Feed.Title);
            Assert.Equal(2, hot.Linkers);
        }

        [Fact]
        public void StateMaintainerSavesAndLoadsState()
        {
            // A unique nickname gives this state its own folder under ApplicationData. The finally
            // block removes that folder and resets the nickname, so no saved state carries over
            // into other runs.
            Client.Instance.CurrentUserNickname = "state-test-" + Guid.NewGuid().ToString("N");
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Melridex", Client.Instance.CurrentUserNickname);
            try
            {
                UserFeed userFeed = new UserFeed(5) { CategoryId = 1, XmlUri = new FeedUri("http://explorer.example/feed.rss"), Title = "Explorer Feed" };
                UserFeedItem item = new UserFeedItem { FeedId = 5, Title = "Story", Read = true };
                item.WebUris.Add(new FeedUri("http://explorer.example/new1"));
                userFeed.Items.Add(item);
                PersistState state = new PersistState();
                state.Categories.Add(new MelridexCategory("My feeds") { ID = 1 });
                state.UserFeeds.Add(userFeed);
                state.UserFeedItems.Add(item);
                // The read list holds hashes, so the item is saved both as a story and through its
                // HashUri. The load must restore that hash both inside the feed's items and in
                // this list.
                state.ReadUserFeedItems.Add(item.HashUri);

                StateMaintainer.Instance.SaveState(state);
                PersistState loaded = StateMaintainer.Instance.LoadState();

                Assert.NotNull(loaded);
                Assert.Equal("My feeds", loaded.Categories.Single().Title);
                Assert.Equal("http://explorer.example/feed.rss", loaded.UserFeeds.Single().XmlUri.Uri);
                Assert.Equal(item.HashUri, ((UserFeedItem)loaded.UserFeeds.Single().Items.Single()).HashUri);
                Assert.Equal("Story", loaded.UserFeedItems.Single().Title);
                Assert.True(loaded.UserFeedItems.Single().Read);
                Assert.Equal(new[] { item.HashUri }, loaded.ReadUserFeedItems.ToArray());
            }
            finally
            {
                Client.Instance.CurrentUserNickname = string.Empty;
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}

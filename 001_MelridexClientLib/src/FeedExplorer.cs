/*
 * Reads every user feed on a thread-pool timer and reports what it finds. Each round builds
 * UserFeedItems for items inside the ExploreLastDays window. It hands the new ones, as judged by
 * Client.Instance, to UpdatesAvailable. When TrackStoriesUpdates is on, it swaps changed voted
 * stories into their user feed and reports them through VotedUpdatesAvailable. A static lock keeps
 * rounds from overlapping. The FeedExplorerSetting setter reschedules a running timer. Events are
 * raised on the timer thread, and a failed round is logged without raising LoopCompleted.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Threading;
using log4net;

using FeedDotNet;
using FeedDotNet.Common;

using Melridex.Common.Feeds;
using Melridex.ClientLib.Common;

namespace Melridex.ClientLib
{
    /// <summary>
    /// Reads the user's feeds every ExploreIntervalMinutes and reports the stories of the last
    /// ExploreLastDays that the user's feeds do not hold yet.
    /// </summary>
    public sealed class FeedExplorer
    {
        private static readonly ILog Log4 = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void LoopCompletedDelegate(AmountEventArgs amountEventArgs);

        public event UpdatesAvailableDelegate UpdatesAvailable;
        public event UpdatesAvailableDelegate VotedUpdatesAvailable;
        public event LoopCompletedDelegate LoopCompleted;

        /// <summary>
        /// Static, so it also guards against overlapping rounds from a second timer.
        /// </summary>
        private static readonly object padlock = new object();

        private Timer exploreTimer;

        private FeedExplorerSetting feedExplorerSetting;
        public FeedExplorerSetting FeedExplorerSetting
        {
            get { return feedExplorerSetting; }
            set
            {
                feedExplorerSetting = value;
                if (exploreTimer != null)
                {
                    // Change restarts the schedule, so the next round runs one full interval later
                    // rather than at once; 15 minutes gives 15 × 60 × 1000 = 900000 ms.
                    exploreTimer.Change(feedExplorerSetting.ExploreIntervalMinutes * 60 * 1000, feedExplorerSetting.ExploreIntervalMinutes * 60 * 1000);
                }
            }
        }

        private bool running = false;
        public bool Running
        {
            get { return running; }
        }

        public static readonly FeedExplorer Instance = new FeedExplorer();

        private FeedExplorer() { }

        public void Run(FeedExplorerSetting feedExplorerSetting)
        {
            // The setting is stored even when already running, and the next round will use it, but
            // an existing timer keeps its old period; only the property setter reschedules it.
            this.feedExplorerSetting = feedExplorerSetting;
            if (!running)
            {
                Log4.Info("Starting feed explorer timer");
                // Due time 0 starts the first round immediately.
                exploreTimer = new Timer(explore, null, 0, feedExplorerSetting.ExploreIntervalMinutes * 60 * 1000);
                running = true;
                Log4.Info("Feed explorer timer started");
            }
        }

        public void Stop()
        {
            Log4.Info("Stoping feed explorer timer");

            running = false;

            // Disposing does not wait for a round in progress; that round can still finish and
            // raise its events.
            if (exploreTimer != null) { exploreTimer.Dispose(); exploreTimer = null; }

            Log4.Info("Feed explorer timer stoped");
        }

        /// <summary>
        /// Returns the feed at the address, or null when the page holds no feed. Throws with the
        /// WebException as InnerException when the address can't be reached.
        /// </summary>
        public static Feed GetFeed(string uri)
        {
            // FeedReader reports errors through its static HasErrors and GetErrors after Read, so
            // they must be checked right after this call.
            Feed feed = FeedReader.Read(uri);
            if (FeedReader.HasErrors)
            {
                foreach (Exception exc in FeedReader.GetErrors())
                {
                    // The first WebException ends the loop with a throw; errors listed before it
                    // are already logged, and those after it are not.
                    if (exc is WebException)
                    {
                        throw new Exception("Can't reach feed " + uri, exc);
                    }
                    Log4.Warn("No feed found at " + uri, exc);
                }
                return null;
            }
            return feed;
        }

        private void onUpdatesAvailable(FeedExplorerEventArgs feedExplorerEventArgs)
        {
            if (UpdatesAvailable != null)
                UpdatesAvailable(feedExplorerEventArgs);
        }

        private void onVotedUpdatesAvailable(FeedExplorerEventArgs feedExplorerEventArgs)
        {
            if (VotedUpdatesAvailable != null)
                VotedUpdatesAvailable(feedExplorerEventArgs);
        }

        private void onLoopCompleted(AmountEventArgs amountEventArgs)
        {
            if (LoopCompleted != null)
                LoopCompleted(amountEventArgs);
        }

        private void explore(object state)
        {
            // A tick that fires while a round is still running returns at once instead of queueing
            // behind it.
            if (!Monitor.TryEnter(padlock))
            {
                return;
            }
            try
            {
                Log4.Info("Exploring feeds...");
                // A local copy keeps one round on one setting even if the property is set
                // meanwhile.
                FeedExplorerSetting setting = feedExplorerSetting;
                DateTime since = DateTime.Now.AddDays(-setting.ExploreLastDays);

                List<UserFeedItem> newUserFeedItems = new List<UserFeedItem>();
                List<UserFeedItem> votedUpdatedUserFeedItems = new List<UserFeedItem>();
                // LoopCompleted reports the stories read from the user's feeds, new or not: UpdateChecker
                // polls while there are any, and MainForm counts the first loop done once stories came.
                int readUserFeedItemsCount = 0;

                foreach (UserFeed userFeed in Client.Instance.GetAllUserFeeds())
                {
                    List<UserFeedItem> userFeedItems = readUserFeedItems(userFeed, since);
                    readUserFeedItemsCount += userFeedItems.Count;

                    if (setting.TrackStoriesUpdates)
                    {
                        // Runs before the new-item check, so a changed voted story is already
                        // replaced in its user feed.
                        votedUpdatedUserFeedItems.AddRange(updateVotedUserFeedItems(userFeed, userFeedItems));
                    }

                    // New items are picked out before AssociateWithUserFeeds, so they are attached
                    // only once.
                    List<UserFeedItem> newItems = Client.Instance.GetOnlyNewUserFeedItems(userFeedItems);
                    Client.Instance.AssociateWithUserFeeds(newItems);
                    newUserFeedItems.AddRange(newItems);
                }

                Log4.Info("Got " + newUserFeedItems.Count + " new feed items.");

                if (newUserFeedItems.Count > 0)
                {
                    onUpdatesAvailable(new FeedExplorerEventArgs(newUserFeedItems));
                }
                if (votedUpdatedUserFeedItems.Count > 0)
                {
                    onVotedUpdatesAvailable(new FeedExplorerEventArgs(votedUpdatedUserFeedItems));
                }

                // Reached only when the round did not throw; a failed round raises no
                // LoopCompleted.
                onLoopCompleted(new AmountEventArgs(readUserFeedItemsCount));
            }
            catch (Exception ex)
            {
                Log4.Error("Exploring feeds failed.", ex);
            }
            finally
            {
                // Released in finally so a failing round never leaves later ticks skipping
                // forever.
                Monitor.Exit(padlock);
            }
        }

        private List<UserFeedItem> readUserFeedItems(UserFeed userFeed, DateTime since)
        {
            List<UserFeedItem> userFeedItems = new List<UserFeedItem>();

            Feed feed = FeedReader.Read(userFeed.XmlUri.Uri);
            if (FeedReader.HasErrors)
            {
                foreach (Exception exc in FeedReader.GetErrors())
                {
                    Log4.Warn("Can't read feed " + userFeed.XmlUri.Uri + ", feedId: " + userFeed.FeedID, exc);
                }
                // An empty list lets the round go on with the next feed.
                return userFeedItems;
            }

            foreach (FeedItem feedItem in feed.Items)
            {
                // HashUri is made from the first web link, so an item without one can't be kept.
                if (feedItem.WebUris.Count == 0)
                    continue;

                DateTime? date = feedItem.Updated != null ? feedItem.Updated : feedItem.Published;
                // Items with no date are kept; dated ones older than the window are dropped.
                if (date != null && date.Value < since)
                    continue;

                UserFeedItem userFeedItem = new UserFeedItem(feedItem);
                userFeedItem.FeedId = userFeed.FeedID;
                userFeedItem.ParentMelridexFeed = userFeed;
                // An item already read keeps its read mark each time it is rebuilt from the feed.
                userFeedItem.Read = Client.Instance.ReadUserFeedItemsHashUris.Contains(userFeedItem.HashUri);
                userFeedItems.Add(userFeedItem);
            }

            return userFeedItems;
        }

        /// <summary>
        /// Replaces the voted items of the user feed whose story changed by their new version and
        /// returns the new versions.
        /// </summary>
        private List<UserFeedItem> updateVotedUserFeedItems(UserFeed userFeed, List<UserFeedItem> userFeedItems)
        {
            List<UserFeedItem> updated = new List<UserFeedItem>();

            foreach (UserFeedItem userFeedItem in userFeedItems)
            {
                // Only stories the user voted on are tracked for changes; the others are left to
                // the new-item check.
                if (!Client.Instance.VotedUserFeedItemsHashUris.Contains(userFeedItem.HashUri))
                    continue;

                // Linear search by HashUri through the user feed's items; the first match ends it.
                for (int i = 0; i < userFeed.Items.Count; i++)
                {
                    UserFeedItem known = (UserFeedItem)userFeed.Items[i];
                    if (known.HashUri == userFeedItem.HashUri)
                    {
                        // A change in any one of the update time, title, summary or content counts
                        // as an update.
                        if (known.Updated != userFeedItem.Updated || known.Title != userFeedItem.Title || known.Summary != userFeedItem.Summary || known.Content != userFeedItem.Content)
                        {
                            // The user's read mark, vote, tags and ratings move to the new version
                            // so the swap does not lose them.
                            userFeedItem.Read = known.Read;
                            userFeedItem.Vote = known.Vote;
                            userFeedItem.UserTags = known.UserTags;
                            userFeedItem.GlobalRating = known.GlobalRating;
                            userFeedItem.FeedItemTags = known.FeedItemTags;
                            // Replaced in place, so the user feed now holds the new version under
                            // the same position.
                            userFeed.Items[i] = userFeedItem;
                            updated.Add(userFeedItem);
                        }
                        break;
                    }
                }
            }

            return updated;
        }
    }
}

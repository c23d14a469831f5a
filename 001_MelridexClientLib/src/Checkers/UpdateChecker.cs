/*
 * Polls the publisher service for new votes, ratings, auth requests, share items and feed tags,
 * and raises UpdatesAvailable when a poll returns any. The single instance subscribes to
 * FeedExplorer's LoopCompleted in its constructor. Each completed loop with a positive amount
 * starts two thread-pool timers if none are running, and a loop with amount zero stops them. One
 * timer asks for votes and ratings, the other for tags, each through GetUpdates with its own mode.
 * Both callbacks log failed responses and exceptions rather than let them leave the timer thread,
 * so handlers of UpdatesAvailable run on thread-pool threads.
 */
using System;
using System.Reflection;
using System.Threading;
using log4net;

using Melridex.Common;
using Melridex.Common.Document;

using Melridex.ClientLib.Services;
using Melridex.ClientLib.Common;

namespace Melridex.ClientLib.Checkers
{
    /// <summary>
    /// This class periodically checks to see if there are new feeds
    /// or items we need to get.
    /// </summary>
    public sealed class UpdateChecker : IDisposable
    {
        /// <summary>
        /// The period is 4 * 60 * 1000 = 240000 ms between vote and rating polls.
        /// </summary>
        private const int UPDATES_CHECK_INTERVAL_MINUTES = 4;
        /// <summary>
        /// Zero means the first poll fires as soon as the timer is created.
        /// </summary>
        private const int UPDATES_FIRST_CHECK_MINUTES = 0; // start first time with this delay

        /// <summary>
        /// The period is 10 * 60 * 1000 = 600000 ms between tag polls.
        /// </summary>
        private const int UPDATES_TAGS_CHECK_INTERVAL_MINUTES = 10;
        private const int UPDATES_TAGS_FIRST_CHECK_MINUTES = 0; // start first time with this delay

        private static readonly ILog Log4 = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public event UpdatesAvailableEventHandler UpdatesAvailable;

        private Timer getUpdatesCheckTimer;
        private Timer getUpdatedTagsCheckTimer;

        private PublisherService publisherService;

        /// <summary>
        /// Set by start and cleared by Stop; Instance_LoopCompleted reads it to avoid creating a
        /// second pair of timers.
        /// </summary>
        private bool running = false;
        public bool Running
        {
            get { return running; }
        }

        public static readonly UpdateChecker Instance = new UpdateChecker();

        /// <summary>
        /// Calling this through Instance forces the singleton to be built, and building it is what
        /// subscribes it to FeedExplorer.
        /// </summary>
        public void Init() { }

        private UpdateChecker()
        {
            publisherService = new PublisherService();
            FeedExplorer.Instance.LoopCompleted += new FeedExplorer.LoopCompletedDelegate(Instance_LoopCompleted);
        }

        /// <summary>
        /// This event fires when we get new votes, ratings,
        /// auth requests, share items or feed tags.
        /// </summary>
        private void onUpdatesAvailable(PublisherUpdatedEventArgs updatesAvailableEventArgs)
        {
            // The delegate is null when nobody has subscribed, so the check avoids a
            // NullReferenceException.
            if (UpdatesAvailable != null)
                UpdatesAvailable(updatesAvailableEventArgs);
        }

        private void start()
        {
            if (!running)
            {
                Log4.Info("Starting update timer");
                // With a zero due time the first getUpdates runs on a pool thread right away, and
                // then every 240000 ms.
                getUpdatesCheckTimer = new Timer(getUpdates, null, UPDATES_FIRST_CHECK_MINUTES * 60 * 1000, UPDATES_CHECK_INTERVAL_MINUTES * 60 * 1000);
                getUpdatedTagsCheckTimer = new Timer(getTagUpdates, null, UPDATES_TAGS_FIRST_CHECK_MINUTES * 60 * 1000, UPDATES_TAGS_CHECK_INTERVAL_MINUTES * 60 * 1000);
                running = true;
                Log4.Info("Update timer started");
            }
        }

        public void Stop()
        {
            Log4.Info("Stoping update timer");

            // Disposing a Timer does not wait for a callback that has already started, so one poll
            // may still finish after Stop.
            running = false;

            if (getUpdatesCheckTimer != null) { getUpdatesCheckTimer.Dispose(); getUpdatesCheckTimer = null; }
            if (getUpdatedTagsCheckTimer != null) { getUpdatedTagsCheckTimer.Dispose(); getUpdatedTagsCheckTimer = null; }

            Log4.Info("Update timer stoped");
        }

        private void getUpdates(object state)
        {
            Log4.Info("Check for updates...");
            try
            {
                Response response = publisherService.GetUpdates(GetUpdatesMode.VotesAndRatings);
                
                if (!response.ContainsError) 
                {
                    // If Document is not a PublisherUpdateDocument, the cast throws and the catch
                    // below logs it.
                    PublisherUpdateDocument updateDocument = (PublisherUpdateDocument)response.Document;
                    // Feed tags are left out here because they arrive through the separate Tags
                    // mode in getTagUpdates. The event fires if any one of the four lists is
                    // non-empty.
                    if (updateDocument.PublisherUpdate.Votes.Count > 0 || updateDocument.PublisherUpdate.Ratings.Count > 0 || updateDocument.PublisherUpdate.AuthRequests.Count > 0 || updateDocument.PublisherUpdate.ShareItems.Count > 0)
                    {
                        Log4.Info("Got " + updateDocument.PublisherUpdate.Votes.Count + " new votes.");
                        Log4.Info("Got " + updateDocument.PublisherUpdate.Ratings.Count + " new ratings.");
                        Log4.Info("Got " + updateDocument.PublisherUpdate.AuthRequests.Count + " new auth requests.");
                        Log4.Info("Got " + updateDocument.PublisherUpdate.ShareItems.Count + " new share items.");

                        // The whole PublisherUpdate is handed on, so subscribers also see the
                        // lists that came back empty.
                        PublisherUpdatedEventArgs updatesAvailableEventArgs = new PublisherUpdatedEventArgs(updateDocument.PublisherUpdate);

                        onUpdatesAvailable(updatesAvailableEventArgs);
                    }
                }
                else
                {
                    Log4.Error("Failed getting updates.");
                }
            }
            catch (Exception ex)
            {
                // Catching everything keeps an exception from leaving a timer callback, where it
                // would be unhandled on a pool thread.
                Log4.Error("Failed getting updates.", ex);
            }
        }
        private void getTagUpdates(object state)
        {
            Log4.Info("Check for feed tags updates...");
            try
            {
                Response response = publisherService.GetUpdates(GetUpdatesMode.Tags);

                if (!response.ContainsError)
                {
                    PublisherUpdateDocument updateDocument = (PublisherUpdateDocument)response.Document;
                    // Only a non-empty FeedTags list raises the event for this mode.
                    if (updateDocument.PublisherUpdate.FeedTags.Count > 0)
                    {
                        Log4.Info("Got " + updateDocument.PublisherUpdate.FeedTags.Count + " feed tags.");

                        PublisherUpdatedEventArgs updatesAvailableEventArgs = new PublisherUpdatedEventArgs(updateDocument.PublisherUpdate);

                        onUpdatesAvailable(updatesAvailableEventArgs);
                    }
                }
                else
                {
                    Log4.Error("Failed getting feed tags updates.");
                }
            }
            catch (Exception ex)
            {
                Log4.Error("Failed getting feed tags updates.", ex);
            }
        }

        void Instance_LoopCompleted(AmountEventArgs amountEventArgs)
        {
            // Amount 3 while stopped starts the timers, and amount 3 while running does nothing.
            // Amount 0 calls Stop, which is harmless when already stopped because both timers are
            // null-checked. A negative amount matches neither branch.
            if (amountEventArgs.Amount > 0 && !running)
            {
                start();
            }
            else if(amountEventArgs.Amount == 0)
            {
                Stop();
            }
        }

        /// <summary>
        /// Only the references are cleared here; the timers themselves are disposed in Stop.
        /// </summary>
        public void Dispose()
        {
            getUpdatesCheckTimer = null;
            getUpdatedTagsCheckTimer = null;
        }
    }
}

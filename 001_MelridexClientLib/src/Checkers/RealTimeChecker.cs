/*
 * Polls the publisher for new authorization requests and share items, first at once and then every
 * 60 seconds, on a thread-pool timer. Each tick makes two separate requests and merges their
 * results into one PublisherUpdate. A failed request is logged and the other is still made.
 * UpdatesAvailable is raised on the timer thread, and only when either list has entries. Start
 * does nothing while running, and Stop disposes the timer.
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
    /// Periodically asks the publisher for new authorization requests and share items.
    /// </summary>
    public sealed class RealTimeChecker
    {
        private const int REALTIME_CHECK_INTERVAL_SECONDS = 60;
        private const int REALTIME_FIRST_CHECK_SECONDS = 0;

        private static readonly ILog Log4 = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public event UpdatesAvailableEventHandler UpdatesAvailable;

        private Timer checkTimer;

        private PublisherService publisherService;

        private bool running = false;
        public bool Running
        {
            get { return running; }
        }

        public static readonly RealTimeChecker Instance = new RealTimeChecker();

        private RealTimeChecker()
        {
            publisherService = new PublisherService();
        }

        private void onUpdatesAvailable(PublisherUpdatedEventArgs updatesAvailableEventArgs)
        {
            if (UpdatesAvailable != null)
                UpdatesAvailable(updatesAvailableEventArgs);
        }

        public void Start()
        {
            if (!running)
            {
                Log4.Info("Starting real time timer");
                // Due time 0 ms makes the first check run immediately; the period is 60 × 1000 =
                // 60000 ms.
                checkTimer = new Timer(getUpdates, null, REALTIME_FIRST_CHECK_SECONDS * 1000, REALTIME_CHECK_INTERVAL_SECONDS * 1000);
                running = true;
                Log4.Info("Real time timer started");
            }
        }

        public void Stop()
        {
            Log4.Info("Stoping real time timer");

            // Disposing the timer does not wait for a tick already in progress, so that tick can
            // still finish and raise UpdatesAvailable.
            running = false;

            if (checkTimer != null) { checkTimer.Dispose(); checkTimer = null; }

            Log4.Info("Real time timer stoped");
        }

        private void getUpdates(object state)
        {
            Log4.Info("Check for auth requests and share items...");
            try
            {
                PublisherUpdate publisherUpdate = new PublisherUpdate();

                Response response = publisherService.GetUpdates(GetUpdatesMode.AuthRequests);
                if (!response.ContainsError)
                {
                    // The cast expects a PublisherUpdateDocument; any other document type throws,
                    // and the catch below logs it.
                    publisherUpdate.AuthRequests = ((PublisherUpdateDocument)response.Document).PublisherUpdate.AuthRequests;
                }
                else
                {
                    Log4.Error("Failed getting auth requests.");
                }

                // Share items are requested even when the auth request call failed, so one failing
                // kind does not block the other.
                response = publisherService.GetUpdates(GetUpdatesMode.ShareItems);
                if (!response.ContainsError)
                {
                    publisherUpdate.ShareItems = ((PublisherUpdateDocument)response.Document).PublisherUpdate.ShareItems;
                }
                else
                {
                    Log4.Error("Failed getting share items.");
                }

                if (publisherUpdate.AuthRequests.Count > 0 || publisherUpdate.ShareItems.Count > 0)
                {
                    Log4.Info("Got " + publisherUpdate.AuthRequests.Count + " new auth requests.");
                    Log4.Info("Got " + publisherUpdate.ShareItems.Count + " new share items.");

                    onUpdatesAvailable(new PublisherUpdatedEventArgs(publisherUpdate));
                }
            }
            catch (Exception ex)
            {
                // Catching everything keeps an exception from escaping the timer callback, where
                // it would end the process.
                Log4.Error("Failed getting real time updates.", ex);
            }
        }
    }
}

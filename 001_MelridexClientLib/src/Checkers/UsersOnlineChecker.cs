/*
 * Asks the main service how many users are online, first at once and then every two minutes, on a
 * thread-pool timer. Each successful answer raises NumberOfUsersOnlineUpdated on the timer thread
 * with the count. Failures are only logged. Start does nothing while running, and Stop disposes
 * the timer.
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
    /// Periodically asks the server how many users are online.
    /// </summary>
    public sealed class UsersOnlineChecker
    {
        private const int USERS_ONLINE_CHECK_INTERVAL_MINUTES = 2;
        private const int USERS_ONLINE_FIRST_CHECK_MINUTES = 0;

        private static readonly ILog Log4 = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void UsersOnlineUpdatedEventHandler(AmountEventArgs amountEventArgs);

        public event UsersOnlineUpdatedEventHandler NumberOfUsersOnlineUpdated;

        private Timer checkTimer;

        private MainService mainService;

        private bool running = false;
        public bool Running
        {
            get { return running; }
        }

        public static readonly UsersOnlineChecker Instance = new UsersOnlineChecker();

        private UsersOnlineChecker()
        {
            mainService = new MainService();
        }

        private void onNumberOfUsersOnlineUpdated(AmountEventArgs amountEventArgs)
        {
            if (NumberOfUsersOnlineUpdated != null)
                NumberOfUsersOnlineUpdated(amountEventArgs);
        }

        public void Start()
        {
            if (!running)
            {
                Log4.Info("Starting users online timer");
                // 0 × 60 × 1000 = 0 ms due time, so the first query runs at once; the period is 2
                // × 60 × 1000 = 120000 ms.
                checkTimer = new Timer(getNumberOfUsersOnline, null, USERS_ONLINE_FIRST_CHECK_MINUTES * 60 * 1000, USERS_ONLINE_CHECK_INTERVAL_MINUTES * 60 * 1000);
                running = true;
                Log4.Info("Users online timer started");
            }
        }

        public void Stop()
        {
            Log4.Info("Stoping users online timer");

            running = false;

            // A tick already running when the timer is disposed still completes and may raise the
            // event.
            if (checkTimer != null) { checkTimer.Dispose(); checkTimer = null; }

            Log4.Info("Users online timer stoped");
        }

        private void getNumberOfUsersOnline(object state)
        {
            try
            {
                Response response = mainService.Execute(MethodNames.USER_GetNumberOfUsersOnline);

                if (!response.ContainsError)
                {
                    // Unboxing requires the document's object to be a boxed int; any other type
                    // throws InvalidCastException, which the catch below logs.
                    int numberOfUsersOnline = (int)((ObjectDocument)response.Document).O;

                    onNumberOfUsersOnlineUpdated(new AmountEventArgs(numberOfUsersOnline));
                }
                else
                {
                    Log4.Error("Failed getting number of users online.");
                }
            }
            catch (Exception ex)
            {
                // Catching here keeps an exception from escaping the timer callback, which would
                // end the process.
                Log4.Error("Failed getting number of users online.", ex);
            }
        }
    }
}

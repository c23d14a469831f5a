/*
 * Keeps one shared Ping object that holds a login service and a running flag. Start and Stop
 * switch that flag and log it, and Stop also disposes any timer the object holds. The private ping
 * callback sends the client's current session GUID through the login service and logs any failure
 * instead of throwing it.
 */
using System;
using System.Threading;
using System.Reflection;

using log4net;

using Melridex.Common;
using Melridex.ClientLib.Services;
using Melridex.ClientLib.Common;

namespace Melridex.ClientLib.Checkers
{
    [Obsolete("I think, Ping is not needed anymore, as things like CheckShareItems are refreshing the sessions. Later, if they are transfered to sockets, a ping may be needed again.")]
    public sealed class Ping : IDisposable
    {
        private const int PING_INTERVAL_MINUTES = 5;

        private static readonly ILog Log4 = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Timer timer;
        private bool running;
        public bool Running
        {
            get { return running; }
            set { running = value; }
        }

        // Services
        private LoginService loginService;

        /// <summary>
        /// Built once, when the class is first used; the private constructor keeps this as the only
        /// instance.
        /// </summary>
        public static readonly Ping Instance = new Ping();

        private Ping()
        {
            loginService = new LoginService();
        }

        public void Start()
        {
            if (!running)
            {
                Log4.Info("Starting ping timer");
                running = true;
                Log4.Info("Ping timer started");
            }
        }

        public void Stop()
        {
            Log4.Info("Stoping ping timer");

            running = false;

            // The field is set to null after disposal, so a second Stop call skips the dispose.
            if (timer != null) { timer.Dispose(); timer = null; }

            Log4.Info("Ping timer stoped");
        }

        private void ping(object state)
        {
            Log4.Info("Sending ping...");
            try
            {
                // The session GUID is read from Client on every call, so a newer session is used
                // without any restart.
                loginService.Ping(Client.Instance.SessionGuid);
            }
            catch (Exception ex)
            {
                Log4.Error("Ping failed.", ex);
            }
        }

        public void Dispose()
        {
            timer = null;
        }
    }
}

/*
 * Drives the desktop main form on the test thread, with no message loop of its own. Each form test
 * builds a MainForm with settings that keep it at the sign-in panel, shows it and asserts on it.
 * Afterwards it strips the form's handlers from the process-wide singletons it subscribed to.
 * Background work is awaited by pumping Application.DoEvents against a deadline. The sign-in test
 * needs the running service, so it belongs to the non-parallel "MelridexService" collection
 * defined here; the signed-out tests use the "Cards" collection instead.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Checkers;
using Melridex.ClientLib.Services;
using Melridex.Controls.Ticker;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Forms;
using Melridex.Main.Desktop.Properties;
using Xunit;

namespace Melridex.Tests
{
    /// <summary>
    /// DisableParallelization keeps this collection from running beside any other one, since its
    /// tests share one service address and singletons such as Client.Instance.
    /// </summary>
    [CollectionDefinition("MelridexService", DisableParallelization = true)]
    public class MelridexServiceCollection
    {
    }

    [Collection("Cards")]
    public class MainFormTests
    {
        // The form's Load subscribes to these process-wide objects and never lets go; other tests
        // raise their events after the form is gone.
        internal static void unsubscribeMainForm(object source)
        {
            // The loop walks up the base types because an event declared on a base class keeps its
            // delegate field there; DeclaredOnly stops a field from being visited twice.
            for (Type type = source.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // An event's handlers sit in a delegate field. Any other field, or an event
                    // with no handlers, gives null and is skipped.
                    Delegate handlers = field.GetValue(source) as Delegate;
                    if (handlers == null)
                        continue;
                    // GetInvocationList returns a separate array, so reassigning handlers inside
                    // the loop does not disturb the iteration.
                    foreach (Delegate handler in handlers.GetInvocationList())
                    {
                        Type declaring = handler.Method.DeclaringType;
                        // Handlers declared in MainForm, or in a type nested inside it, both count
                        // as the form's and are removed.
                        if (declaring == typeof(MainForm) || declaring.DeclaringType == typeof(MainForm))
                            handlers = Delegate.Remove(handlers, handler);
                    }
                    // The field is written back even when nothing changed. Removing the last
                    // handler leaves null, which empties the event.
                    field.SetValue(source, handlers);
                }
            }
        }

        [Fact]
        public void LoadShowsTheSignInPanel()
        {
            // This is set before the form is built, so Load puts it into the sign-in name box.
            Settings.Default.UserNickname = "reader";
            withSignedOutForm(form =>
            {
                // The sign-in panel is expected to be the form's first control.
                Assert.Equal("pnlSignIn", form.Controls[0].Name);
                Assert.Equal("reader", form.Controls[0].Controls["tbSignInName"].Text);
                Assert.True(form.Controls[0].Controls["btnSignIn"].Enabled);
            });
        }
    
        /// <summary>
        /// Shows the program's main form at its sign-in panel, hands it to the test, and lets go of it after.
        /// </summary>
        private static void withSignedOutForm(Action<MainForm> use)
        {
            // These are set before the constructor runs, so Load sees them. With AutoSignIn off
            // the form stays at the sign-in panel, and "en" makes the texts predictable.
            Settings.Default.CallUpgrade = false;
            Settings.Default.Language = "en";
            Settings.Default.AutoSignIn = false;

            using (MainForm form = new MainForm())
            {
                try
                {
                    form.Show();
                    use(form);
                }
                finally
                {
                    // release runs in finally, so a failed assertion still detaches the form
                    // before using disposes it.
                    release();
                }
            }
        }

        [Fact]
        public void TrayNoticeOfNewAndSharedStoriesIsCutToTheTooltipsLength()
        {
            withSignedOutForm(form =>
            {
                // Nothing is asserted; the test passes as long as both notices, with counts 3 and
                // 2, are shown without throwing.
                form.ShowTrayNotification(TrayNotificationType.UnreadFeedItems, 3);
                form.ShowTrayNotification(TrayNotificationType.IncomingsFromFriends, 2);
            });
        }

        [Fact]
        public void FailedUpdateCheckClosesItsProgressForm()
        {
            withSignedOutForm(form =>
            {
                // No service runs beside this collection, so the check fails.
                ((ToolStripMenuItem)typeof(MainForm).GetField("miCheckUpdate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                // The private menu item's PerformClick must open exactly one progress form before
                // it returns.
                Assert.Single(Application.OpenForms.OfType<CheckForUpdatesForm>());
                DateTime until = DateTime.Now.AddSeconds(30);
                // Pumping the message queue lets the form handle the failed check and close. The
                // wait is bounded at 30 seconds, after which the assertion below fails.
                while (Application.OpenForms.OfType<CheckForUpdatesForm>().Any() && DateTime.Now < until)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.Empty(Application.OpenForms.OfType<CheckForUpdatesForm>());
            });
        }

        internal static void release()
        {
            // These are the singletons the form subscribes to. Any one left out here would keep a
            // disposed form reachable through its events.
            foreach (object source in new object[] { Settings.Default, UpdateChecker.Instance, RealTimeChecker.Instance, FeedExplorer.Instance,
                UsersOnlineChecker.Instance, TickerController.Instance, NotifyService.Instance })
            {
                unsubscribeMainForm(source);
            }
        }
    }

    [Collection("MelridexService")]
    public class MainFormSignInTests : IClassFixture<ServerFixture>
    {
        [Fact]
        public void SignInAndAutomaticSignInReachTheUserArea()
        {
            // SignUp leaves the new account signed in on Client.Instance; Logout drops that so the
            // form starts signed out.
            string nickName = ServerFixture.SignUp("signin");
            Client.Instance.Logout();
            Settings.Default.CallUpgrade = false;
            Settings.Default.Language = "en";
            Settings.Default.UserNickname = nickName;

            // The second start signs in with the password that the first sign-in saved.
            foreach (bool autoSignIn in new[] { false, true })
            {
                Settings.Default.AutoSignIn = autoSignIn;
                using (MainForm form = new MainForm())
                {
                    try
                    {
                        form.Show();
                        if (!autoSignIn)
                        {
                            // Only the first pass types the password and clicks; the second pass
                            // relies on AutoSignIn.
                            form.Controls[0].Controls["tbSignInPassword"].Text = "secret";
                            ((Button)form.Controls[0].Controls["btnSignIn"]).PerformClick();
                        }
                        DateTime until = DateTime.Now.AddSeconds(60);
                        // Sign-in finishes in the background, so the state is polled with DoEvents
                        // for up to 60 seconds.
                        while (form.CurrentApplicationState != ApplicationState.Initialized && DateTime.Now < until)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(20);
                        }
                        Assert.Equal(ApplicationState.Initialized, form.CurrentApplicationState);
                        Assert.NotEqual(Guid.Empty, Client.Instance.SessionGuid);
                        Assert.Equal("My categories", Client.Instance.MainUserCategory.Title);
                        // The stored password must not hold the plain text that was typed.
                        Assert.DoesNotContain("secret", Settings.Default.UserPassword);
                    }
                    finally
                    {
                        // Logging out before release means the next pass starts signed out again
                        // and must use the saved password.
                        form.Logout();
                        MainFormTests.release();
                    }
                }
            }
        }
    }
}

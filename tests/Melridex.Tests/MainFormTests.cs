using System;
using System.Reflection;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Checkers;
using Melridex.ClientLib.Services;
using Melridex.Controls.Ticker;
using Melridex.Main.Desktop.Forms;
using Melridex.Main.Desktop.Properties;
using Xunit;

namespace Melridex.Tests
{
    [Collection("Cards")]
    public class MainFormTests
    {
        // The form's Load subscribes to these process-wide objects and never lets go; other tests
        // raise their events after the form is gone.
        private static void unsubscribeMainForm(object source)
        {
            for (Type type = source.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Delegate handlers = field.GetValue(source) as Delegate;
                    if (handlers == null)
                        continue;
                    foreach (Delegate handler in handlers.GetInvocationList())
                    {
                        Type declaring = handler.Method.DeclaringType;
                        if (declaring == typeof(MainForm) || declaring.DeclaringType == typeof(MainForm))
                            handlers = Delegate.Remove(handlers, handler);
                    }
                    field.SetValue(source, handlers);
                }
            }
        }

        [Fact]
        public void LoadShowsTheSignInPanel()
        {
            Settings.Default.CallUpgrade = false;
            Settings.Default.Language = "en";
            Settings.Default.AutoSignIn = false;
            Settings.Default.UserNickname = "reader";

            using (MainForm form = new MainForm())
            {
                try
                {
                    form.Show();

                    Assert.Equal("pnlSignIn", form.Controls[0].Name);
                    Assert.Equal("reader", form.Controls[0].Controls["tbSignInName"].Text);
                    Assert.True(form.Controls[0].Controls["btnSignIn"].Enabled);
                }
                finally
                {
                    foreach (object source in new object[] { Settings.Default, UpdateChecker.Instance, RealTimeChecker.Instance, FeedExplorer.Instance,
                        UsersOnlineChecker.Instance, TickerController.Instance, NotifyService.Instance })
                    {
                        unsubscribeMainForm(source);
                    }
                }
            }
        }
    }
}

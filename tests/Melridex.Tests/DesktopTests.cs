/*
 * Checks desktop pieces outside the cards. Settings must keep their declared defaults and
 * round-trip a saved value. A form's Load must put translated texts on its controls. ErrorHandling
 * must turn a faulted channel state into an exception. The class shares the Cards collection
 * because it touches Client.Instance.
 */
using System.ServiceModel;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Forms;
using Melridex.Main.Desktop.Properties;
using Melridex.Main.Desktop.Utility;
using Xunit;

namespace Melridex.Tests
{
    [Collection("Cards")]
    public class DesktopTests
    {
        [Fact]
        public void SettingsStartNormalAndSurviveSaveAndReload()
        {
            Settings settings = Settings.Default;
            // Defaults are compared as the strings stored in the settings' property definitions.
            Assert.Equal("Normal", settings.Properties["WindowState"].DefaultValue);
            Assert.Equal("-1", settings.Properties["WindowLeft"].DefaultValue);
            Assert.Equal("False", settings.Properties["AutoSignIn"].DefaultValue);

            // TickerWidth lives in the user's real settings, so the old value is kept and saved
            // back in finally.
            double width = settings.TickerWidth;
            try
            {
                settings.TickerWidth = 612;
                settings.Save();
                // The value is set to 1 so that 612 can only come back through Reload reading what
                // Save stored.
                settings.TickerWidth = 1;
                settings.Reload();
                Assert.Equal(612, settings.TickerWidth);
            }
            finally
            {
                settings.TickerWidth = width;
                settings.Save();
            }
        }

        [Fact]
        public void FormLoadTranslatesItsControls()
        {
            // Init with "en" chooses English texts. The label must match Translate for its own
            // name, showing that Load translates controls by name.
            Client.Instance.Init("en");
            using (RetrievePasswordForm form = new RetrievePasswordForm())
            {
                form.Show();
                Application.DoEvents();
                Control label = form.Controls.Find("lblGetPaswdSecAnswer", true)[0];
                Assert.Equal(Client.Instance.Translate("lblGetPaswdSecAnswer", ResourceTextType.UI), label.Text);
                Assert.Equal("Security answer", label.Text);
                Assert.Equal("Retrieve Password", form.Text);
                form.Close();
            }
        }

        [Fact]
        public void FaultedChannelIsReported()
        {
            // Opened passes without throwing, while Faulted must throw CommunicationException.
            ErrorHandling.CheckServiceCommunicationState(CommunicationState.Opened);
            Assert.Throws<CommunicationException>(() => ErrorHandling.CheckServiceCommunicationState(CommunicationState.Faulted));
        }
    }
}

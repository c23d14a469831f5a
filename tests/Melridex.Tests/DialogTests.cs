/*
 * Drives the desktop dialogs as a user would: each form is shown, its controls are found by name,
 * filled in and clicked. Private fields and methods are reached by reflection where no public path
 * exists. The password forms are checked for refusing bad input and for placing each error icon
 * beside its box inside the window. The sign-up wizard is checked for its language list, OPML
 * export for reading back the same tree, and the feed discovery form for the link it returns.
 * Notifier is checked for opening a pop-up, and TrayIconInfo for the order of its notices. Tests
 * here replace Client.Instance's tree and change user settings, so the class shares the Cards
 * collection and runs one test at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FeedDotNet.Common;
using Melridex.ClientLib;
using Melridex.Common;
using Melridex.Common.Feeds;
using Melridex.Common.User;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Controls;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Forms;
using Melridex.Main.Desktop.Notify;
using Melridex.Main.Desktop.Properties;
using Melridex.Main.Desktop.Utility;
using Xunit;

namespace Melridex.Tests
{
    [Collection("Cards")]
    public class DialogTests
    {
        /// <summary>
        /// Searches all nested controls. Single fails if the name matches none or more than one.
        /// </summary>
        private static T find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// DialogResult is reset first so a result left by an earlier attempt can't pass for this
        /// one. The old password is fixed, so only the new and confirm boxes vary between calls.
        /// </summary>
        private static DialogResult tryPasswords(ChangePasswordForm form, string newPassword, string confirm)
        {
            form.DialogResult = DialogResult.None;
            find<TextBox>(form, "tbOldPassword").Text = "old-secret";
            find<TextBox>(form, "tbNewPassword").Text = newPassword;
            find<TextBox>(form, "tbConfirmPassword").Text = confirm;
            find<Button>(form, "btnOk").PerformClick();
            return form.DialogResult;
        }

        [Fact]
        public void ChangePasswordFormRefusesShortOrUnequalPasswords()
        {
            using (ChangePasswordForm form = new ChangePasswordForm())
            {
                form.Show();
                // If MIN_PASSWORD_LENGTH were 6, five letters would be refused and six accepted.
                // The second try is long enough but the confirmation carries an extra b.
                string tooShort = new string('a', Client.MIN_PASSWORD_LENGTH - 1);
                string longEnough = new string('a', Client.MIN_PASSWORD_LENGTH);

                Assert.NotEqual(DialogResult.OK, tryPasswords(form, tooShort, tooShort));
                Assert.NotEqual(DialogResult.OK, tryPasswords(form, longEnough, longEnough + "b"));
                // The error icon (Mono's ErrorWindow, placed beside the box it belongs to) stands inside the window.
                TextBox confirm = find<TextBox>(form, "tbConfirmPassword");
                // The icon is matched by its type's name because the test can't refer to the type.
                // Only a visible one counts, so icons hidden after earlier checks are passed over.
                Control icon = confirm.Parent.Controls.Cast<Control>().Single(c => c.GetType().Name == "ErrorWindow" && c.Visible);
                // The icon starts exactly at the box's right edge and must end inside the client
                // area.
                Assert.Equal(confirm.Right, icon.Left);
                Assert.True(icon.Right <= form.ClientSize.Width);
                // A matching pair of full length is accepted, and the form then exposes both
                // entered passwords.
                Assert.Equal(DialogResult.OK, tryPasswords(form, longEnough, longEnough));
                Assert.Equal("old-secret", form.OldPassword);
                Assert.Equal(longEnough, form.NewPassword);
            }
        }

        [Fact]
        public void ForgotPasswordWithEmptyFieldsShowsEachMessageBesideItsBox()
        {
            using (RetrievePasswordForm form = new RetrievePasswordForm())
            {
                form.Show();
                // Pressing with all three fields empty must flag each one. A box's icon is the
                // visible one whose top lies within the box's height, placed three pixels to its
                // right.
                find<Button>(form, "btnGetPassword").PerformClick();
                foreach (string name in new[] { "txtUsername", "cbSecureQuestion", "txtSecureAnswer" })
                {
                    Control box = find<Control>(form, name);
                    Control icon = box.Parent.Controls.Cast<Control>().Single(c => c.GetType().Name == "ErrorWindow" && c.Visible && c.Top >= box.Top && c.Top < box.Bottom);
                    Assert.Equal(box.Right + 3, icon.Left);
                    Assert.True(icon.Right <= form.ClientSize.Width);
                }
            }
        }

        [Fact]
        public void RemovingTheLastLanguageOfTheSignUpWizardLeavesTheOthersByName()
        {
            using (CreateAccountForm form = new CreateAccountForm())
            {
                form.Show();
                BindingFlags privateMember = BindingFlags.NonPublic | BindingFlags.Instance;
                // The private culture list is replaced with German and French, and refreshLangList
                // puts them in the list box.
                IList<MelridexCultureInfo> cultures = (IList<MelridexCultureInfo>)typeof(CreateAccountForm).GetField("cultures", privateMember).GetValue(form);
                cultures.Clear();
                cultures.Add(new MelridexCultureInfo(CultureInfo.GetCultureInfo("de")));
                cultures.Add(new MelridexCultureInfo(CultureInfo.GetCultureInfo("fr")));
                typeof(CreateAccountForm).GetMethod("refreshLangList", privateMember).Invoke(form, null);
                ListBox languages = find<ListBox>(form, "lbLanguages");

                // Index 1 is the last entry, so deleting it must leave German alone, still shown
                // by its Title.
                languages.SelectedIndex = 1;
                typeof(CreateAccountForm).GetMethod("deleteLanguage", privateMember).Invoke(form, null);

                // GetItemText gives the text the list box displays, so the remaining entry must
                // read exactly as the first culture's Title.
                Assert.Equal(new[] { cultures[0].Title }, languages.Items.Cast<object>().Select(languages.GetItemText));
            }
        }

        private static UserFeed feed(int categoryId, string title, string uri)
        {
            UserFeed userFeed = new UserFeed();
            userFeed.CategoryId = categoryId;
            userFeed.Title = title;
            userFeed.XmlUri = new FeedUri(uri);
            userFeed.WebUri = new FeedUri(uri + "/home");
            return userFeed;
        }

        private static MelridexCategory category(int id, int parentId, string title)
        {
            MelridexCategory cat = new MelridexCategory(title);
            cat.ID = id;
            cat.ParentID = parentId;
            return cat;
        }

        /// <summary>
        /// Renders a category as Title[feeds](children), each feed as its shown title (UserTitle
        /// when set, else Title)=address, recursing into subcategories. Equal strings therefore
        /// mean equal trees in the same order.
        /// </summary>
        private static string describe(MelridexCategory cat)
        {
            string feeds = string.Join(",", cat.UserFeeds.Select(f => (f.UserTitle.Length > 0 ? f.UserTitle : f.Title) + "=" + f.XmlUri.Uri));
            string children = string.Join(",", cat.Categories.Select(describe));
            return cat.Title + "[" + feeds + "](" + children + ")";
        }

        [Fact]
        public void ExportedOpmlReadsBackAsTheSameCategoriesAndFeeds()
        {
            // Root 1 holds 2 and 4, and 3 sits under 2. One feed has a user title, and one title
            // and address contain <, > and &, which the export must escape and the reader restore.
            List<MelridexCategory> categories = new List<MelridexCategory> {
                category(1, 0, "My categories"), category(2, 1, "News & Tech"), category(3, 2, "Linux"), category(4, 1, "Sport") };
            UserFeed renamed = feed(2, "Original title", "http://example.org/tech.xml");
            renamed.UserTitle = "My tech";
            List<UserFeed> feeds = new List<UserFeed> {
                feed(1, "Top feed", "http://example.org/top.xml"), renamed,
                feed(3, "Kernel <news>", "http://example.org/kernel.xml?a=1&b=2"), feed(3, "Distros", "http://example.org/distros.xml") };
            Client.Instance.BuildInitTree(categories, feeds, new List<string>(), new List<string>());

            // A Guid keeps the temp file name unique. The file is deleted in finally even when an
            // assert fails.
            string fileName = Path.Combine(Path.GetTempPath(), "melridex-export-" + Guid.NewGuid() + ".opml");
            try
            {
                OpmlManager.Export(fileName);
                MelridexCategory readBack = Client.Instance.GetCategoryFromOpmlFile(File.ReadAllText(fileName));

                // The read-back tree is compared with the live one and with a literal. Sport must
                // survive as an empty category, and the renamed feed must keep My tech.
                Assert.Equal(describe(Client.Instance.MainUserCategory), describe(readBack));
                Assert.Equal("My categories[Top feed=http://example.org/top.xml](News & Tech[My tech=http://example.org/tech.xml]"
                    + "(Linux[Kernel <news>=http://example.org/kernel.xml?a=1&b=2,Distros=http://example.org/distros.xml]()),Sport[]())",
                    describe(readBack));
            }
            finally
            {
                File.Delete(fileName);
            }

            // A comment among the outlines is passed over.
            MelridexCategory commented = Client.Instance.GetCategoryFromOpmlFile("<opml version=\"1.0\"><head><title>Mine</title></head><body>"
                + "<!-- exported --><outline type=\"rss\" text=\"Top feed\" xmlUrl=\"http://example.org/top.xml\" /></body></opml>");
            // The head's title names the category, and the outline's text and xmlUrl become the
            // feed.
            Assert.Equal("Mine[Top feed=http://example.org/top.xml]()", describe(commented));
        }

        [Fact]
        public void DiscoverFeedsOnPageFormReturnsThePickedLink()
        {
            List<ExternalFeedLink> links = new List<ExternalFeedLink> {
                new ExternalFeedLink { Title = "Posts", Type = "application/rss+xml", Uri = "http://example.org/posts.rss" },
                new ExternalFeedLink { Title = "Comments", Type = "application/atom+xml", Uri = "http://example.org/comments.atom" } };

            using (DiscoverFeedsOnPageForm form = new DiscoverFeedsOnPageForm())
            {
                form.ExternalFeedLinks = links;
                form.Show();
                ListView lvFeeds = find<ListView>(form, "lvFeeds");
                // Any default selection is cleared so only the second link is picked. OK must then
                // return that link's Uri.
                lvFeeds.SelectedItems.Clear();
                lvFeeds.Items[1].Selected = true;
                find<Button>(form, "btnOk").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("http://example.org/comments.atom", form.FeedUri);
            }
        }

        [Fact]
        public void NotifyWithAuthRequestShowsItsPopUp()
        {
            // Both settings are user-wide, so the old values are kept and restored in finally. The
            // notification runs with sound off and voice on.
            bool playSound = Settings.Default.PlaySoundNotification;
            bool voice = Settings.Default.VoiceNotification;
            Settings.Default.PlaySoundNotification = false;
            Settings.Default.VoiceNotification = true;
            try
            {
                Friend friend = new Friend(7);
                friend.NickName = "anna";
                INotifierSingleAction action = new AuthRequestAction();
                action.Title = "Friend request from anna";
                action.Text = "Hello";
                action.ShowNotifications = true;
                // The friend is attached under the name User as the action's parameter.
                action.AddParameters("User", friend);

                Notifier.Notify(action);

                NotifyForm popUp = null;
                // The pop-up appears asynchronously, so the test polls Application.OpenForms every
                // 100 ms for up to about 10 seconds.
                for (int i = 0; i < 100 && popUp == null; i++)
                {
                    Thread.Sleep(100);
                    popUp = Application.OpenForms.OfType<NotifyForm>().FirstOrDefault();
                }
                Assert.NotNull(popUp);
                // Close runs through Invoke on the thread that owns the pop-up's handle.
                popUp.Invoke((MethodInvoker)popUp.Close);
            }
            finally
            {
                Settings.Default.PlaySoundNotification = playSound;
                Settings.Default.VoiceNotification = voice;
            }
        }

        [Fact]
        public void TrayIconInfoHandsOutNoticesInArrivalOrder()
        {
            // Shares arrive first (2, then 1 more) and unread items later (3). GetNextTrayInfo
            // returns the earliest unopened kind with its summed count: 2 + 1 = 3 shares, then 3
            // unread, and Empty once both are marked opened.
            TrayIconInfo trayIconInfo = new TrayIconInfo();
            trayIconInfo.IncomingShareItems += 2;
            trayIconInfo.UnreadFeedItems += 3;
            trayIconInfo.IncomingShareItems += 1;

            Assert.Equal(new KeyValuePair<TrayNotificationType, int>(TrayNotificationType.IncomingsFromFriends, 3), trayIconInfo.GetNextTrayInfo());
            trayIconInfo.MarkTrayInfoAsOpened(TrayNotificationType.IncomingsFromFriends);
            Assert.Equal(new KeyValuePair<TrayNotificationType, int>(TrayNotificationType.UnreadFeedItems, 3), trayIconInfo.GetNextTrayInfo());
            trayIconInfo.MarkTrayInfoAsOpened(TrayNotificationType.UnreadFeedItems);
            Assert.Equal(TrayNotificationType.Empty, trayIconInfo.GetNextTrayInfo().Key);
        }
    }
}

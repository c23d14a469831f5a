/*
 * Runs the server-backed tests. ServerFixture starts the service executable under mono once per
 * test class and waits for a "listening" line on its output. On disposal it kills the process and
 * deletes the picture folder. Its static helpers call the service through the client library's
 * MainService and LoginService, using whatever session Client.Instance holds. Because SignUp
 * replaces that session, it decides which account the later calls run as. Each ServerTests case
 * signs up a fresh account, then checks one area: sign-in, refusal codes, categories,
 * subscriptions, votes and marks, tags, history and search, or the version check.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Melridex.ClientLib;
using Melridex.ClientLib.Services;
using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Common.Errors;
using Melridex.Common.Feeds;
using Melridex.Common.Form;
using Xunit;

namespace Melridex.Tests
{
    /// <summary>
    /// Starts the stand-in service (stubs/MelridexServer) under mono at the configured address for one test class
    /// and stops it afterwards. Its classes share the "MelridexService" collection, so they never run while another
    /// class expects nothing to listen there.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        /// <summary>
        /// The fixture passes this to the service when it starts, and the version test compares
        /// against it.
        /// </summary>
        public const string LatestVersion = "2.0.0.0";

        private readonly Process server;
        private readonly StringBuilder output = new StringBuilder();
        /// <summary>
        /// The folder name is unique for each fixture instance, so test classes never share picture
        /// files; Dispose deletes it.
        /// </summary>
        private readonly string pictureFolder = Path.Combine(Path.GetTempPath(), "MelridexTestPictures" + Guid.NewGuid().ToString("N"));

        public ServerFixture()
        {
            // The trailing separator is trimmed so that Name and Parent give real folder levels.
            // For example, with A/tests/Melridex.Tests/bin/Debug/net48 the server is taken from
            // A/stubs/MelridexServer/bin/Debug/net48/MelridexServer.exe.
            DirectoryInfo bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(bin.Parent.Parent.Parent.Parent.Parent.FullName, "stubs", "MelridexServer", "bin", bin.Parent.Name, bin.Name, "MelridexServer.exe");
            server = new Process();
            // The executable and picture paths are quoted so that spaces in them survive the
            // argument split; the service address comes from the test's app config.
            server.StartInfo = new ProcessStartInfo("mono", string.Format("\"{0}\" MelridexServiceAddress={1} \"UserPicturePath={2}\" LatestClientVersion={3}",
                exe, ConfigurationManager.AppSettings["MelridexServiceAddress"], pictureFolder, LatestVersion));
            // Output can only be redirected when the shell is not used to start the process.
            server.StartInfo.UseShellExecute = false;
            server.StartInfo.RedirectStandardOutput = true;
            server.StartInfo.RedirectStandardError = true;
            ManualResetEvent listening = new ManualResetEvent(false);
            // Both streams feed one buffer under a lock, because the two readers call back on
            // different threads. e.Data is null at the end of a stream, so it is checked before
            // Contains.
            DataReceivedEventHandler collect = (s, e) =>
            {
                lock (output) output.AppendLine(e.Data);
                if (e.Data != null && e.Data.Contains("listening")) listening.Set();
            };
            server.OutputDataReceived += collect;
            server.ErrorDataReceived += collect;
            server.Start();
            // The asynchronous readers can only begin after Start.
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            // After 60 seconds without "listening", the process is killed and the exception
            // carries everything it printed, so xUnit reports that text as the fixture failure.
            if (!listening.WaitOne(60000))
            {
                Dispose();
                throw new InvalidOperationException("The stand-in service did not start: " + output);
            }
        }

        public void Dispose()
        {
            // Kill is called only while the process still runs; the bounded wait then keeps a
            // stuck exit from hanging disposal.
            if (!server.HasExited)
                server.Kill();
            server.WaitForExit(10000);
            if (Directory.Exists(pictureFolder))
                Directory.Delete(pictureFolder, true);
        }

        internal static Response Run(string methodName, BaseForm form = null)
        {
            return new MainService().Execute(methodName, form);
        }

        internal static Response Login(string nickName, string password)
        {
            Response response = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Login is asynchronous. The callback, on another thread, ends the call through the
            // client held in AsyncState, and the test blocks up to 30 seconds for it.
            new LoginService().Login(nickName, password, Guid.NewGuid(), ClientType.DesktopApplication, "1.0.0.0", ar =>
            {
                response = ((LoginServiceClient)ar.AsyncState).EndLogin(ar);
                done.Set();
            });
            Assert.True(done.WaitOne(30000));
            return response;
        }

        /// <summary>
        /// Registers a new account (nickname made unique) and signs it in; Client.Instance then holds its session.
        /// </summary>
        internal static string SignUp(string nickName, byte[] picture = null)
        {
            // Six hex digits of a new GUID are appended, for example "anna" becomes "anna3f9c1b",
            // so repeated names and reruns never collide.
            nickName += Guid.NewGuid().ToString("N").Substring(0, 6);
            UserForm form = new UserForm();
            form.NickName = nickName;
            form.Password = "secret";
            form.FirstName = "First";
            form.LastName = "Last";
            form.EmailPrivate = nickName + "@mail.example";
            // This title names the account's root category, which later assertions check.
            form.MyCategoriesTitle = "My categories";
            form.Picture = picture;
            // Registration is sent with an empty session, as for someone not signed in.
            Client.Instance.SessionGuid = Guid.Empty;
            Assert.False(Run(MethodNames.USER_RegisterNewUser, form).ContainsError);
            // Storing the login session makes every later helper call act as the new account.
            Client.Instance.SessionGuid = Login(nickName, "secret").SessionGuid;
            return nickName;
        }

        internal static InitDocument Init()
        {
            return (InitDocument)Run(MethodNames.ACCOUNT_INIT, new InitForm(new Period(new DateTime(2025, 1, 1)))).Document;
        }

        internal static int RootCategory()
        {
            // Single throws unless exactly one category has ParentID 0.
            return Init().Categories.Single(c => c.ParentID == 0).ID;
        }

        internal static string FeedUri(string name)
        {
            // This is the same file as FeedTests.DataFile, written as an absolute file URI, which
            // is how subscriptions and shares name the feed.
            return new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name)).AbsoluteUri;
        }

        internal static int Subscribe(string name, int categoryId)
        {
            CreateFeedForm form = new CreateFeedForm();
            form.LightweightRequestFeed = new LightweightRequestFeed();
            form.LightweightRequestFeed.XmlUri = FeedUri(name);
            form.LightweightRequestFeed.CategoryId = categoryId;
            // The result is the FeedID the service assigned to the subscription.
            return ((CreateFeedDocument)Run(MethodNames.FEED_CreateFeed, form).Document).LightweightResponseFeed.FeedID;
        }

        internal static UserFeedItem Story(string title)
        {
            // Takes the first story with that title across all subscribed feeds, and throws if
            // there is none.
            return Init().UserFeeds.SelectMany(f => f.Items).Cast<UserFeedItem>().First(i => i.Title == title);
        }
    }

    [Collection("MelridexService")]
    public class ServerTests : IClassFixture<ServerFixture>
    {
        [Fact]
        public void RegisteredAccountSignsInWithItsPicture()
        {
            // A blank 130 by 160 bitmap is encoded as JPEG to serve as the profile picture.
            Bitmap bitmap = new Bitmap(130, 160);
            MemoryStream jpeg = new MemoryStream();
            bitmap.Save(jpeg, ImageFormat.Jpeg);
            string nickName = ServerFixture.SignUp("anna", jpeg.ToArray());

            Assert.NotEqual(Guid.Empty, Client.Instance.SessionGuid);
            // The nickname is checked in upper case, so the lookup must ignore case.
            Assert.True(((StatusDocument)ServerFixture.Run(MethodNames.USER_NicknameExists, new ObjectForm(nickName.ToUpperInvariant())).Document).Status);
            Melridex.Common.User.UserPrivateProfile profile = ((PrivateProfileDocument)ServerFixture.Run(MethodNames.USER_GetOwnProfile).Document).UserPrivateProfile;
            Assert.Equal(nickName, profile.NickName);
            string picture = ServerFixture.Init().BaseUserPicturePath + profile.PicturePath;
            // Three picture files are expected, the plain one plus "_m" and "_s" variants, each
            // built from the base path, the picture path and the extension.
            Assert.True(File.Exists(picture + profile.PictureExtension) && File.Exists(picture + "_m" + profile.PictureExtension) && File.Exists(picture + "_s" + profile.PictureExtension));
        }

        [Fact]
        public void WrongPasswordUnknownSessionAndUnknownMethodAreRefused()
        {
            string nickName = ServerFixture.SignUp("bert");

            Response wrong = ServerFixture.Login(nickName, "wrong");
            // A wrong password must give exactly one error and no session.
            Assert.Equal(ErrorString.USER_LOGIN_FAILED, wrong.Errors.Single().Code);
            Assert.Equal(Guid.Empty, wrong.SessionGuid);
            Assert.Equal(ErrorString.SYSTEM_METHOD_NOT_FOUND, ServerFixture.Run("NoSuchMethod").Errors.Single().Code);
            // A random session the service never issued must be refused as not signed in.
            Client.Instance.SessionGuid = Guid.NewGuid();
            Assert.Equal(ErrorString.USER_NOT_LOGGED_IN, ServerFixture.Run(MethodNames.ACCOUNT_INIT, new InitForm()).Errors.Single().Code);
        }

        [Fact]
        public void CategoryIsCreatedRenamedAndDeleted()
        {
            ServerFixture.SignUp("carl");
            int root = ServerFixture.RootCategory();

            MelridexCategory added = ((CategoryDocument)ServerFixture.Run(MethodNames.CATEGORY_AddCategory, new IntegerStringForm(root, "News")).Document).Category;
            Assert.False(ServerFixture.Run(MethodNames.CATEGORY_RenameCategory, new IntegerStringForm(added.ID, "World news")).ContainsError);
            // Matching both the ID and the parent checks that the renamed category stayed under
            // the root.
            Assert.Equal("World news", ServerFixture.Init().Categories.Single(c => c.ID == added.ID && c.ParentID == root).Title);

            Assert.True(((StatusDocument)ServerFixture.Run(MethodNames.CATEGORY_DeleteCategory, new ObjectForm(added.ID)).Document).Status);
            // After the delete only the root category remains.
            Assert.Equal("My categories", ServerFixture.Init().Categories.Single().Title);
        }

        [Fact]
        public void SubscribedFeedComesBackInInitWithItsStoriesUntilRemoved()
        {
            ServerFixture.SignUp("dora");
            int feedId = ServerFixture.Subscribe("sample.rss", ServerFixture.RootCategory());

            UserFeed feed = ServerFixture.Init().UserFeeds.Single();
            Assert.Equal(feedId, feed.FeedID);
            Assert.Equal("Sample News", feed.Title);
            // Init is expected to list the stories oldest first, unlike the sorted wrappers in
            // FeedTests.
            Assert.Equal(new[] { "Older story", "Newer story" }, feed.Items.Cast<UserFeedItem>().Select(i => i.Title));

            Assert.True(((StatusDocument)ServerFixture.Run(MethodNames.FEED_RemoveUserFeed, new ObjectForm(feedId)).Document).Status);
            Assert.Empty(ServerFixture.Init().UserFeeds);
        }

        [Fact]
        public void VotesAndMarksSentByMarkServiceComeBackInInit()
        {
            ServerFixture.SignUp("emil");
            int feedId = ServerFixture.Subscribe("sample.rss", ServerFixture.RootCategory());
            string hash = ServerFixture.Story("Newer story").HashUri;

            // One call carries both a vote of 2 and a read mark for the same story.
            MarkStatusDocument status = new MarkService().Mark(new List<UserFeedItemVote> { new UserFeedItemVote(hash, feedId, 2) },
                new List<UserFeedItemMark> { new UserFeedItemMark(hash, feedId, true) });

            Assert.True(status.VotingSuccess && status.MarkAsReadSuccess);
            InitDocument init = ServerFixture.Init();
            Assert.Equal(new[] { hash }, init.VotedUserFeedItems);
            Assert.Equal(new[] { hash }, init.ReadUserFeedItems);
            UserFeedItem story = ServerFixture.Story("Newer story");
            // With only this vote cast, the story's global rating must equal it: 2.
            Assert.True(story.Read && story.Vote == 2 && story.GlobalRating == 2);
        }

        [Fact]
        public void StoryTagsMakeTheirFeedAHotFeedWithThatTag()
        {
            ServerFixture.SignUp("gina");
            int feedId = ServerFixture.Subscribe("sample.rss", ServerFixture.RootCategory());
            UserFeedItemTagsForm tags = new UserFeedItemTagsForm();
            tags.HashUri = ServerFixture.Story("Newer story").HashUri;
            tags.FeedId = feedId;
            // The tag is saved in lower case and later looked up as "Launch", so the hot-feed
            // lookup must ignore case.
            tags.UserTags = new List<string> { "launch" };
            Assert.False(ServerFixture.Run(MethodNames.TAG_SaveUserFeedItemTags, tags).ContainsError);

            List<MelridexFeed> hot = ((FeedListDocument)ServerFixture.Run(MethodNames.FEED_GetFeedsFromHotFeedTags, new TagsLanguagesForm(new List<string> { "Launch" })).Document).FeedList;
            Assert.Equal(feedId, hot.Single().FeedID);
            Assert.Equal("launch", ServerFixture.Init().UserFeeds.Single().FeedTags.Single().Tag);
        }

        [Fact]
        public void HistoryHoldsVotedStoriesAndSearchFindsUnreadOnesByText()
        {
            ServerFixture.SignUp("fred");
            int feedId = ServerFixture.Subscribe("sample.rss", ServerFixture.RootCategory());
            string older = ServerFixture.Story("Older story").HashUri;
            new MarkService().Mark(new List<UserFeedItemVote> { new UserFeedItemVote(older, feedId, 1) },
                new List<UserFeedItemMark> { new UserFeedItemMark(older, feedId, true) });

            // History covers the last day, and only the older story was voted and marked read.
            List<UserFeedItem> history = ((UserFeedListDocument)ServerFixture.Run(MethodNames.FEED_GetUserHistory, new PeriodForm(new Period(DateTime.UtcNow.AddDays(-1)))).Document).UserFeedList;
            Assert.Equal("Older story", history.Single().Title);
            Assert.Equal(feedId, history.Single().ParentMelridexFeed.FeedID);

            SearchFeedItemsForm search = new SearchFeedItemsForm();
            search.Period = new Period(new DateTime(2025, 1, 1));
            // "STORY" matches both titles regardless of case. At first only the unread newer story
            // comes back; with GetReadItemsAsWell both do.
            search.SearchText = "STORY";
            Assert.Equal("Newer story", ((UserFeedListDocument)ServerFixture.Run(MethodNames.FEED_SearchFeedItems, search).Document).UserFeedList.Single().Title);
            search.GetReadItemsAsWell = true;
            Assert.Equal(2, ((UserFeedListDocument)ServerFixture.Run(MethodNames.FEED_SearchFeedItems, search).Document).UserFeedList.Count);
        }

        [Fact]
        public void VersionCheckComparesWithTheLatestVersionTheServiceStartedWith()
        {
            // The version check runs with no session, as before any sign-in.
            Client.Instance.SessionGuid = Guid.Empty;

            ClientVersionDocument older = (ClientVersionDocument)ServerFixture.Run(MethodNames.SYSTEM_GetLastClientVersionInfo, new ClientVersionForm("1.5.0.0", (byte)ClientType.Win, false, "en")).Document;
            ClientVersionDocument latest = (ClientVersionDocument)ServerFixture.Run(MethodNames.SYSTEM_GetLastClientVersionInfo, new ClientVersionForm(ServerFixture.LatestVersion, (byte)ClientType.Win, false, "en")).Document;

            Assert.True(older.UpdateAvailable);
            Assert.Equal(ServerFixture.LatestVersion, older.VersionInfo.Version);
            Assert.False(latest.UpdateAvailable);
        }
    }
}

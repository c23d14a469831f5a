/*
 * Exercises two polling parts of the client against the running service.
 * PublisherService.GetUpdates must hand out votes cast by another reader of the same feed.
 * UsersOnlineChecker must report the online count through its event. Both depend on
 * Client.Instance.SessionGuid, which SignUp replaces. So the test saves the first account's
 * session and puts it back by hand to poll as that account.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melridex.ClientLib;
using Melridex.ClientLib.Checkers;
using Melridex.ClientLib.Common;
using Melridex.ClientLib.Services;
using Melridex.Common;
using Melridex.Common.Document;
using Xunit;

namespace Melridex.Tests
{
    [Collection("MelridexService")]
    public class PollerTests : IClassFixture<ServerFixture>
    {
        [Fact]
        public void AnotherReadersVoteReachesThePublisherOnce()
        {
            ServerFixture.SignUp("vera");
            // Saved because the next SignUp replaces the shared session.
            System.Guid vera = Client.Instance.SessionGuid;
            ServerFixture.Subscribe("sample.rss", ServerFixture.RootCategory());
            // The first account polls once before any vote by the other account exists.
            new PublisherService().GetUpdates(GetUpdatesMode.VotesAndRatings);

            ServerFixture.SignUp("otto");
            int feedId = ServerFixture.Subscribe("sample.rss", ServerFixture.RootCategory());
            string hash = ServerFixture.Story("Newer story").HashUri;
            // The second account votes 3 on the newer story and sends no read marks.
            new MarkService().Mark(new List<UserFeedItemVote> { new UserFeedItemVote(hash, feedId, 3) }, new List<UserFeedItemMark>());

            Client.Instance.SessionGuid = vera;
            PublisherUpdate update = ((PublisherUpdateDocument)new PublisherService().GetUpdates(GetUpdatesMode.VotesAndRatings).Document).PublisherUpdate;
            Assert.Contains(new KeyValuePair<string, int>(hash, 3), update.Votes);
            // A second poll is expected to be empty: each vote is handed to the publisher only
            // once.
            update = ((PublisherUpdateDocument)new PublisherService().GetUpdates(GetUpdatesMode.VotesAndRatings).Document).PublisherUpdate;
            Assert.Empty(update.Votes);
        }

        [Fact]
        public void UsersOnlineCheckerCountsTheSignedInUsers()
        {
            ServerFixture.SignUp("olga");
            // -1 stands for "no report yet", since any real count is at least zero.
            int amount = -1;
            ManualResetEvent counted = new ManualResetEvent(false);
            // The handler may run on the checker's thread, so it records the amount and then
            // signals the waiting test.
            UsersOnlineChecker.UsersOnlineUpdatedEventHandler handler = e => { amount = e.Amount; counted.Set(); };
            UsersOnlineChecker.Instance.NumberOfUsersOnlineUpdated += handler;
            try
            {
                UsersOnlineChecker.Instance.Start();
                // The test waits up to 20 seconds for the first report.
                Assert.True(counted.WaitOne(20000));
                // The count must include at least the account signed in above.
                Assert.True(amount >= 1);
            }
            finally
            {
                // The checker is a singleton that outlives the test, so it is stopped and detached
                // in finally.
                UsersOnlineChecker.Instance.Stop();
                UsersOnlineChecker.Instance.NumberOfUsersOnlineUpdated -= handler;
            }
        }
    }
}

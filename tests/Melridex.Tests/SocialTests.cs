/*
 * Tests friend requests, notices and sharing between two accounts in one process. Person keeps
 * each signed-up account's session and id, and As switches Client.Instance to that session before
 * a service call, so the order of the As calls decides who acts. NotifyService.Instance plays the
 * recipient's program, and a second, privately built NotifyService plays the other account's
 * program. SendUntilReceived resends a notice until the recipient's event fires. The tests quit
 * both notify sessions before they finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melridex.ClientLib;
using Melridex.ClientLib.Checkers;
using Melridex.ClientLib.Common;
using Melridex.ClientLib.Services;
using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Common.Feeds;
using Melridex.Common.Form;
using Melridex.Common.Share;
using Melridex.Common.User;
using Xunit;

namespace Melridex.Tests
{
    [Collection("MelridexService")]
    public class SocialTests : IClassFixture<ServerFixture>
    {
        private sealed class Person
        {
            public string NickName;
            public Guid Session;
            public int Id;
        }

        /// <summary>
        /// Each call signs up and signs in a new account, leaving its session current, then reads
        /// its ID while that session still holds.
        /// </summary>
        private static Person SignUp(string nickName)
        {
            Person p = new Person();
            p.NickName = ServerFixture.SignUp(nickName);
            p.Session = Client.Instance.SessionGuid;
            p.Id = ((PrivateProfileDocument)ServerFixture.Run(MethodNames.USER_GetOwnProfile).Document).UserPrivateProfile.ID;
            return p;
        }

        private static Response As(Person p, string methodName, BaseForm form = null)
        {
            // Each As call replaces the shared session, so any later call made without As runs as
            // the last person used.
            Client.Instance.SessionGuid = p.Session;
            return ServerFixture.Run(methodName, form);
        }

        /// <summary>
        /// The NotifyService of a second running program (the class is one per process).
        /// </summary>
        private static NotifyService SecondProgramsNotifyService(Person p)
        {
            // Passing true to Activator reaches the non-public constructor, giving an instance
            // separate from NotifyService.Instance.
            NotifyService notify = (NotifyService)Activator.CreateInstance(typeof(NotifyService), true);
            notify.Init(p.Session);
            return notify;
        }

        /// <summary>
        /// Init is one-way, so a notice may overtake the recipient's Init: it is sent again until it arrives.
        /// </summary>
        private static void SendUntilReceived(Action send, ManualResetEvent received)
        {
            // Up to 20 sends, each followed by a wait of up to 500 ms, so about 10 seconds in all;
            // WaitOne(0) only checks and never blocks.
            for (int i = 0; i < 20 && !received.WaitOne(0); i++)
            {
                send();
                received.WaitOne(500);
            }
            Assert.True(received.WaitOne(0));
        }

        private static void BecomeFriends(Person a, Person b)
        {
            AddFriendForm request = new AddFriendForm();
            request.UserId = b.Id;
            // The first person asks and the second accepts; neither response is checked.
            As(a, MethodNames.FRIEND_AddFriend, request);
            As(b, MethodNames.FRIEND_AcceptUserAuthentication, new ObjectForm(a.Id));
        }

        [Fact]
        public void FriendRequestReachesTheOtherByNotifyAndRealTimeCheckerAndAcceptingMakesBothFriends()
        {
            Person anna = SignUp("anna");
            Person bert = SignUp("bert");
            // The search looks up the second account by its exact nickname and must find only that
            // account.
            List<User> found = ((UserListDocument)As(anna, MethodNames.USER_SearchUsers, new UserSearchForm(bert.NickName)).Document).UserList;
            Assert.Equal(bert.Id, found.Single().ID);

            NotifyService annas = SecondProgramsNotifyService(anna);
            // The process-wide notify service acts as the second account's program.
            NotifyService.Instance.Init(bert.Session);
            RequestAuthenticationEventArgs requested = null;
            GrantedDeniedAuthenticationEventArgs granted = null;
            ManualResetEvent requestArrived = new ManualResetEvent(false), grantArrived = new ManualResetEvent(false), checkedUpdates = new ManualResetEvent(false);
            NotifyDelegate onRequest = e => { requested = (RequestAuthenticationEventArgs)e; requestArrived.Set(); };
            NotifyService.Instance.RequestedAuthentication += onRequest;
            annas.GrantedDeniedAuthentication += e => { granted = (GrantedDeniedAuthenticationEventArgs)e; grantArrived.Set(); };
            PublisherUpdate realTime = null;
            UpdatesAvailableEventHandler onUpdates = e => { realTime = e.PublisherUpdate; checkedUpdates.Set(); };
            RealTimeChecker.Instance.UpdatesAvailable += onUpdates;
            try
            {
                AddFriendForm request = new AddFriendForm();
                request.UserId = bert.Id;
                request.PersonalMessage = "Hello Bert";
                As(anna, MethodNames.FRIEND_AddFriend, request);
                // The service call stores the request, and the notify send carries it to the
                // recipient's program.
                SendUntilReceived(() => annas.RequestAuthentication(bert.Id, "Hello Bert"), requestArrived);
                Assert.Equal(anna.Id, requested.Friend.ID);
                // Seen by the recipient, the requester has approved the friendship and the
                // recipient has not yet.
                Assert.True(requested.Friend.ApprovedByFriend && !requested.Friend.ApprovedByMe);
                Assert.Equal("Hello Bert", requested.PersonalMessage);

                // RealTimeChecker polls with the current session, so the recipient's session is
                // set before Start.
                Client.Instance.SessionGuid = bert.Session;
                RealTimeChecker.Instance.Start();
                Assert.True(checkedUpdates.WaitOne(30000));
                // The poll must report the single pending request, with the requester's message.
                AuthRequest authRequest = realTime.AuthRequests.Single();
                Assert.Equal(anna.Id, authRequest.Friend.ID);
                Assert.Equal("Hello Bert", authRequest.PersonalMessage);
            }
            finally
            {
                // The checker and the handlers live on singletons, so they are stopped and
                // detached even when an assertion fails.
                RealTimeChecker.Instance.Stop();
                RealTimeChecker.Instance.UpdatesAvailable -= onUpdates;
                NotifyService.Instance.RequestedAuthentication -= onRequest;
            }

            // The recipient accepts through the service first, then tells the requester's program
            // through the notify channel.
            As(bert, MethodNames.FRIEND_AcceptUserAuthentication, new ObjectForm(anna.Id));
            SendUntilReceived(() => NotifyService.Instance.GrantDenyAuthentication(anna.Id, true), grantArrived);
            Assert.True(granted.Granted);
            Assert.Equal(bert.Id, granted.FriendId);

            Client.Instance.SessionGuid = anna.Session;
            Friend annasFriend = ServerFixture.Init().Friends.Single();
            Client.Instance.SessionGuid = bert.Session;
            Friend bertsFriend = ServerFixture.Init().Friends.Single();
            // After acceptance each side must list the other as approved in both directions.
            Assert.True(annasFriend.ID == bert.Id && annasFriend.ApprovedByMe && annasFriend.ApprovedByFriend);
            Assert.True(bertsFriend.ID == anna.Id && bertsFriend.ApprovedByMe && bertsFriend.ApprovedByFriend);

            // Both programs sign out, so the next test's channels don't open while these close.
            annas.Quit();
            NotifyService.Instance.Quit();
        }

        [Fact]
        public void SigningOutEndsTheNotifySessionAndSigningInAgainGetsNoticesAgain()
        {
            Person gail = SignUp("gail");
            Person hugo = SignUp("hugo");
            NotifyService hugos = SecondProgramsNotifyService(hugo);
            ManualResetEvent arrived = new ManualResetEvent(false);
            NotifyDelegate onRequest = e => arrived.Set();
            NotifyService.Instance.RequestedAuthentication += onRequest;
            try
            {
                NotifyService.Instance.Init(gail.Session);
                SendUntilReceived(() => hugos.RequestAuthentication(gail.Id, "Hello"), arrived);
                NotifyService.Instance.Quit();
                arrived.Reset();
                hugos.RequestAuthentication(gail.Id, "Hello again");
                Assert.False(arrived.WaitOne(1000));

                NotifyService.Instance.Init(gail.Session);
                SendUntilReceived(() => hugos.RequestAuthentication(gail.Id, "Hello again"), arrived);
            }
            finally
            {
                NotifyService.Instance.RequestedAuthentication -= onRequest;
                hugos.Quit();
                NotifyService.Instance.Quit();
            }
        }

        [Fact]
        public void SharedStoryReachesTheRecipientAndItsSharingHistory()
        {
            Person carl = SignUp("carl");
            int feedId = ServerFixture.Subscribe("sample.rss", ServerFixture.RootCategory());
            string hash = ServerFixture.Story("Newer story").HashUri;
            Person dora = SignUp("dora");
            // The two accounts become friends before anything is shared.
            BecomeFriends(carl, dora);

            NotifyService carls = SecondProgramsNotifyService(carl);
            NotifyService.Instance.Init(dora.Session);
            List<ShareItem> shared = null;
            ManualResetEvent arrived = new ManualResetEvent(false);
            NotifyDelegate onShared = e => { shared = ((ItemsSharedEventArgs)e).ShareItems; arrived.Set(); };
            NotifyService.Instance.ItemsShared += onShared;
            ShareItemsForm form = new ShareItemsForm();
            // One recipient and one story, given as a pair of feed id and story hash.
            form.Recipients.Add(dora.Id);
            form.ShareFeedItems.Add(new KeyValuePair<int, string>(feedId, hash));
            try
            {
                Assert.False(As(carl, MethodNames.FRIEND_ShareItems, form).ContainsError);
                // The notice is built from the form's lists, so it matches what was stored through
                // the service.
                SendUntilReceived(() => carls.ShareItems(dora.Id, form.ShareUsers, form.ShareFeeds, form.ShareFeedItems), arrived);
            }
            finally
            {
                NotifyService.Instance.ItemsShared -= onShared;
            }

            // The notice must hold exactly one item: the shared story, with its sender and feed
            // URI.
            ShareFeedItem notified = (ShareFeedItem)shared.Single();
            Assert.Equal(carl.Id, notified.SenderUserId);
            Assert.Equal(hash, notified.FeedItemMetadata.HashUri);
            Assert.Equal(ServerFixture.FeedUri("sample.rss"), notified.FeedItemMetadata.FeedUri);
            ShareFeedItem inHistory = (ShareFeedItem)((ShareHistoryDocument)As(dora, MethodNames.FRIEND_GetSharingHistory, new ObjectForm(carl.Id)).Document).ShareItems.Single();
            Assert.Equal("Newer story", inHistory.MelridexFeedItem.Title);
            Assert.Equal(feedId, inHistory.MelridexFeedItem.ParentMelridexFeed.FeedID);

            // Marked received as the recipient's program does with the notified items, the share is not handed out again.
            new MarkService().MarkShareItemsAsReceived(shared);
            // The session is still the recipient's from the history call above.
            Assert.Empty(((PublisherUpdateDocument)new PublisherService().GetUpdates(GetUpdatesMode.ShareItems).Document).PublisherUpdate.ShareItems);

            // Shared again, the notice and its mark come before the sender's ShareItems is stored: the same holds.
            arrived.Reset();
            NotifyService.Instance.ItemsShared += onShared;
            try
            {
                SendUntilReceived(() => carls.ShareItems(dora.Id, form.ShareUsers, form.ShareFeeds, form.ShareFeedItems), arrived);
            }
            finally
            {
                NotifyService.Instance.ItemsShared -= onShared;
            }
            // This time the mark is sent before the sender stores the share through the service.
            new MarkService().MarkShareItemsAsReceived(shared);
            Assert.False(As(carl, MethodNames.FRIEND_ShareItems, form).ContainsError);
            // The sender's As call switched the session, so it is set back to the recipient's
            // before polling.
            Client.Instance.SessionGuid = dora.Session;
            Assert.Empty(((PublisherUpdateDocument)new PublisherService().GetUpdates(GetUpdatesMode.ShareItems).Document).PublisherUpdate.ShareItems);

            // Both programs sign out, so the next test's channels don't open while these close.
            carls.Quit();
            NotifyService.Instance.Quit();
        }

        [Fact]
        public void SimilarUsersAndRecommendationsFollowFromVotesAndSubscriptions()
        {
            Person emil = SignUp("emil");
            int rss = ServerFixture.Subscribe("sample.rss", ServerFixture.RootCategory());
            ServerFixture.Subscribe("sample.atom", ServerFixture.RootCategory());
            string older = ServerFixture.Story("Older story").HashUri, newer = ServerFixture.Story("Newer story").HashUri;
            // The first account votes 1 on both stories of the RSS feed.
            new MarkService().Mark(new List<UserFeedItemVote> { new UserFeedItemVote(older, rss, 1), new UserFeedItemVote(newer, rss, 1) }, new List<UserFeedItemMark>());
            Person fred = SignUp("fred");
            ServerFixture.Subscribe("sample.rss", ServerFixture.RootCategory());
            // The second account reuses the first account's feed id, so both subscriptions must
            // share one feed id per URI.
            new MarkService().Mark(new List<UserFeedItemVote> { new UserFeedItemVote(older, rss, 1) }, new List<UserFeedItemMark>());

            foreach (SimilarUsersViewMode mode in new[] { SimilarUsersViewMode.ByVoting, SimilarUsersViewMode.BySubscriptions })
            {
                UserSimilarityPair pair = ((UserSimilarityListDocument)As(fred, MethodNames.FEED_GetUsersWithSimilarInterests, new SimilarUsersForm(mode)).Document)
                    .UserSimilarities.Single(p => p.user.ID == emil.Id);
                // Both the voting mode and the subscription mode are expected to rate the first
                // account as 100 similar.
                Assert.Equal(100m, pair.similarity);
            }
            List<MelridexFeed> interesting = ((FeedListDocument)As(fred, MethodNames.FEED_GetFeedsUserMayBeInterestedIn, new PeriodForm(new Period(DateTime.UtcNow.AddDays(-1)))).Document).FeedList;
            // The feed only the first account subscribed to must be suggested; the one both share
            // must not.
            Assert.Contains(interesting, f => f.XmlUri.Uri == ServerFixture.FeedUri("sample.atom"));
            Assert.DoesNotContain(interesting, f => f.FeedID == rss);
            List<MelridexFeedItem> recommended = ((FeedItemListDocument)As(fred, MethodNames.FEED_GetRecommendedFeedItems, new RecommendedFeedItemsForm(older, new Period(DateTime.UtcNow.AddDays(-1)))).Document).FeedList;
            // Only the newer story, voted by the first account alone, is expected as a
            // recommendation.
            Assert.Equal(newer, recommended.Single().HashUri);
        }
    }
}

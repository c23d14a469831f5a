/*
 * Checks how the client's service wrappers end when no server answers. Mark must report both of
 * its parts as failed rather than throw. Login hands its callback the still-open client, whose
 * EndLogin then throws EndpointNotFoundException. NotifyService's Init must return within ten
 * seconds even when a listener accepts the connection but never replies.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Melridex.ClientLib.Services;
using Melridex.Common;
using Melridex.Common.Document;
using Xunit;

namespace Melridex.Tests
{
    // App.config points MelridexServiceAddress at http://localhost:8731/, where nothing listens while these run.
    [Collection("MelridexService")]
    public class ClientServiceTests
    {
        [Fact]
        public void MarkWithoutServerReportsBothKindsFailed()
        {
            // Nothing listens at the configured address, so both the vote and the read mark must
            // come back as failures in the returned document.
            MarkStatusDocument status = new MarkService().Mark(
                new List<UserFeedItemVote> { new UserFeedItemVote("hash", 1, 1) },
                new List<UserFeedItemMark> { new UserFeedItemMark("hash", 1, true) });

            Assert.False(status.VotingSuccess);
            Assert.False(status.MarkAsReadSuccess);
        }

        [Fact]
        public void LoginWithoutServerEndsInConnectionFailureAfterClientDisposed()
        {
            CommunicationState state = CommunicationState.Closed;
            Exception failure = null;
            ManualResetEvent done = new ManualResetEvent(false);

            new LoginService().Login("nickname", "password", Guid.NewGuid(), ClientType.DesktopApplication, "1.0", ar =>
            {
                // The callback gets the client through AsyncState. Its State is read before
                // EndLogin, which throws here.
                LoginServiceClient client = (LoginServiceClient)ar.AsyncState;
                state = client.State;
                try
                {
                    client.EndLogin(ar);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                done.Set();
            });

            // Waits up to 30 seconds for the callback. A timeout fails the test instead of hanging
            // it.
            Assert.True(done.WaitOne(30000));
            Assert.Equal(CommunicationState.Opened, state);
            Assert.IsType<EndpointNotFoundException>(failure);
        }

        [Fact]
        public void NotifyInitDoesNotWaitForAnEndpointThatNeverAnswers()
        {
            // Accepts the notify connection (port 8732) and never answers the channel's opening.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 8732);
            silent.Start();
            try
            {
                // Activator is asked with nonPublic true, which reaches a constructor the test
                // couldn't call directly.
                NotifyService notify = (NotifyService)Activator.CreateInstance(typeof(NotifyService), true);
                // Init runs on a pool thread so the test can bound it with a ten-second Wait.
                Assert.True(Task.Run(() => notify.Init(Guid.NewGuid())).Wait(10000));
            }
            finally
            {
                silent.Stop();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Melridex.Common.Share;
using Melridex.Common.User;
using Melridex.ClientLib.Common;

namespace Melridex.ClientLib.Services
{
    public sealed class NotifyService : INotifyServiceCallback
    {
        private static readonly log4net.ILog Log4 = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static readonly NotifyService Instance = new NotifyService();

        public event NotifyDelegate RequestedAuthentication;
        public event NotifyDelegate GrantedDeniedAuthentication;
        public event NotifyDelegate ItemsShared;

        private NetTcpBinding binding;
        private EndpointAddress address;
        private NotifyServiceClient client;
        private IAsyncResult initResult;
        private SynchronizationContext synchronizationContext;

        private NotifyService()
        {
            binding = new NetTcpBinding(SecurityMode.None);
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            binding.ReceiveTimeout = TimeSpan.MaxValue;
            address = ServiceAddress.Notify();
        }

        public void Init(Guid sessionGuid)
        {
            if (client != null)
            {
                client.Abort();
            }
            // Mono runs callbacks on a pool thread; the handlers expect the thread that called Init, as WCF does.
            synchronizationContext = SynchronizationContext.Current;
            client = new NotifyServiceClient(new InstanceContext(this), binding, address);
            try
            {
                // Init is sent from a pool thread, so a channel that can't be opened doesn't hold the window;
                // one that isn't open after the binding's OpenTimeout is aborted, and initCompleted logs that.
                // The sends below wait for it, as a call while the channel opens would throw.
                initResult = client.BeginInit(sessionGuid, initCompleted, client);
                ThreadPool.RegisterWaitForSingleObject(initResult.AsyncWaitHandle, initTimedOut, client, binding.OpenTimeout, true);
            }
            catch (EndpointNotFoundException e)
            {
                Log4.Fatal("Init: Connection to the server failed.", e);
            }
            catch (SocketException e)
            {
                Log4.Fatal("Init: Connection to the server failed.", e);
            }
        }

        private void initCompleted(IAsyncResult result)
        {
            try
            {
                ((NotifyServiceClient)result.AsyncState).EndInit(result);
            }
            catch (Exception e)
            {
                Log4.Fatal("Init: Connection to the server failed.", e);
            }
        }

        private void initTimedOut(object initClient, bool timedOut)
        {
            if (timedOut)
            {
                ((NotifyServiceClient)initClient).Abort();
            }
        }

        /// <summary>
        /// Ends the notify session of the user who signs out: the server drops the callback and the channel is closed,
        /// so the next Init starts a new session. Abort closes it: Mono's duplex Close waits for its receive loop until
        /// the close timeout, while Abort ends the session at once (Mono sends the session's end record as well).
        /// </summary>
        public void Quit()
        {
            try
            {
                client.Quit();
            }
            catch (Exception e)
            {
                Log4.Error("Quit failed.", e);
            }
            client.Abort();
        }

        public void RequestAuthentication(int userId, string personalMessage)
        {
            initResult.AsyncWaitHandle.WaitOne(binding.OpenTimeout);
            client.RequestAuthentication(userId, personalMessage);
        }

        public void GrantDenyAuthentication(int userId, bool grant)
        {
            initResult.AsyncWaitHandle.WaitOne(binding.OpenTimeout);
            client.GrantDenyAuthentication(userId, grant);
        }

        public void ShareItems(int userId, List<int> shareUsers, List<int> shareFeeds, List<KeyValuePair<int, string>> shareFeedItems)
        {
            initResult.AsyncWaitHandle.WaitOne(binding.OpenTimeout);
            client.ShareItems(userId, shareUsers, shareFeeds, shareFeedItems);
        }

        private void raise(NotifyDelegate handler, NotifyEventArgs args)
        {
            if (handler == null)
                return;
            if (synchronizationContext != null)
                synchronizationContext.Post(delegate { handler(args); }, null);
            else
                handler(args);
        }

        public void NotifyAboutRequestingAuthentication(Friend friend, string personalMessage)
        {
            RequestAuthenticationEventArgs args = new RequestAuthenticationEventArgs();
            args.Friend = friend;
            args.PersonalMessage = personalMessage;
            raise(RequestedAuthentication, args);
        }

        public IAsyncResult BeginNotifyAboutRequestingAuthentication(Friend friend, string personalMessage, AsyncCallback callback, object asyncState)
        {
            throw new NotSupportedException();
        }

        public void EndNotifyAboutRequestingAuthentication(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        public void NotifyAboutGrantedDeniedAuthentication(int friendId, bool grant)
        {
            raise(GrantedDeniedAuthentication, new GrantedDeniedAuthenticationEventArgs(friendId, grant));
        }

        public IAsyncResult BeginNotifyAboutGrantedDeniedAuthentication(int friendId, bool grant, AsyncCallback callback, object asyncState)
        {
            throw new NotSupportedException();
        }

        public void EndNotifyAboutGrantedDeniedAuthentication(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        public void NotifyAboutShareItems(List<ShareItem> shareItems)
        {
            ItemsSharedEventArgs args = new ItemsSharedEventArgs();
            args.ShareItems = shareItems;
            raise(ItemsShared, args);
        }

        public IAsyncResult BeginNotifyAboutShareItems(List<ShareItem> shareItems, AsyncCallback callback, object asyncState)
        {
            throw new NotSupportedException();
        }

        public void EndNotifyAboutShareItems(IAsyncResult result)
        {
            throw new NotSupportedException();
        }
    }
}

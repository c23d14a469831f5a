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
                client.Init(sessionGuid);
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

        public void RequestAuthentication(int userId, string personalMessage)
        {
            client.RequestAuthentication(userId, personalMessage);
        }

        public void GrantDenyAuthentication(int userId, bool grant)
        {
            client.GrantDenyAuthentication(userId, grant);
        }

        public void ShareItems(int userId, List<int> shareUsers, List<int> shareFeeds, List<KeyValuePair<int, string>> shareFeedItems)
        {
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

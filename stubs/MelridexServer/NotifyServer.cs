// Stands in for the Melridex web service: the duplex notify contract. Init binds the caller's callback channel to
// its session; requests, answers and shares reach the other user's callback while that user is signed in.
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace MelridexServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class NotifyServer : INotifyService
    {
        private Guid session;

        public void Init(Guid sessionGuid)
        {
            session = sessionGuid;
            Store.Instance.BindCallback(session, OperationContext.Current.GetCallbackChannel<INotifyServiceCallback>());
        }

        public void RequestAuthentication(int userId, string personalMessage)
        {
            Store.Instance.Notify(session, "RequestAuthentication", userId,
                (me, callback) => callback.NotifyAboutRequestingAuthentication(Store.Instance.Requester(me), personalMessage));
        }

        public void GrantDenyAuthentication(int userId, bool grant)
        {
            Store.Instance.Notify(session, "GrantDenyAuthentication", userId,
                (me, callback) => callback.NotifyAboutGrantedDeniedAuthentication(me.Id, grant));
        }

        public void ShareItems(int userId, List<int> shareUsers, List<int> shareFeeds, List<KeyValuePair<int, string>> shareFeedItems)
        {
            Store.Instance.Notify(session, "ShareItems", userId,
                (me, callback) => callback.NotifyAboutShareItems(Store.Instance.SharedBy(me, shareUsers, shareFeeds, shareFeedItems)));
        }

        public void Quit()
        {
            Store.Instance.BindCallback(session, null);
        }

        public IAsyncResult BeginInit(Guid sessionGuid, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndInit(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginRequestAuthentication(int userId, string personalMessage, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndRequestAuthentication(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginGrantDenyAuthentication(int userId, bool grant, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndGrantDenyAuthentication(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginShareItems(int userId, List<int> shareUsers, List<int> shareFeeds, List<KeyValuePair<int, string>> shareFeedItems, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndShareItems(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginQuit(AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndQuit(IAsyncResult result) { throw new NotSupportedException(); }
    }
}

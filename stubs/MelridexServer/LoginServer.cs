// Stands in for the Melridex web service: the login contract (sign-in, sign-out, ping).
using System;
using System.ServiceModel;
using Melridex.Common;

namespace MelridexServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class LoginServer : ILoginService
    {
        public Response Login(string nickName, byte[] password, Guid installationGuid, byte clientType, string clientVersion)
        {
            Guid session = Guid.Empty;
            Response response = Store.Instance.Call("LoginService.Login " + nickName, Guid.Empty, false,
                me => Store.Instance.Login(nickName, password, installationGuid, out session));
            response.SessionGuid = session;
            return response;
        }

        public void Logout(Guid sessionGuid)
        {
            Store.Instance.Call("LoginService.Logout", sessionGuid, true, me => Store.Instance.Logout(sessionGuid));
        }

        public void Ping(Guid sessionGuid)
        {
            Store.Instance.Call("LoginService.Ping", sessionGuid, true, me => null);
        }

        public IAsyncResult BeginLogin(string nickName, byte[] password, Guid installationGuid, byte clientType, string clientVersion, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public Response EndLogin(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginLogout(Guid sessionGuid, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndLogout(IAsyncResult result) { throw new NotSupportedException(); }
    }
}

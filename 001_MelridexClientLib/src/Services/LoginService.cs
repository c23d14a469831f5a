/*
 * Wraps calls to the remote login endpoint. The constructor builds one binding and one endpoint
 * address, and Login, Logout and Ping reuse them. Each call creates a fresh LoginServiceClient in
 * a using block. Login and Logout start asynchronous calls and pass the client as the state
 * object. Ping waits for its reply. An EndpointNotFoundException is logged as fatal and swallowed,
 * so callers receive no exception for that case.
 */
namespace Melridex.ClientLib.Services
{
    using System;
    using System.Xml.Serialization;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.ServiceModel.Channels;
    using Melridex.Common;
    using Melridex.Common.User;
    using Melridex.Common.Helpers;

    public sealed class LoginService
    {
        private static readonly log4net.ILog Log4 = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private WSHttpBinding binding;
        private EndpointAddress address;
        
        public LoginService()
        {
            // http binding
            this.binding = new WSHttpBinding(SecurityMode.Message);
            // Every timeout is ten minutes, so a blocking Ping can wait that long before failing.
            this.binding.CloseTimeout = new TimeSpan(0, 10, 0);
            this.binding.OpenTimeout = new TimeSpan(0, 10, 0);
            this.binding.ReceiveTimeout = new TimeSpan(0, 10, 0);
            this.binding.SendTimeout = new TimeSpan(0, 10, 0);
            this.binding.ReliableSession.InactivityTimeout = new TimeSpan(0, 10, 0);
            // This later assignment overrides the Message mode given to the constructor, so the
            // binding ends with no security mode.
            this.binding.Security.Mode = SecurityMode.None;
            this.address = ServiceAddress.Http("LoginService");
        }

        public void Login(string nickName, string password, Guid installationGuid, ClientType clientType, string clientVersion, AsyncCallback callback)
        {
            using (LoginServiceClient client = new LoginServiceClient(this.binding, this.address))
            {
                try
                {
                    // The password leaves the client only as its SHA-1 hash, and the client type
                    // is sent as its byte value. Passing the client as async state lets the
                    // callback reach it through IAsyncResult.AsyncState.
                    client.BeginLogin(nickName, Encryption.GetSHA1ArrayFromString(password), installationGuid, (byte)clientType, clientVersion, callback, client);
                }
                catch (EndpointNotFoundException e)
                {
                    // Only a missing endpoint is caught here; any other exception propagates to
                    // the caller.
                    Log4.Fatal("Login: Connection to the server failed.", e);
                }
            }
        }
        
        public void Logout(Guid sessionGuid, AsyncCallback callback)
        {
            using (LoginServiceClient client = new LoginServiceClient(this.binding, this.address))
            {
                try
                {
                    // The session id identifies which server session to end.
                    client.BeginLogout(sessionGuid, callback, client);
                }
                catch (EndpointNotFoundException e)
                {
                    Log4.Fatal("Logout: Connection to the server failed.", e);
                }
            }
        }

        public void Ping(Guid sessionGuid)
        {
            using (LoginServiceClient client = new LoginServiceClient(this.binding, this.address))
            {
                try
                {
                    // This call is synchronous and returns nothing, so success shows only as the
                    // absence of an exception.
                    client.Ping(sessionGuid);
                }
                catch (EndpointNotFoundException e)
                {
                    Log4.Fatal("Ping: Connection to the server failed.", e);
                }
            }
        }
    }
}

/*
 * Calls the main server method by name with an optional form, synchronously or with a callback.
 * Each call creates its own client from one binding and address built in the constructor and
 * closes it when done. The binding uses ten-minute timeouts and no size limit on replies. A
 * missing endpoint is turned into a fatal error response in the synchronous path and is only
 * logged in the asynchronous one.
 */
using System;
using System.ServiceModel;
using System.Threading;
using Melridex.Common;
using Melridex.Common.Errors;

namespace Melridex.ClientLib.Services
{
    public sealed class MainService
    {
        private static readonly log4net.ILog Log4 = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private WSHttpBinding binding;
        private EndpointAddress address;

        public MainService()
        {
            binding = new WSHttpBinding(SecurityMode.Message);
            binding.CloseTimeout = new TimeSpan(0, 10, 0);
            binding.OpenTimeout = new TimeSpan(0, 10, 0);
            binding.ReceiveTimeout = new TimeSpan(0, 10, 0);
            binding.SendTimeout = new TimeSpan(0, 10, 0);
            // Int32.MaxValue lifts the reply size limit so large documents are not rejected.
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            binding.ReliableSession.InactivityTimeout = new TimeSpan(0, 10, 0);
            // This mode replaces the one given to the constructor, so the binding ends with no
            // security mode.
            binding.Security.Mode = SecurityMode.None;
            address = ServiceAddress.Http("MainService");
        }

        public Response Execute(string methodName)
        {
            return Execute(methodName, (BaseForm)null);
        }

        public Response Execute(string methodName, BaseForm form)
        {
            // Mono posts the reply to the caller's SynchronizationContext; on the UI thread, which waits for it, that never runs.
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                using (var client = new MainServiceClient(binding, address))
                {
                    try
                    {
                        return client.Execute(Client.Instance.SessionGuid, methodName, form);
                    }
                    catch (EndpointNotFoundException ex)
                    {
                        Log4.Fatal("Execute " + methodName + ": Connection to the server failed.", ex);
                        var response = new Response();
                        response.AddError(new Error(ErrorString.SYSTEM_CONNECTION_FAILED, ErrorLevel.Fatal));
                        return response;
                    }
                }
            }
            finally
            {
                // Restored in finally, so the caller's context is back even when the call throws.
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        public void Execute(string methodName, AsyncCallback callback)
        {
            Execute(methodName, null, callback);
        }

        public void Execute(string methodName, BaseForm form, AsyncCallback callback)
        {
            var client = new MainServiceClient(binding, address);
            try
            {
                // The client is passed as async state, and the wrapper closes it after the
                // caller's callback returns, even if that callback throws.
                client.BeginExecute(Client.Instance.SessionGuid, methodName, form, delegate(IAsyncResult ar)
                {
                    try
                    {
                        callback(ar);
                    }
                    finally
                    {
                        close(client);
                    }
                }, client);
            }
            catch (EndpointNotFoundException ex)
            {
                Log4.Fatal("Execute " + methodName + ": Connection to the server failed.", ex);
                client.Abort();
            }
        }

        /// <summary>
        /// Close throws on a faulted channel or when it times out; Abort then releases the client
        /// without the graceful shutdown.
        /// </summary>
        private static void close(MainServiceClient client)
        {
            try
            {
                client.Close();
            }
            catch (CommunicationException)
            {
                client.Abort();
            }
            catch (TimeoutException)
            {
                client.Abort();
            }
        }
    }
}

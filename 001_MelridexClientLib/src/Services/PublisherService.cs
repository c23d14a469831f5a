/*
 * Fetches one kind of pending update from the publisher endpoint. The constructor builds a binding
 * and address once. GetUpdates maps the requested mode to a method name and sends it with the
 * current session's Guid, opening a new client for each call. A missing endpoint comes back as a
 * response with a fatal error instead of an exception.
 */
using System;
using System.ServiceModel;
using Melridex.Common;
using Melridex.Common.Errors;
using Melridex.ClientLib.Common;

namespace Melridex.ClientLib.Services
{
    public sealed class PublisherService
    {
        private static readonly log4net.ILog Log4 = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private WSHttpBinding binding;
        private EndpointAddress address;

        public PublisherService()
        {
            // The binding is created with message security, but the mode is set to None further
            // down, so None is what it ends up with.
            binding = new WSHttpBinding(SecurityMode.Message);
            // The open, send, receive, close and reliable-session inactivity limits are all ten
            // minutes.
            binding.CloseTimeout = new TimeSpan(0, 10, 0);
            binding.OpenTimeout = new TimeSpan(0, 10, 0);
            binding.ReceiveTimeout = new TimeSpan(0, 10, 0);
            binding.SendTimeout = new TimeSpan(0, 10, 0);
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            binding.ReliableSession.InactivityTimeout = new TimeSpan(0, 10, 0);
            binding.Security.Mode = SecurityMode.None;
            address = ServiceAddress.Http("PublisherService");
        }

        public Response GetUpdates(GetUpdatesMode getUpdatesMode)
        {
            string methodName = null;
            // A mode outside the four cases leaves methodName null, and it is sent as null.
            switch (getUpdatesMode)
            {
                case GetUpdatesMode.VotesAndRatings:
                    methodName = MethodNames.PUBLISHER_CheckUpdates;
                    break;
                case GetUpdatesMode.Tags:
                    methodName = MethodNames.PUBLISHER_CheckTagsUpdates;
                    break;
                case GetUpdatesMode.ShareItems:
                    methodName = MethodNames.PUBLISHER_CheckShareItems;
                    break;
                case GetUpdatesMode.AuthRequests:
                    methodName = MethodNames.PUBLISHER_CheckAuthRequests;
                    break;
            }

            // Each call gets its own client, which is disposed when the call returns.
            using (var client = new PublisherClient(binding, address))
            {
                try
                {
                    return client.Execute(Client.Instance.SessionGuid, methodName);
                }
                catch (EndpointNotFoundException ex)
                {
                    // Only a missing endpoint is turned into a response here; any other exception
                    // reaches the caller.
                    Log4.Fatal("GetUpdates: Connection to the server failed.", ex);
                    var response = new Response();
                    response.AddError(new Error(ErrorString.SYSTEM_CONNECTION_FAILED, ErrorLevel.Fatal));
                    return response;
                }
            }
        }
    }
}

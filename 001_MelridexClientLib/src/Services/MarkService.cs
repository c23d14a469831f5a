/*
 * Client-side wrapper that sends votes, read marks and share receipts to the remote marking
 * service over WCF. The constructor builds one HTTP binding and endpoint address that both calls
 * reuse. Each call opens a fresh client and disposes of it when the call ends. Every request
 * carries the session GUID from the client singleton. A missing endpoint becomes a response
 * holding a fatal connection error rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Common.Errors;
using Melridex.Common.Form;
using Melridex.Common.Share;

namespace Melridex.ClientLib.Services
{
    public sealed class MarkService
    {
        private WSHttpBinding binding;
        private EndpointAddress address;

        public MarkService()
        {
            binding = new WSHttpBinding(SecurityMode.Message);
            // All four channel timeouts and the reliable-session inactivity timeout are ten
            // minutes, and received messages may be up to Int32.MaxValue bytes.
            binding.CloseTimeout = new TimeSpan(0, 10, 0);
            binding.OpenTimeout = new TimeSpan(0, 10, 0);
            binding.ReceiveTimeout = new TimeSpan(0, 10, 0);
            binding.SendTimeout = new TimeSpan(0, 10, 0);
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            binding.ReliableSession.InactivityTimeout = new TimeSpan(0, 10, 0);
            // This assignment overrides the Message mode passed to the constructor, so the binding
            // ends with security mode None.
            binding.Security.Mode = SecurityMode.None;
            address = ServiceAddress.Http("MarkingService");
        }

        public MarkStatusDocument Mark(List<UserFeedItemVote> votes, List<UserFeedItemMark> markAsReads)
        {
            var statusDocument = new MarkStatusDocument(true, true);
            var form = new MarkForm { Votings = votes, MarkAsReads = markAsReads };
            using (var client = new MarkServiceClient(binding, address))
            {
                Response response = null;
                try
                {
                    // Only EndpointNotFoundException is caught; any other exception leaves the
                    // method, and the using block still disposes of the client.
                    response = client.Execute(Client.Instance.SessionGuid, form);
                }
                catch (EndpointNotFoundException ex)
                {
                    Log4.Fatal("Mark: Connection to the server failed.", ex);
                    response = new Response();
                    var error = new Error(ErrorString.SYSTEM_CONNECTION_FAILED, ErrorLevel.Fatal);
                    response.AddError(error);
                }
                if (!response.ContainsError)
                {
                    statusDocument = (MarkStatusDocument)(object)response.Document;
                }
                else
                {
                    // Any error in the response, including the synthesized connection error,
                    // yields a status of (false, false).
                    statusDocument = new MarkStatusDocument(false, false);
                }
            }
            return statusDocument;
        }

        public void MarkShareItemsAsReceived(List<ShareItem> shareItems)
        {
            using (var client = new MarkServiceClient(binding, address))
            {
                Response response = null;
                try
                {
                    var form = new SharesReceivedForm(shareItems);
                    // Nothing is returned to the caller, so a failed connection shows only in the
                    // log.
                    response = client.MarkShareItemsAsReceived(Client.Instance.SessionGuid, form);
                }
                catch (EndpointNotFoundException ex)
                {
                    Log4.Fatal("MarkShareItemsAsReceived: Connection to the server failed.", ex);
                    response = new Response();
                    var error = new Error(ErrorString.SYSTEM_CONNECTION_FAILED, ErrorLevel.Fatal);
                    response.AddError(error);
                }
            }
        }

        private static readonly log4net.ILog Log4 = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}

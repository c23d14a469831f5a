/*
 * Builds service endpoint addresses from the MelridexServiceAddress app setting, which is read
 * again each time BaseUri is used.
 */
using System;
using System.Configuration;
using System.ServiceModel;

namespace Melridex.ClientLib.Services
{
    internal static class ServiceAddress
    {
        private static Uri BaseUri
        {
            get { return new Uri(ConfigurationManager.AppSettings["MelridexServiceAddress"]); }
        }

        public static EndpointAddress Http(string serviceName)
        {
            // The trailing slash is trimmed first, so the base path is joined to the service name
            // by exactly one slash.
            return new EndpointAddress(BaseUri.AbsoluteUri.TrimEnd('/') + "/" + serviceName);
        }

        public static EndpointAddress Notify()
        {
            Uri baseUri = BaseUri;
            // The notify service uses net.tcp on the same host with the next port, so base port
            // 8080 gives 8081.
            return new EndpointAddress("net.tcp://" + baseUri.Host + ":" + (baseUri.Port + 1) + "/NotifyService");
        }
    }
}

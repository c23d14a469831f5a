// Stands in for the Melridex web service (the server can't be had): hosts the login, main, marking and publisher
// contracts over WSHttpBinding and the duplex notify contract over NetTcpBinding (port + 1), all without security,
// at the address the client's setting MelridexServiceAddress names. Settings come from the appSettings of
// MelridexServer.exe.config; a key=value argument overrides one.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml;

namespace MelridexServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            NameValueCollection settings = new NameValueCollection(ConfigurationManager.AppSettings);
            foreach (string arg in args)
            {
                int i = arg.IndexOf('=');
                if (i > 0)
                    settings[arg.Substring(0, i)] = arg.Substring(i + 1);
            }
            Store.Instance = new Store(settings);

            Uri address = new Uri(settings["MelridexServiceAddress"]);
            string http = address.AbsoluteUri.TrimEnd('/') + "/";
            WSHttpBinding wsHttp = new WSHttpBinding(SecurityMode.None);
            wsHttp.MaxReceivedMessageSize = int.MaxValue;
            wsHttp.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            NetTcpBinding netTcp = new NetTcpBinding(SecurityMode.None);
            netTcp.MaxReceivedMessageSize = int.MaxValue;
            netTcp.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            netTcp.ReceiveTimeout = TimeSpan.MaxValue;

            Open(new ServiceHost(new LoginServer()), typeof(ILoginService), wsHttp, http + "LoginService");
            Open(new ServiceHost(new MainServer()), typeof(IMainService), wsHttp, http + "MainService");
            Open(new ServiceHost(new MarkServer()), typeof(IMarkService), wsHttp, http + "MarkingService");
            Open(new ServiceHost(new PublisherServer()), typeof(IPublisher), wsHttp, http + "PublisherService");
            Open(new ServiceHost(typeof(NotifyServer)), typeof(INotifyService), netTcp, "net.tcp://" + address.Host + ":" + (address.Port + 1) + "/NotifyService");
            Console.WriteLine("Melridex stand-in service listening at {0} (notify: net.tcp port {1})", http, address.Port + 1);
            Thread.Sleep(Timeout.Infinite);
        }

        private static void Open(ServiceHost host, Type contract, Binding binding, string address)
        {
            host.AddServiceEndpoint(contract, binding, address);
            host.Open();
        }
    }
}

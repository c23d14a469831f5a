// Stands in for the Melridex web service: the publisher contract (what is new for the caller since it last asked).
using System;
using System.ServiceModel;
using Melridex.Common;

namespace MelridexServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class PublisherServer : IPublisher
    {
        public Response Execute(Guid sessionGuid, string methodName)
        {
            return Store.Instance.Call("PublisherService." + methodName, sessionGuid, true, me => Store.Instance.Publish(me, sessionGuid, methodName));
        }

        public IAsyncResult BeginExecute(Guid sessionGuid, string methodName, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public Response EndExecute(IAsyncResult result) { throw new NotSupportedException(); }
    }
}

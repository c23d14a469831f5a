// Stands in for the Melridex web service: the marking contract (votes, read marks, share items received).
using System;
using System.ServiceModel;
using Melridex.Common;
using Melridex.Common.Form;

namespace MelridexServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class MarkServer : IMarkService
    {
        public Response Execute(Guid sessionGuid, BaseForm form)
        {
            return Store.Instance.Call("MarkingService.Execute", sessionGuid, true, me => Store.Instance.Mark(me, (MarkForm)form));
        }

        public Response MarkShareItemsAsReceived(Guid sessionGuid, BaseForm form)
        {
            return Store.Instance.Call("MarkingService.MarkShareItemsAsReceived", sessionGuid, true, me => Store.Instance.MarkSharesReceived(me, (SharesReceivedForm)form));
        }
    }
}

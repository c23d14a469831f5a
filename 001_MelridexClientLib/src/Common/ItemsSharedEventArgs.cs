/*
 * Event argument types: an empty base for notifications, and a sealed subclass that carries the
 * shared items, whose list starts empty rather than null.
 */
using System;
using System.Collections.Generic;
using Melridex.Common.Share;

namespace Melridex.ClientLib.Common
{
    public class NotifyEventArgs : EventArgs
    {
        public NotifyEventArgs()
        {
        }
    }

    public sealed class ItemsSharedEventArgs : NotifyEventArgs
    {
        public List<ShareItem> ShareItems
        {
            get { return shareItems; }
            set { shareItems = value; }
        }
        private List<ShareItem> shareItems = new List<ShareItem>();

        public ItemsSharedEventArgs()
        {
        }
    }
}

/*
 * Carries one PublisherUpdate with the auth requests and share items a polling tick gathered,
 * stored as given.
 */
using System;
using Melridex.Common;

namespace Melridex.ClientLib.Common
{
    public sealed class PublisherUpdatedEventArgs : EventArgs
    {
        private PublisherUpdate publisherUpdate;

        public PublisherUpdate PublisherUpdate
        {
            get { return publisherUpdate; }
        }

        public PublisherUpdatedEventArgs(PublisherUpdate publisherUpdate)
        {
            this.publisherUpdate = publisherUpdate;
        }
    }
}

/*
 * Wraps one LightweightRequestFeed, which stays null until it is set. ToString appends that
 * object's own ToString text after the label, and the text is empty when the feed is null.
 */
using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class CreateFeedForm : BaseForm
    {
        LightweightRequestFeed lightweightRequestFeed;

        [DataMember]
        public LightweightRequestFeed LightweightRequestFeed
        {
            get { return lightweightRequestFeed; }
            set { lightweightRequestFeed = value; }
        }
        public override string ToString()
        {
            return "LightweightRequestFeed: " + lightweightRequestFeed;
        }
    }
}

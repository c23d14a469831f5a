/*
 * Wraps a Statistics object as a serializable response document.
 */
using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class StatisticsDocument : BaseDocument
    {
        public StatisticsDocument(Statistics statistics)
        {
            this.statistics = statistics;
        }

        /// <summary>
        /// Leaves Statistics null until it is assigned or deserialized, so readers must allow for a
        /// missing value.
        /// </summary>
        public StatisticsDocument()
        {
        }

        private Statistics statistics;

        [DataMember]
        public Statistics Statistics
        {
            get { return statistics; }
            set { statistics = value; }
        }
    }
}

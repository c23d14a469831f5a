using System.Collections.Generic;

namespace Melridex.Controls.Ticker
{
    public class TickerSettings
    {
        /// <summary>
        /// TopicTypes starts as an empty list rather than null, so a new instance can be enumerated
        /// at once.
        /// </summary>
        public List<TopicType> TopicTypes { get; set; } = new List<TopicType>();
        public double Left { get; set; }
        public double Top { get; set; }
        public double Width { get; set; }
        public double Opacity { get; set; }
        public double SpeedRatio { get; set; }
        public bool TopMost { get; set; }
    }
}

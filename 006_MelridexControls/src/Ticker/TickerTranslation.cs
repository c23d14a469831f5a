namespace Melridex.Controls.Ticker
{
    /// <summary>
    /// Every text starts as null, and nothing here supplies a default.
    /// </summary>
    public class TickerTranslation
    {
        public string BuzzItems { get; set; }
        public string UnreadItems { get; set; }
        public string On { get; set; }
        public string By { get; set; }
    }
}

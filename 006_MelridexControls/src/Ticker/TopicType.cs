namespace Melridex.Controls.Ticker
{
    public enum TopicType
    {
        /// <summary>
        /// NewUnreadTopic is 0, so it is the value a default TopicType takes.
        /// </summary>
        NewUnreadTopic,
        PreviouslyUnreadTopic
    }
}

/*
 * Event data carrying the clicked user feed item and the ticker's position and width, all readable
 * and writable through properties so the item or layout values can be set after construction.
 */
using Melridex.Common.Feeds;
using System;

namespace Melridex.Controls.Ticker
{
    public class TickerEventArgs : EventArgs
    {
        private UserFeedItem clickedUserFeedItem;
        private double tickerTop;
        private double tickerLeft;
        /// <summary>
        /// Width starts at 700 unless a caller assigns TickerWidth; top and left start at 0.
        /// </summary>
        private double tickerWidth = 700;

        public UserFeedItem ClickedUserFeedItem
        {
            get { return clickedUserFeedItem; }
            set { clickedUserFeedItem = value; }
        }

        public double TickerTop
        {
            get { return tickerTop; }
            set { tickerTop = value; }
        }

        public double TickerLeft
        {
            get { return tickerLeft; }
            set { tickerLeft = value; }
        }

        public double TickerWidth
        {
            get { return tickerWidth; }
            set { tickerWidth = value; }
        }

        public TickerEventArgs(UserFeedItem clickedUserFeedItem)
        {
            this.clickedUserFeedItem = clickedUserFeedItem;
        }

        /// <summary>
        /// Leaves ClickedUserFeedItem null until it is assigned through its property.
        /// </summary>
        public TickerEventArgs()
        {
        }
    }
}

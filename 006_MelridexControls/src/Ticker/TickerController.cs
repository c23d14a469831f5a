using System.Collections.Generic;
using Melridex.Common.Feeds;

namespace Melridex.Controls.Ticker
{
    public delegate void TickerDelegate(TickerEventArgs tickerEventArgs);

    /// <summary>
    /// Owns the ticker window. AddUnreadStory may be called from any thread; the window picks
    /// the new stories up on its own timer.
    /// </summary>
    public class TickerController
    {
        public static readonly TickerController Instance = new TickerController();

        public event TickerDelegate LinkClicked;
        public event TickerDelegate TickerClosing;

        private readonly List<UserFeedItem> unreadStories = new List<UserFeedItem>();
        private TickerTranslation translation = new TickerTranslation();
        private TickerForm tickerForm;

        private TickerController()
        {
        }

        internal TickerTranslation Translation
        {
            get { return translation; }
        }

        public void Show(TickerSettings tickerSettings, TickerTranslation tickerTranslation)
        {
            translation = tickerTranslation;
            if (tickerForm == null || tickerForm.IsDisposed)
            {
                tickerForm = new TickerForm(this);
            }
            tickerForm.SetPlace((int)tickerSettings.Left, (int)tickerSettings.Top, (int)tickerSettings.Width);
            UpdateSetting(tickerSettings);
            tickerForm.Show();
        }

        /// <summary>
        /// Closes the window and forgets the stories, as the ticker is hidden when the user
        /// signs out.
        /// </summary>
        public void Hide()
        {
            if (tickerForm != null && !tickerForm.IsDisposed)
            {
                tickerForm.Close();
            }
            lock (unreadStories)
            {
                unreadStories.Clear();
            }
        }

        /// <summary>
        /// Applies opacity, speed and top-most only; the window keeps its place.
        /// </summary>
        public void UpdateSetting(TickerSettings tickerSettings)
        {
            if (tickerForm != null && !tickerForm.IsDisposed)
            {
                tickerForm.Opacity = tickerSettings.Opacity;
                tickerForm.SpeedRatio = tickerSettings.SpeedRatio;
                tickerForm.TopMost = tickerSettings.TopMost;
            }
        }

        public void AddUnreadStory(UserFeedItem userFeedItem)
        {
            lock (unreadStories)
            {
                unreadStories.Add(userFeedItem);
            }
        }

        public void Translate(TickerTranslation tickerTranslation)
        {
            translation = tickerTranslation;
            if (tickerForm != null && !tickerForm.IsDisposed)
            {
                tickerForm.LayoutStories();
            }
        }

        /// <summary>
        /// The stories are the program's own objects, so one read since it was added drops out.
        /// </summary>
        internal List<UserFeedItem> GetUnreadStories()
        {
            lock (unreadStories)
            {
                return unreadStories.FindAll(userFeedItem => !userFeedItem.Read);
            }
        }

        internal int UnreadStoryCount
        {
            get { return GetUnreadStories().Count; }
        }

        internal void OnLinkClicked(UserFeedItem userFeedItem)
        {
            if (LinkClicked != null)
            {
                LinkClicked(new TickerEventArgs(userFeedItem));
            }
        }

        internal void OnTickerClosing(int left, int top, int width)
        {
            if (TickerClosing != null)
            {
                TickerEventArgs tickerEventArgs = new TickerEventArgs();
                tickerEventArgs.TickerLeft = left;
                tickerEventArgs.TickerTop = top;
                tickerEventArgs.TickerWidth = width;
                TickerClosing(tickerEventArgs);
            }
        }
    }
}

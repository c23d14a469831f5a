/*
 * Shows "buzz" stories found by the shared BuzzManager in a tab. FillBuzzItems starts a thread
 * timer that asks the manager for a discovery round, built from the current settings, every three
 * minutes. Each item the manager reports is added to the panel on the UI thread, unless an item
 * with the same first web URI is already there. The static executing flag is set when a round
 * starts and cleared by RoundFinished. It keeps rounds from overlapping and tells the settings
 * handler whether a running round should pick up changed values. Items below the minimum source
 * count are hidden, not removed.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Controls;
using Melridex.Main.Desktop.Forms;
using Melridex.Common.Feeds;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Properties;
using System.ComponentModel;
using FeedDotNet.Common;

namespace Melridex.Main.Desktop.Controls.Tabs
{
    class BuzzTabPage : TabBase, IDisposable
    {
        /// <summary>
        /// Static, so it is shared by every BuzzTabPage instance.
        /// </summary>
        private static bool executing = false;
        private System.Threading.Timer timer;
        
        public BuzzTabPage(MainForm handler) : base(handler)
        {
            setText();
            this.Name = "tpBuzz";
            this.ImageIndex = 10;

            Mode = TabPageMode.ViewMenu;

            BuzzManager.Instance.BuzzItemDiscovered += new BuzzDelegate(Instance_BuzzItemDiscovered);
            BuzzManager.Instance.RoundFinished += new EventHandler(Instance_RoundFinished);
            Settings.Default.PropertyChanged += new PropertyChangedEventHandler(Default_PropertyChanged);
        }

        private void setText()
        {
            Text = Client.Instance.Translate("tpBuzz", Melridex.ClientLib.Common.ResourceTextType.Label);
            ToolTipText = Client.Instance.Translate("tpBuzzTooltip", Melridex.ClientLib.Common.ResourceTextType.Label);
            Header = Client.Instance.Translate("pnlTopBuzz", Melridex.ClientLib.Common.ResourceTextType.Label);
        }

        public override void Translate()
        {
            base.Translate();
            setText();

            // Assumes every control in the panel is a UIFeedItem; addBuzzItemToUi is the only code
            // here that adds to it.
            foreach (UIFeedItem uiFeedItem in ContentPanel.Controls)
            {
                uiFeedItem.SetText();
            }
        }

        internal void FillBuzzItems()
        {
            // The arguments are callback, state, due time and period. The boxed 1000 is only the
            // callback state, which discoverBuzz ignores. The first round therefore starts at once
            // and then repeats every 180000 ms, which is three minutes.
            timer = new System.Threading.Timer(new TimerCallback(discoverBuzz), 1000, 0, 180000);
        }

        internal void Stop()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. If the previous round has not yet raised RoundFinished,
        /// this tick is skipped.
        /// </summary>
        private void discoverBuzz(object state)
        {
            if (!executing)
            {
                executing = true;
                BuzzSetting buzzSetting = new BuzzSetting((int)Settings.Default.AnalyzeBuzzPeriod, (int)Settings.Default.MinBuzzSources);
                BuzzManager.Instance.DiscoverBuzz(buzzSetting);
            }
        }


        private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a running round is updated here; otherwise the next tick reads the new value
            // when it builds a fresh BuzzSetting.
            if (executing && e.PropertyName == "AnalyzeBuzzPeriod")
            {
                BuzzManager.Instance.BuzzSetting.AnalyzeBuzzPeriodDays = (int)Settings.Default.AnalyzeBuzzPeriod;
            }
            if (e.PropertyName == "MinBuzzSources")
            {
                if (executing)
                    BuzzManager.Instance.BuzzSetting.MinBuzzSources = (int)Settings.Default.MinBuzzSources;
                // Refiltering runs whether or not a round is in progress, so items already shown
                // react to the new minimum at once.
                refilterBuzz();
            }
        }

        private void refilterBuzz()
        {
            foreach (UIFeedItem feedItemUI in ContentPanel.Controls)
            {
                // For example, with a minimum of 3, an item linked from 2 sources is hidden and
                // one linked from 3 stays visible.
                if (feedItemUI.NumberOfLinksToThisItem.Value < (int)Settings.Default.MinBuzzSources)
                {
                    feedItemUI.Visible = false;
                }
                else
                {
                    feedItemUI.Visible = true;
                }
            }
        }


        private void Instance_BuzzItemDiscovered(BuzzAvailableEventArgs buzzAvailableEventArgs)
        {
            if (!isFeedItemExists(buzzAvailableEventArgs.FeedItem))
            {
                // Discovery is started from the timer's thread, so the control is created on the
                // panel's UI thread through BeginInvoke.
                ContentPanel.BeginInvoke(new BuzzDelegate(addBuzzItemToUi), new object[] { buzzAvailableEventArgs });
            }
        }


        private void addBuzzItemToUi(BuzzAvailableEventArgs buzzAvailableEventArgs)
        {
            ContentPanel.SuspendLayout();


            // Setting ParentMelridexFeed here is what lets the WhoReadsThisFeed and AddedToMyFeeds
            // handlers act on items from this tab.
            UIFeedItem uiFeedItem = new UIFeedItem(new MelridexFeedItem(buzzAvailableEventArgs.FeedItem) { ParentMelridexFeed = new MelridexFeed(buzzAvailableEventArgs.Feed) });


            uiFeedItem.AddedToMyFeeds += new EventHandler(uiFeedItem_AddedToMyFeeds);
            uiFeedItem.Recommend += new EventHandler(uiFeedItem_Recommend);
            uiFeedItem.WhoReadsThisFeed += new EventHandler(uiFeedItem_WhoReadsThisFeed);
            uiFeedItem.ShowEnclosure += new EventHandler(uiFeedItem_ShowEnclosure);


            // Stored on the control so that refilterBuzz can later compare it with MinBuzzSources.
            uiFeedItem.NumberOfLinksToThisItem = buzzAvailableEventArgs.Linkers;

            uiFeedItem.TabIndex = GetNextFreeTabIndex();

            // With Dock Top, the last added control appears at the top, so the newest buzz item is
            // shown first.
            uiFeedItem.Dock = DockStyle.Top;
            ContentPanel.Controls.Add(uiFeedItem);

            

            ContentPanel.ResumeLayout(true);
        }

        void uiFeedItem_ShowEnclosure(object sender, EventArgs e)
        {
            Handler.ShowEnclosure(sender);
        }

        private void uiFeedItem_WhoReadsThisFeed(object sender, EventArgs e)
        {
            UIFeedItem uiFeedItem = (UIFeedItem)sender;

            if (uiFeedItem.FeedItem.ParentMelridexFeed != null)
            {
                Handler.WhoReadsThisFeed(uiFeedItem.FeedItem.ParentMelridexFeed.XmlUri.Uri, uiFeedItem.FeedItem.ParentMelridexFeed.Title);
            }
        }

        private void uiFeedItem_Recommend(object sender, EventArgs e)
        {
            UIFeedItem uiFeedItem = (UIFeedItem)sender;
            Handler.Recommend(uiFeedItem.FeedItem.HashUri);
        }

        private void uiFeedItem_AddedToMyFeeds(object sender, EventArgs e)
        {
            UIFeedItem uiFeedItem = (UIFeedItem)sender;

            if (uiFeedItem.FeedItem.ParentMelridexFeed != null)
            {
                Handler.ShowAddFeedForm(uiFeedItem.FeedItem.ParentMelridexFeed.XmlUri.Uri);
            }
        }




        private bool isFeedItemExists(FeedItem feedItem)
        {
            foreach (UIFeedItem uiFeedItem in ContentPanel.Controls)
            {
                // Two items count as duplicates when their first web URIs match, so both items
                // need at least one web URI.
                if (uiFeedItem.FeedItem.WebUris[0].Uri == feedItem.WebUris[0].Uri)
                {
                    return true;
                }
            }
            return false;
        }

        private void Instance_RoundFinished(object sender, EventArgs e)
        {
            // Clears the shared flag so the next timer tick can start a new round.
            executing = false;
        }

        /// <summary>
        /// Only drops the reference; Stop is what disposes the timer and ends its schedule.
        /// </summary>
        void IDisposable.Dispose()
        {
            timer = null;
        }
    }
}

/*
 * Exercises the ticker window through the shared TickerController singleton. Each test queues
 * stories, shows the form, then drives it by calling its protected mouse handlers and the private
 * scroll timer's tick through reflection, because the form offers no public way to click or
 * scroll. Title positions and order are found by clicking pixel by pixel and watching LinkClicked,
 * so scrolling is measured from behaviour. Every test hides the ticker in a finally block, because
 * showTicker expects exactly one open TickerForm and a leftover window would make Single throw in
 * the next test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melridex.Common.Feeds;
using Melridex.Controls.Ticker;
using Xunit;

namespace Melridex.Tests
{
    public class TickerTests
    {
        /// <summary>
        /// Builds a story attached to a parent feed titled Feed; only the item title differs
        /// between stories.
        /// </summary>
        private static UserFeedItem story(string title)
        {
            MelridexFeed feed = new MelridexFeed();
            feed.Title = "Feed";
            UserFeedItem item = new UserFeedItem();
            item.Title = title;
            item.ParentMelridexFeed = feed;
            return item;
        }

        private static TickerForm showTicker(params UserFeedItem[] items)
        {
            foreach (UserFeedItem item in items)
            {
                TickerController.Instance.AddUnreadStory(item);
            }
            // These placement values are the baseline for the closing test: a drag of 20 right and
            // 5 down turns Left 120 and Top 80 into 140 and 85, while Width stays 700.
            TickerSettings settings = new TickerSettings { Left = 120, Top = 80, Width = 700, Opacity = 1, SpeedRatio = 1, TopMost = true };
            TickerController.Instance.Show(settings, new TickerTranslation { UnreadItems = "Unread", On = "on", By = "by" });
            return Application.OpenForms.OfType<TickerForm>().Single();
        }

        private static void invoke(object target, Type type, string method, EventArgs e)
        {
            // The handler is looked up as a non-public instance method on the declaring type
            // passed in, so callers name Control or Timer explicitly rather than relying on the
            // runtime type.
            type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { e });
        }

        private static void click(TickerForm form, int x)
        {
            invoke(form, typeof(Control), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, 10, 0));
        }

        private static List<UserFeedItem> titlesLeftToRight(TickerForm form)
        {
            List<UserFeedItem> clicked = new List<UserFeedItem>();
            TickerDelegate record = ea => clicked.Add(ea.ClickedUserFeedItem);
            TickerController.Instance.LinkClicked += record;
            // One title covers many adjacent pixels, so each run of hits on the same story is
            // collapsed to a single entry. The scan stops 20 pixels short of the right edge, away
            // from the spot where the closing test's click at Width - 5 disposes the form.
            for (int x = 0; x < form.Width - 20; x++)
            {
                int before = clicked.Count;
                click(form, x);
                if (clicked.Count > before && before > 0 && clicked[before - 1] == clicked[before])
                {
                    clicked.RemoveAt(before);
                }
            }
            TickerController.Instance.LinkClicked -= record;
            return clicked;
        }

        private static int lastTitleX(TickerForm form)
        {
            // Last throws if no pixel hits a title, so this also fails when the story has left the
            // scanned area. Taking it before and after one tick gives the distance moved per tick.
            return Enumerable.Range(0, form.Width - 20).Last(x => titleHitAt(form, x));
        }

        private static bool titleHitAt(TickerForm form, int x)
        {
            bool hit = false;
            TickerDelegate record = ea => hit = true;
            TickerController.Instance.LinkClicked += record;
            click(form, x);
            TickerController.Instance.LinkClicked -= record;
            return hit;
        }

        private static void tick(TickerForm form)
        {
            // The scroll timer is a private field, so it is fetched by name and its OnTick is
            // raised directly, which makes each scroll step deterministic instead of waiting for
            // real intervals.
            Timer timer = (Timer)typeof(TickerForm).GetField("tmrScroll", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            invoke(timer, typeof(Timer), "OnTick", EventArgs.Empty);
        }

        [Fact]
        public void StoriesAreShownInOrderAndAClickOnATitleRaisesLinkClickedWithIt()
        {
            UserFeedItem[] items = { story("One"), story("Two"), story("Three") };
            TickerForm form = showTicker(items);
            try
            {
                Assert.Equal(items, titlesLeftToRight(form).ToArray());
                // A story read since it was added drops out of the ticker and its count.
                items[1].Read = true;
                // The titles are checked again only after one scroll tick has run since Read was
                // set.
                tick(form);
                Assert.Equal(new[] { items[0], items[2] }, titlesLeftToRight(form).ToArray());
            }
            finally
            {
                TickerController.Instance.Hide();
            }
        }

        [Fact]
        public void UpdateSettingChangesOpacityAndSpeed()
        {
            TickerForm form = showTicker(story("One"));
            try
            {
                int start = lastTitleX(form);
                tick(form);
                // With SpeedRatio 1 this is the base step. After the update to SpeedRatio 3, the
                // same measurement must be exactly three times it; for example, 2 pixels becomes
                // 6.
                int stepAtOne = start - lastTitleX(form);

                TickerController.Instance.UpdateSetting(new TickerSettings { Opacity = 0.5, SpeedRatio = 3, TopMost = false });
                Assert.Equal(0.5, form.Opacity, 2);
                Assert.False(form.TopMost);
                start = lastTitleX(form);
                tick(form);
                Assert.True(stepAtOne > 0);
                Assert.Equal(3 * stepAtOne, start - lastTitleX(form));
            }
            finally
            {
                TickerController.Instance.Hide();
            }
        }

        [Fact]
        public void ClosingRaisesTickerClosingWithThePlaceOfTheWindow()
        {
            TickerForm form = showTicker(story("One"));
            TickerEventArgs closing = null;
            TickerDelegate record = ea => closing = ea;
            TickerController.Instance.TickerClosing += record;
            try
            {
                // Pressing at (5, 10) and moving to (25, 15) drags the window by 20 right and 5
                // down before the close click.
                invoke(form, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 10, 0));
                invoke(form, typeof(Control), "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 25, 15, 0));
                invoke(form, typeof(Control), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 25, 15, 0));
                click(form, form.Width - 5);
                Assert.True(form.IsDisposed);
                Assert.Equal(new[] { 140.0, 85.0, 700.0 }, new[] { closing.TickerLeft, closing.TickerTop, closing.TickerWidth });
            }
            finally
            {
                TickerController.Instance.TickerClosing -= record;
                TickerController.Instance.Hide();
            }
        }
    }
}

/*
 * Finds stories in the user's feeds that other stories in those feeds link to. DiscoverBuzz reads
 * every user feed. It keeps items that have a web link and fall inside the analysis window. For
 * each distinct story link it counts the distinct other story links whose summary or content
 * carries an href equal to it. When that count reaches MinBuzzSources, BuzzItemDiscovered is
 * raised with the feed, the item and the count. Errors anywhere in the round are logged and
 * swallowed, and RoundFinished fires at the end of every round, successful or not.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using log4net;

using FeedDotNet;
using FeedDotNet.Common;

using Melridex.Common.Feeds;
using Melridex.ClientLib.Common;

namespace Melridex.ClientLib
{
    /// <summary>
    /// Finds the stories of the user's feeds that enough other stories of the user's feeds link to.
    /// </summary>
    public sealed class BuzzManager
    {
        private static readonly ILog Log4 = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Captures the value of an href attribute quoted with either single or double quotes,
        /// ignoring case; a value that itself contains a quote character is cut at that quote.
        /// </summary>
        private static readonly Regex hrefRegex = new Regex("href\\s*=\\s*[\"']([^\"']+)[\"']", RegexOptions.IgnoreCase);

        public event BuzzDelegate BuzzItemDiscovered;
        public event EventHandler RoundFinished;

        private BuzzSetting buzzSetting = new BuzzSetting();
        public BuzzSetting BuzzSetting
        {
            get { return buzzSetting; }
        }

        public static readonly BuzzManager Instance = new BuzzManager();

        private BuzzManager() { }

        private void onBuzzItemDiscovered(BuzzAvailableEventArgs buzzAvailableEventArgs)
        {
            if (BuzzItemDiscovered != null)
                BuzzItemDiscovered(buzzAvailableEventArgs);
        }

        private void onRoundFinished()
        {
            if (RoundFinished != null)
                RoundFinished(this, EventArgs.Empty);
        }

        public void DiscoverBuzz(BuzzSetting buzzSetting)
        {
            // The setting passed in replaces the stored one, so the BuzzSetting property reflects
            // the last round started.
            this.buzzSetting = buzzSetting;
            try
            {
                Log4.Info("Discovering buzz...");
                // With AnalyzeBuzzPeriodDays = 3, only items dated within the last three days from
                // now are kept.
                DateTime since = DateTime.Now.AddDays(-buzzSetting.AnalyzeBuzzPeriodDays);

                List<KeyValuePair<Feed, FeedItem>> stories = new List<KeyValuePair<Feed, FeedItem>>();
                foreach (UserFeed userFeed in Client.Instance.GetAllUserFeeds())
                {
                    Feed feed = FeedReader.Read(userFeed.XmlUri.Uri);
                    // A feed that fails to read is logged and skipped; the other feeds are still
                    // analysed.
                    if (FeedReader.HasErrors)
                    {
                        foreach (Exception exc in FeedReader.GetErrors())
                        {
                            Log4.Warn("Can't read feed " + userFeed.XmlUri.Uri + ", feedId: " + userFeed.FeedID, exc);
                        }
                        continue;
                    }

                    foreach (FeedItem feedItem in feed.Items)
                    {
                        // Updated wins over Published, and an item with neither date is kept
                        // rather than dropped.
                        DateTime? date = feedItem.Updated != null ? feedItem.Updated : feedItem.Published;
                        if (feedItem.WebUris.Count > 0 && (date == null || date.Value >= since))
                        {
                            stories.Add(new KeyValuePair<Feed, FeedItem>(feed, feedItem));
                        }
                    }
                }

                List<string> discovered = new List<string>();
                foreach (KeyValuePair<Feed, FeedItem> story in stories)
                {
                    string uri = story.Value.WebUris[0].Uri;
                    // When several feeds carry the same story link, only the first story with it
                    // is checked and reported.
                    if (discovered.Contains(uri))
                        continue;

                    List<string> linkers = new List<string>();
                    foreach (KeyValuePair<Feed, FeedItem> other in stories)
                    {
                        string otherUri = other.Value.WebUris[0].Uri;
                        // Skipping the same link and already counted links makes linkers count
                        // distinct sources; a story repeated in two feeds counts once. Every story
                        // is checked against every other, so the cost grows with the square of the
                        // story count.
                        if (otherUri != uri && !linkers.Contains(otherUri) && linksTo(other.Value, uri))
                        {
                            linkers.Add(otherUri);
                        }
                    }

                    // With MinBuzzSources = 2, a story linked from two distinct other stories is
                    // reported with a count of 2, while one linked from a single story is not.
                    if (linkers.Count >= buzzSetting.MinBuzzSources)
                    {
                        discovered.Add(uri);
                        onBuzzItemDiscovered(new BuzzAvailableEventArgs(story.Key, story.Value, linkers.Count));
                    }
                }

                Log4.Info("Discovered " + discovered.Count + " buzz items.");
            }
            catch (Exception ex)
            {
                Log4.Error("Discovering buzz failed.", ex);
            }
            finally
            {
                // Runs after success and after a logged failure alike, so listeners always learn
                // the round ended.
                onRoundFinished();
            }
        }

        private static bool linksTo(FeedItem feedItem, string uri)
        {
            foreach (Match match in hrefRegex.Matches(feedItem.Summary + " " + feedItem.Content))
            {
                // Decoding turns an attribute like a=1&amp;b=2 into a=1&b=2 before comparing. The
                // comparison is exact, so a link that differs only by case or a trailing slash
                // does not count.
                if (WebUtility.HtmlDecode(match.Groups[1].Value) == uri)
                    return true;
            }
            return false;
        }
    }
}

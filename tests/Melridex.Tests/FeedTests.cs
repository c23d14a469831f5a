/*
 * Checks the feed library and the feed wrapper types against sample files in the Data folder
 * beside the test assembly. An RSS file read through a file URI becomes a UserFeed whose wrapped
 * items sort newest first. An Atom file is read by plain path. An HTML page is refused as a feed
 * with errors recorded, and the same page's feed links are discovered. FeedReader and Explorer
 * report failure through static HasErrors state, so each such check must come right after the call
 * it judges.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FeedDotNet;
using FeedDotNet.Common;
using Melridex.Common.Feeds;
using Xunit;

namespace Melridex.Tests
{
    public class FeedTests
    {
        /// <summary>
        /// Resolves a sample name against the directory the tests run from, so the Data files must
        /// be copied to the output; ServerFixture.FeedUri builds the same path as a URI.
        /// </summary>
        internal static string DataFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        [Fact]
        public void RssFileBecomesUserFeedWithItemsNewestFirst()
        {
            string path = DataFile("sample.rss");
            // The RSS sample is passed as an absolute file URI string, while the Atom test passes
            // a plain path; the reader accepts both.
            Feed feed = FeedReader.Read(new Uri(path).AbsoluteUri);
            Assert.False(FeedReader.HasErrors);

            UserFeed userFeed = new UserFeed(feed);
            Assert.Equal("Sample News", userFeed.Title);
            Assert.Equal(30, userFeed.Ttl);
            // The feed's HashUri is expected to be the SHA-1 of its XML URI string, and the
            // request feed built from it keeps that same URI.
            Assert.Equal(Melridex.Common.Helpers.Encryption.GetSHA1FromString(userFeed.XmlUri.Uri), userFeed.HashUri);
            Assert.Equal(userFeed.XmlUri.Uri, LightweightRequestFeed.CreateFromFeed(userFeed).XmlUri);

            List<UserFeedItem> items = userFeed.Items.Select(i => new UserFeedItem(i)).ToList();
            // Sort uses UserFeedItem's own ordering, which the next assertion expects to put the
            // newer story first.
            items.Sort();
            Assert.Equal(new[] { "Newer story", "Older story" }, items.Select(i => i.Title).ToArray());
            Assert.Equal(Melridex.Common.Helpers.Encryption.GetSHA1FromString("http://news.example/newer"), items[0].HashUri);
            Assert.Equal(1234, items[0].Enclosures[0].Length);
            // The lookup passes a FeedGuid that carries only an Id, so matching on the Id alone
            // must be enough to find the story.
            Assert.True(userFeed.FeedItemExists(new FeedGuid { Id = "older-1" }));
        }

        [Fact]
        public void AtomFileIsRead()
        {
            Feed feed = FeedReader.Read(DataFile("sample.atom"));
            Assert.False(FeedReader.HasErrors);
            Assert.Equal("Atom Sample", feed.Title);
            Assert.Equal("Ann Author", feed.Authors[0].Name);
            Assert.Equal("http://atom.example/entry1", feed.Items.Single().WebUris[0].Uri);
        }

        [Fact]
        public void UnreadableAddressIsReportedAsError()
        {
            // An HTML page yields null instead of throwing, and leaves readable errors behind.
            Assert.Null(FeedReader.Read(DataFile("page.html")));
            Assert.True(FeedReader.HasErrors);
            Assert.NotEmpty(FeedReader.GetErrors());
        }

        [Fact]
        public void FeedLinksOfAPageAreDiscovered()
        {
            List<ExternalFeedLink> links = Explorer.Discover(new Uri(DataFile("page.html")));
            Assert.False(Explorer.HasErrors);
            Assert.Equal(2, links.Count);
            // Links come back as absolute URI strings, so the first one must equal the RSS
            // sample's file URI.
            Assert.Equal(new Uri(DataFile("sample.rss")).AbsoluteUri, links[0].Uri);
            Assert.Equal("http://atom.example/feed.atom", links[1].Uri);
        }
    }
}

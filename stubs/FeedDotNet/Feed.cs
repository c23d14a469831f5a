// Stand-in for the FeedDotNet RSS/Atom library (not served by NuGet): the feed as FeedReader fills it.
// [Serializable] so that DataContract types deriving from it (MelridexFeed, UserFeed) travel over WCF.
using System;
using System.Collections.Generic;

namespace FeedDotNet.Common
{
    [Serializable]
    public class Feed
    {
        public FeedUri XmlUri { get; set; }
        public FeedUri WebUri { get; set; }
        public string Title { get; set; } = "";
        public string Description { get; set; } = "";
        public string Language { get; set; } = "";
        public string Copyright { get; set; } = "";
        public string Icon { get; set; } = "";
        public string Id { get; set; } = "";
        public string RssDocumentation { get; set; } = "";
        public string Version { get; set; } = "";
        public string VersionAsText { get; set; } = "";
        public string Image { get; set; } = "";
        public string Cloud { get; set; } = "";
        public Generator Generator { get; set; }
        public Person WebMaster { get; set; }
        public DateTime? Published { get; set; }
        public DateTime? Updated { get; set; }
        public int Ttl { get; set; }
        public List<Person> Authors { get; set; } = new List<Person>();
        public List<Person> Contributors { get; set; } = new List<Person>();
        public List<FeedCategory> Categories { get; set; } = new List<FeedCategory>();
        public List<Days> SkipDays { get; set; } = new List<Days>();
        public List<short> SkipHours { get; set; } = new List<short>();
        public Dictionary<string, IModuleItem> Modules { get; set; } = new Dictionary<string, IModuleItem>();
        public List<FeedItem> Items { get; set; } = new List<FeedItem>();

        public Feed()
        {
        }

        public Feed(Feed feed)
        {
            XmlUri = feed.XmlUri;
            WebUri = feed.WebUri;
            Title = feed.Title;
            Description = feed.Description;
            Language = feed.Language;
            Copyright = feed.Copyright;
            Icon = feed.Icon;
            Id = feed.Id;
            RssDocumentation = feed.RssDocumentation;
            Version = feed.Version;
            VersionAsText = feed.VersionAsText;
            Image = feed.Image;
            Cloud = feed.Cloud;
            Generator = feed.Generator;
            WebMaster = feed.WebMaster;
            Published = feed.Published;
            Updated = feed.Updated;
            Ttl = feed.Ttl;
            Authors = new List<Person>(feed.Authors);
            Contributors = new List<Person>(feed.Contributors);
            Categories = new List<FeedCategory>(feed.Categories);
            SkipDays = new List<Days>(feed.SkipDays);
            SkipHours = new List<short>(feed.SkipHours);
            Modules = new Dictionary<string, IModuleItem>(feed.Modules);
            Items = new List<FeedItem>(feed.Items);
        }
    }
}

// Stand-in for the FeedDotNet RSS/Atom library (not served by NuGet): the small value types of a feed.
using System;

namespace FeedDotNet.Common
{
    [Serializable]
    public class FeedUri
    {
        public string Uri { get; set; } = "";

        public FeedUri()
        {
        }

        public FeedUri(string uri)
        {
            Uri = uri;
        }
    }

    [Serializable]
    public class FeedGuid
    {
        public string Id { get; set; } = "";
    }

    [Serializable]
    public class Enclosure
    {
        public string Title { get; set; } = "";
        public string Uri { get; set; } = "";
        public int Length { get; set; }
        public string Type { get; set; } = "";
    }

    [Serializable]
    public class Person
    {
        public string Name { get; set; } = "";
        public string Email { get; set; } = "";
        public string Uri { get; set; } = "";
    }

    [Serializable]
    public class Generator
    {
        public string Name { get; set; } = "";
        public string Version { get; set; } = "";
        public string Uri { get; set; } = "";
    }

    [Serializable]
    public class FeedCategory
    {
        public string Label { get; set; } = "";
        public string Term { get; set; } = "";
    }

    public enum Days
    {
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday
    }

    public interface IModuleItem
    {
        string Title { get; }
    }

    public class ExternalFeedLink
    {
        public string Title { get; set; } = "";
        public string Uri { get; set; } = "";
        public string Type { get; set; } = "";
    }
}

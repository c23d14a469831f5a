// Stand-in for the FeedDotNet RSS/Atom library (not served by NuGet): reads an RSS 2.0 or Atom 1.0 feed from an
// http(s) or file URI or a local path, parsed by System.ServiceModel.Syndication. Failures are kept per thread for
// HasErrors/GetErrors until the next Read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Syndication;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using FeedDotNet.Common;

namespace FeedDotNet
{
    public static class FeedReader
    {
        [ThreadStatic]
        private static List<Exception> errors;

        public static bool HasErrors
        {
            get { return errors != null && errors.Count > 0; }
        }

        public static List<Exception> GetErrors()
        {
            return errors ?? new List<Exception>();
        }

        public static Common.Feed Read(string uri)
        {
            errors = new List<Exception>();
            try
            {
                using (WebClient web = CreateWebClient())
                using (Stream stream = web.OpenRead(ToUri(uri)))
                using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                {
                    reader.MoveToContent();
                    bool atom = reader.LocalName == "feed";
                    Common.Feed feed = CreateFeed(SyndicationFeed.Load(reader));
                    feed.XmlUri = new FeedUri(uri);
                    feed.Version = atom ? "1.0" : "2.0";
                    feed.VersionAsText = atom ? "Atom 1.0" : "RSS 2.0";
                    return feed;
                }
            }
            catch (Exception exception)
            {
                errors.Add(exception);
                return null;
            }
        }

        internal static WebClient CreateWebClient()
        {
            WebClient web = new WebClient();
            web.Headers[HttpRequestHeader.UserAgent] = "FeedDotNet";
            return web;
        }

        internal static Uri ToUri(string uri)
        {
            Uri result;
            return Uri.TryCreate(uri, UriKind.Absolute, out result) ? result : new Uri(Path.GetFullPath(uri));
        }

        private static Common.Feed CreateFeed(SyndicationFeed source)
        {
            Common.Feed feed = new Common.Feed();
            feed.Title = Text(source.Title);
            feed.Description = Text(source.Description);
            feed.Language = source.Language ?? "";
            feed.Copyright = Text(source.Copyright);
            feed.Id = source.Id ?? "";
            feed.Image = source.ImageUrl != null ? source.ImageUrl.OriginalString : "";
            feed.Icon = Extension(source.ElementExtensions, "icon") ?? "";
            feed.RssDocumentation = Extension(source.ElementExtensions, "docs") ?? "";
            if (source.Generator != null)
            {
                feed.Generator = new Generator { Name = source.Generator };
            }
            string webMaster = Extension(source.ElementExtensions, "webMaster");
            if (webMaster != null)
            {
                feed.WebMaster = CreatePerson(new SyndicationPerson(webMaster));
            }
            feed.WebUri = new FeedUri(Links(source.Links, "alternate").FirstOrDefault() ?? "");
            feed.Published = ParseDate(Extension(source.ElementExtensions, "pubDate"));
            feed.Updated = Date(source.LastUpdatedTime);
            int ttl;
            if (int.TryParse(Extension(source.ElementExtensions, "ttl"), out ttl))
            {
                feed.Ttl = ttl;
            }
            feed.Authors = source.Authors.Select(CreatePerson).ToList();
            feed.Contributors = source.Contributors.Select(CreatePerson).ToList();
            feed.Categories = source.Categories.Select(c => new FeedCategory { Label = c.Label ?? "", Term = c.Name ?? "" }).ToList();
            foreach (XElement day in ExtensionElements(source.ElementExtensions, "skipDays"))
            {
                Days value;
                if (Enum.TryParse(day.Value.Trim(), true, out value))
                {
                    feed.SkipDays.Add(value);
                }
            }
            foreach (XElement hour in ExtensionElements(source.ElementExtensions, "skipHours"))
            {
                short value;
                if (short.TryParse(hour.Value.Trim(), out value))
                {
                    feed.SkipHours.Add(value);
                }
            }
            foreach (SyndicationItem item in source.Items)
            {
                feed.Items.Add(CreateItem(item));
            }
            return feed;
        }

        private static FeedItem CreateItem(SyndicationItem source)
        {
            FeedItem item = new FeedItem();
            item.Guid = new FeedGuid { Id = source.Id ?? "" };
            item.Title = Text(source.Title);
            item.Summary = Text(source.Summary);
            TextSyndicationContent content = source.Content as TextSyndicationContent;
            item.Content = content != null ? content.Text : Extension(source.ElementExtensions, "encoded") ?? "";
            item.Published = Date(source.PublishDate);
            item.Updated = Date(source.LastUpdatedTime);
            item.WebUris = Links(source.Links, "alternate").Select(l => new FeedUri(l)).ToList();
            item.Enclosures = source.Links.Where(l => l.RelationshipType == "enclosure").Select(l => new Enclosure
            {
                Title = l.Title ?? "",
                Uri = LinkUri(l),
                Length = (int)l.Length,
                Type = l.MediaType ?? ""
            }).ToList();
            return item;
        }

        private static Person CreatePerson(SyndicationPerson source)
        {
            Person person = new Person { Name = source.Name ?? "", Email = source.Email ?? "", Uri = source.Uri ?? "" };
            Match match = Regex.Match(person.Email, @"^\s*(\S+@\S+)\s*\((.*)\)\s*$");
            if (match.Success)
            {
                person.Email = match.Groups[1].Value;
                person.Name = match.Groups[2].Value;
            }
            return person;
        }

        private static IEnumerable<string> Links(IEnumerable<SyndicationLink> links, string relationshipType)
        {
            return links.Where(l => string.IsNullOrEmpty(l.RelationshipType) || l.RelationshipType == relationshipType).Select(LinkUri);
        }

        private static string LinkUri(SyndicationLink link)
        {
            return link.Uri.IsAbsoluteUri || link.BaseUri == null ? link.Uri.OriginalString : link.GetAbsoluteUri().AbsoluteUri;
        }

        private static string Text(TextSyndicationContent content)
        {
            return content != null && content.Text != null ? content.Text : "";
        }

        private static DateTime? Date(DateTimeOffset date)
        {
            return date == default(DateTimeOffset) ? (DateTime?)null : date.LocalDateTime;
        }

        private static DateTime? ParseDate(string text)
        {
            DateTimeOffset date;
            return DateTimeOffset.TryParse(text, out date) ? date.LocalDateTime : (DateTime?)null;
        }

        private static XElement ExtensionElement(SyndicationElementExtensionCollection extensions, string name)
        {
            SyndicationElementExtension extension = extensions.FirstOrDefault(e => e.OuterName == name);
            if (extension == null)
            {
                return null;
            }
            XmlReader reader = extension.GetReader();
            reader.MoveToContent();
            return (XElement)XNode.ReadFrom(reader);
        }

        private static string Extension(SyndicationElementExtensionCollection extensions, string name)
        {
            XElement element = ExtensionElement(extensions, name);
            return element != null ? element.Value.Trim() : null;
        }

        private static IEnumerable<XElement> ExtensionElements(SyndicationElementExtensionCollection extensions, string name)
        {
            XElement element = ExtensionElement(extensions, name);
            return element != null ? element.Elements() : Enumerable.Empty<XElement>();
        }
    }
}

// Stand-in for the FeedDotNet RSS/Atom library (not served by NuGet): finds the feeds an HTML page announces with
// <link rel="alternate" type="application/rss+xml|application/atom+xml" href="...">. Failures are kept per thread
// for HasErrors/GetErrors until the next Discover.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using FeedDotNet.Common;

namespace FeedDotNet
{
    public static class Explorer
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

        public static List<ExternalFeedLink> Discover(Uri uri)
        {
            errors = new List<Exception>();
            List<ExternalFeedLink> links = new List<ExternalFeedLink>();
            try
            {
                string html;
                using (WebClient web = FeedReader.CreateWebClient())
                {
                    web.Encoding = Encoding.UTF8;
                    html = web.DownloadString(uri);
                }
                foreach (Match tag in Regex.Matches(html, @"<link\b[^>]*>", RegexOptions.IgnoreCase))
                {
                    Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (Match attribute in Regex.Matches(tag.Value, @"([\w-]+)\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))"))
                    {
                        attributes[attribute.Groups[1].Value] = WebUtility.HtmlDecode(attribute.Groups[2].Value + attribute.Groups[3].Value + attribute.Groups[4].Value);
                    }
                    string rel, type, href, title;
                    attributes.TryGetValue("title", out title);
                    if (attributes.TryGetValue("rel", out rel) && Regex.IsMatch(rel, @"\balternate\b", RegexOptions.IgnoreCase)
                        && attributes.TryGetValue("type", out type) && Regex.IsMatch(type.Trim(), @"^application/(rss|atom)\+xml$", RegexOptions.IgnoreCase)
                        && attributes.TryGetValue("href", out href))
                    {
                        links.Add(new ExternalFeedLink { Title = title ?? "", Uri = new Uri(uri, href.Trim()).AbsoluteUri, Type = type.Trim() });
                    }
                }
            }
            catch (Exception exception)
            {
                errors.Add(exception);
            }
            return links;
        }
    }
}

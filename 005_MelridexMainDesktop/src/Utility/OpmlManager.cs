using System;
using System.Globalization;
using System.Text;
using System.Xml;
using Melridex.ClientLib;
using Melridex.Common;
using Melridex.Common.Feeds;

namespace Melridex.Main.Desktop.Utility
{
    /// <summary>
    /// Writes the user's categories and feeds as OPML, in the form Client.GetCategoryFromOpmlFile
    /// reads: the main category's title in the head, a folder outline per category and an "rss"
    /// outline per feed.
    /// </summary>
    static class OpmlManager
    {
        public static void Export(string fileName)
        {
            MelridexCategory mainCategory = Client.Instance.MainUserCategory;

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = new UTF8Encoding(false);

            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("opml");
                writer.WriteAttributeString("version", "1.0");

                writer.WriteStartElement("head");
                writer.WriteElementString("title", mainCategory.Title);
                writer.WriteElementString("dateCreated", DateTime.UtcNow.ToString("r", CultureInfo.InvariantCulture));
                writer.WriteEndElement();

                writer.WriteStartElement("body");
                writeCategoryContent(writer, mainCategory);
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        private static void writeCategoryContent(XmlWriter writer, MelridexCategory category)
        {
            foreach (MelridexCategory subCategory in category.Categories)
            {
                writer.WriteStartElement("outline");
                writer.WriteAttributeString("text", subCategory.Title);
                writeCategoryContent(writer, subCategory);
                writer.WriteEndElement();
            }

            foreach (UserFeed userFeed in category.UserFeeds)
            {
                string title = string.IsNullOrEmpty(userFeed.UserTitle) ? userFeed.Title : userFeed.UserTitle;
                string description = string.IsNullOrEmpty(userFeed.UserDescription) ? userFeed.Description : userFeed.UserDescription;

                writer.WriteStartElement("outline");
                writer.WriteAttributeString("type", "rss");
                writer.WriteAttributeString("text", title);
                writer.WriteAttributeString("title", title);
                if (userFeed.XmlUri != null)
                {
                    writer.WriteAttributeString("xmlUrl", userFeed.XmlUri.Uri);
                }
                if (userFeed.WebUri != null)
                {
                    writer.WriteAttributeString("htmlUrl", userFeed.WebUri.Uri);
                }
                if (!string.IsNullOrEmpty(description))
                {
                    writer.WriteAttributeString("description", description);
                }
                if (!string.IsNullOrEmpty(userFeed.Language))
                {
                    writer.WriteAttributeString("language", userFeed.Language);
                }
                writer.WriteEndElement();
            }
        }
    }
}

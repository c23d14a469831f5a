/*
 * Opens feed stories and links for the user. OpenUriInBrowser hands http, https and mailto
 * addresses to an external program and reports an empty address in an error box.
 * OpenInBrowserOrViewer chooses between that browser path and the in-app StoryViewer, using the
 * mode passed in and the ReadStoriesMode setting. It prefers encoded content from the first
 * content module item over the plain content and summary. Failures to start a process are only
 * logged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

using Melridex.Main.Desktop.Dialogs;
using FeedDotNet.Common;
using FeedDotNet.Modules.Content;
using Melridex.ClientLib;
using Melridex.Common;
using Melridex.Main.Desktop.Properties;

namespace Melridex.Main.Desktop.Utility
{
    static class Starter
    {
        /// <summary>
        /// Logger named after the Starter type, which is found by reflection.
        /// </summary>
        private static readonly log4net.ILog Log4 = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        

        public static void OpenUriInBrowser(string uri)
        {
            if (string.IsNullOrEmpty(uri))
            {
                Dialogs.MelridexMessageBox.ShowError("FEED_HAS_NO_WEB_URI");
            }
            else if (uri.StartsWith("http://") || uri.StartsWith("https://"))
            {
                // With OpenLinksInNewWindow set, Internet Explorer is started with the address.
                // Otherwise the address itself is started, so the system's default handler for the
                // scheme opens it.
                if (Settings.Default.OpenLinksInNewWindow)
                {
                    try
                    {
                        Process.Start("iexplore.exe", uri);
                    }
                    catch (Exception exc)
                    {
                        // Failures are logged as warnings and are not shown to the user.
                        Log4.Warn("Starting IE failed.", exc);
                    }
                }
                else
                {
                    try
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo(uri);
                        Process.Start(startInfo);
                    }
                    catch (Exception exc)
                    {
                        Log4.Warn("Starting process '" + uri + "' failed.", exc);
                    }
                }
            }
            else if (uri.StartsWith("mailto:"))
            {
                try
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo(uri);
                    Process.Start(startInfo);
                }
                catch (Exception exc)
                {
                    Log4.Warn("Starting mail process '" + uri + "' failed.", exc);
                }
            }
        }

        public static void OpenUriInBrowser(List<FeedUri> feedUris)
        {
            // Each URI is opened on its own, so an empty one shows its own error box.
            foreach (FeedUri feedUri in feedUris)
            {
                OpenUriInBrowser(feedUri.Uri);
            }
        }



        public static void OpenInBrowserOrViewer(string title, string summary, string content, string titleAndDate, string feedItemUri, string feedUri, ReadStoriesMode readStoriesMode, Dictionary<string, IModuleItem> moduleItems)
        {
            // Looked up before any mode check, so moduleItems must not be null even when the story
            // is read online.
            ModuleItem contentModuleItem = getContentModule(moduleItems);

            // The mode passed in is checked first, and only ReadInFlowViewer defers to the saved
            // setting. For example, a passed ReadInTextViewer opens the text viewer even when the
            // setting is ReadOnline. A passed ReadInFlowViewer with the setting ReadOnline opens
            // the browser instead.
            if (readStoriesMode == ReadStoriesMode.ReadOnline)
            {
                Starter.OpenUriInBrowser(feedItemUri);
                return;
            }

            if (readStoriesMode != ReadStoriesMode.ReadInFlowViewer)
            {
                Starter.openInViewer(title, summary, content, titleAndDate, feedItemUri, feedUri, contentModuleItem);
                return;
            }

            if (Settings.Default.ReadStoriesMode == (int)ReadStoriesMode.ReadOnline)
            {
                Starter.OpenUriInBrowser(feedItemUri);
                return;
            }

            if (Settings.Default.ReadStoriesMode == (int)ReadStoriesMode.ReadInFlowViewer)
            {
                StoryViewer storyViewer = new StoryViewer();
                storyViewer.FeedItemTitle = title;
                storyViewer.FeedTitleAndDate = titleAndDate;
                storyViewer.Uri = feedItemUri;
                storyViewer.FeedUri = feedUri;

                // Uses encoded module content if present, then content, and opens the browser when
                // both are empty; content must not be null.
                if (contentModuleItem != null && !string.IsNullOrEmpty(contentModuleItem.Encoded))
                {
                    storyViewer.SetFlowContent(contentModuleItem.Encoded);
                    storyViewer.Show();
                }
                else if (content.Length > 0)
                {
                    storyViewer.SetFlowContent(content);
                    storyViewer.Show();
                } 
                else
                {
                    Starter.OpenUriInBrowser(feedItemUri);
                }
                return;
            }

            // A setting that matches none of the three modes opens nothing.
            if (Settings.Default.ReadStoriesMode == (int)ReadStoriesMode.ReadInTextViewer)
            {
                Starter.openInViewer(title, summary, content, titleAndDate, feedItemUri, feedUri, contentModuleItem);
                return;
            }
        }

        /// <summary>
        /// Uses the same content order as the flow path. When no content is left, it shows the
        /// summary as plain text instead of opening the browser, and it always shows the viewer.
        /// </summary>
        private static void openInViewer(string title, string summary, string content, string titleAndDate, string feedItemUri, string feedUri, ModuleItem contentModuleItem)
        {
            StoryViewer storyViewer = new StoryViewer();
            storyViewer.FeedItemTitle = title;
            storyViewer.FeedTitleAndDate = titleAndDate;
            storyViewer.Uri = feedItemUri;
            storyViewer.FeedUri = feedUri;

            if (contentModuleItem != null && !string.IsNullOrEmpty(contentModuleItem.Encoded))
            {
                storyViewer.SetFlowContent(contentModuleItem.Encoded);
            }
            else if (content.Length > 0)
            {
                storyViewer.SetFlowContent(content);
            }
            else
            {
                storyViewer.SetTextContent(summary);
            }

            storyViewer.Show();
        }


        /// <summary>
        /// Returns the first value that is a ModuleItem, in the dictionary's enumeration order, or
        /// null when there is none.
        /// </summary>
        private static ModuleItem getContentModule(Dictionary<string, IModuleItem> moduleItems)
        {
            foreach (KeyValuePair<string, IModuleItem> moduleItem in moduleItems)
            {
                if (moduleItem.Value is ModuleItem)
                {
                    return (ModuleItem)moduleItem.Value;
                }
            }
            return null;
        }


    }
}

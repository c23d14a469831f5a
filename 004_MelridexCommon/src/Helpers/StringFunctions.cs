/*
 * Static string helpers used for tag lists, language codes, HTML-to-text conversion, mailto
 * encoding, word wrapping, feed URI normalization and email checks. The methods are independent of
 * one another except for the ConvertHtmlToText overloads. None of them keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;

namespace Melridex.Common.Helpers
{
    public static class StringFunctions
    {
        /// <summary>
        /// Trims every entry, drops exact duplicates while keeping the first occurrence, and joins
        /// the rest with commas and no spaces. For example, [" a", "b ", "a"] gives "a,b".
        /// Duplicates are case-sensitive, so "A" and "a" both survive. An empty input gives "".
        /// </summary>
        public static string EnumerableToString(IEnumerable<string> splitedTags)
        {
            List<string> tags = new List<string>(splitedTags);
            for (int i = 0; i < tags.Count; i++)
            {
                tags[i] = tags[i].Trim();
            }
            List<string> list = new List<string>();
            for (int i = 0; i < tags.Count; i++)
            {
                if (!(list.Contains(tags[i])))
                {
                    list.Add(tags[i]);
                }
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                sb.Append(list[i] + ",");
            }
            // Removes the comma appended after the last entry.
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Keeps only entries of exactly two characters, each once, in first-seen order. For
        /// example, ["en", "de", "en", "en-US"] gives ["en", "de"]. Matching is case-sensitive.
        /// </summary>
        public static List<string> RemoveDoubleLanguages(List<string> languages)
        {
            List<string> distinctLanguages = new List<string>();
            foreach(string language in languages)
            {
                if (!distinctLanguages.Contains(language))
                {
                    if (language.Length == 2)
                    {
                        distinctLanguages.Add(language);
                    }
                }
            }
            return distinctLanguages;
        }

        /// <summary>
        /// An empty string gives "en". Input whose trimmed length is 2 is returned unchanged,
        /// including any surrounding spaces. Anything else is resolved as an IETF tag, so "de-DE"
        /// gives "de". Any exception during that lookup falls back to "en".
        /// </summary>
        public static string GetLanguageCode(string language)
        {
            if (language.Length == 0)
            {
                return "en";
            }

            string result = language;
            if (result.Trim().Length != 2)
            {
                try
                {
                    CultureInfo localeInfo = System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag(result);
                    result = localeInfo.TwoLetterISOLanguageName;
                }
                catch
                {
                    result = "en";
                }
            }
            return result;
        }

        /// <summary>
        /// Same conversion with no length limit.
        /// </summary>
        public static string ConvertHtmlToText(string text)
        {
            return ConvertHtmlToText(text, null);
        }


        /// <summary>
        /// Removes opening and closing tags whose name starts with one of the listed names, in any
        /// letter case, up to the first '&gt;'. A name is not required to end there, so tags such
        /// as &lt;pre&gt; (via p) or &lt;body&gt; (via b) go too. The text is then trimmed and HTML
        /// entities are decoded. Decoding runs after tag removal, so an encoded "&amp;lt;b&amp;gt;"
        /// ends up as a literal "&lt;b&gt;".
        /// </summary>
        public static string ConvertHtmlToText(string text, int? maxLength)
        {
            // all tags will be removed
            text = Regex.Replace(text, @"</?(?i:script|embed|strong|object|frameset|frame|map|iframe|meta|link|style|a|img|p|font|br|ol|li|u|b|i|h1|h2|h3|h4|h5|h6|div|span|table|tr|td|code|em)(.|\n)*?>", string.Empty);
            text = HttpUtility.HtmlDecode(text.Trim());
            if (maxLength.HasValue)
            {
                if (text.Length > maxLength)
                {
                    // Keeps maxLength - 6 characters and appends the 5-character " [..]", so the
                    // result is one shorter than maxLength. For example, maxLength 20 on 30
                    // characters gives 14 + 5 = 19. A maxLength below 6 makes Substring throw.
                    text = text.Substring(0, maxLength.Value - 6) + " [..]";
                }
            }
            return text;
        }

        /// <summary>
        /// The function replaces all characters that are not allowed within a "mailto" HREF Attribute.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string GetMailToConformString(string text)
        {
            string newLine = "%0D%0A";
            string blank = "%20";
            string comma = "%2C";
            string semicolon = "%3B";
            string questionMak = "%3F";
            string percent = "%25";
            string lessThan = "%3C";
            string greaterThan = "%3E";
            string ampersand = "%26";
            string accent = "%22";
            StringBuilder sb = new StringBuilder(text);
            // The percent sign must be encoded before the others. Otherwise the % in inserted
            // codes such as "%20" would become "%2520".
            sb = sb.Replace("%", percent); //this must be first
            // Only the platform's newline sequence is replaced; other line-break forms pass
            // through.
            sb = sb.Replace(Environment.NewLine, newLine);
            sb = sb.Replace(" ", blank);
            sb = sb.Replace(",", comma);
            sb = sb.Replace(";", semicolon);
            sb = sb.Replace("?", questionMak);
            sb = sb.Replace("<", lessThan);
            sb = sb.Replace(">", greaterThan);
            sb = sb.Replace("&", ampersand);
            sb = sb.Replace("\"", accent);
            // Single quotes, accents and guillemets all map to %22, so they appear as double
            // quotes after decoding.
            sb = sb.Replace("'", accent);
            sb = sb.Replace("´", accent);
            sb = sb.Replace("`", accent);
            sb = sb.Replace("«", accent);
            sb = sb.Replace("»", accent);
            return sb.ToString();
        }

        /// <summary>
        /// Splits on single spaces and adds words to a line, each followed by a space, while length
        /// + word + 1 stays within maxLength. A word that does not fit ends the line and starts the
        /// next. For example, maxLength 10 on "aaaa bbbb cccc" gives "aaaa bbbb " and "cccc ", each
        /// followed by Environment.NewLine.
        /// </summary>
        public static string Wrap(string text, int maxLength)
        {
            StringBuilder sb = new StringBuilder();
            string[] words = text.Split(' ');

            List<string> wrapped = new List<string>();

            string line = string.Empty;
            string overwrapedWord = string.Empty;

            foreach (string word in words)
            {

                if ((line.Length + word.Length + 1) > maxLength)
                {
                    overwrapedWord = word + " ";
                    wrapped.Add(line);
                    line = string.Empty;
                }
                else
                {
                    line = line + overwrapedWord + word + " ";
                    overwrapedWord = string.Empty;
                }
            }
            // Appends a word still waiting from the last overflow so it is not lost when the loop
            // ends.
            line = line + overwrapedWord;
            
            if (line.Length > 0)
            {
                wrapped.Add(line);
            }

            foreach (string l in wrapped)
            {
                sb.Append(l);
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        public static string GetCorrectFeedUri(string uri)
        {
            string result = string.Empty;
            if (uri.StartsWith("http://") || uri.StartsWith("https://"))
            {
                result = uri;
            }
            else if (uri.StartsWith("feed://http://") || uri.StartsWith("feed://https://"))
            {
                result = uri.Substring(7);
            }
            else if (uri.StartsWith("feed://"))
            {
                result = "http://" + uri.Substring(7);
            }
            else if (uri.StartsWith("www."))
            {
                result = "http://" + uri;
            }
            return result;
        }

        /// <summary>
        /// The &amp;&amp; binds before ||, so an empty string passes only when mayBeEmpty is true.
        /// Any other value must match the pattern. The pattern accepts a dot-separated local part,
        /// then either an IPv4 address (optionally bracketed) or dotted labels ending in at least
        /// two letters, with an optional trailing dot.
        /// </summary>
        public static bool IsEmailValid(string email, bool mayBeEmpty)
        {
            bool result = false;

            if (mayBeEmpty && (email.Length == 0) || Regex.IsMatch(email, "^(?:[a-zA-Z0-9_'^&amp;/+-])+(?:\\.(?:[a-zA-Z0-9_'^&amp;/+-])+)*@(?:(?:\\[?(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?))\\.){3}(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\]?)|(?:[a-zA-Z0-9-]+\\.)+(?:[a-zA-Z]){2,}\\.?)$")) // regexLib.com 
            {
                result = true;
            }
            return result;
        }

    }
}

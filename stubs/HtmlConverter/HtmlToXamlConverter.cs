// Stand-in for the DalreLia HTML-to-XAML converter, which can't be had here.
// It turns HTML into the XAML of a FlowDocument (or a Section): one Paragraph per block of text, tags dropped.
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace DalreLia.HtmlConverter
{
    public static class HtmlToXamlConverter
    {
        private static readonly Regex blockBreak = new Regex(@"<\s*(?:br|/?p|/?div|/?li|/?h[1-6]|/?blockquote|/?tr)\b[^>]*>", RegexOptions.IgnoreCase);
        private static readonly Regex tag = new Regex(@"<[^>]*>");
        private static readonly Regex space = new Regex(@"\s+");

        public static string ConvertHtmlToXaml(string htmlString, bool asFlowDocument)
        {
            string root = asFlowDocument ? "FlowDocument" : "Section";
            StringBuilder xaml = new StringBuilder();
            xaml.Append("<").Append(root).Append(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">");
            foreach (string block in blockBreak.Split(htmlString ?? string.Empty))
            {
                string text = space.Replace(HttpUtility.HtmlDecode(tag.Replace(block, string.Empty)), " ").Trim();
                if (text.Length > 0)
                {
                    xaml.Append("<Paragraph>").Append(SecurityElement.Escape(text)).Append("</Paragraph>");
                }
            }
            xaml.Append("</").Append(root).Append(">");
            return xaml.ToString();
        }
    }
}

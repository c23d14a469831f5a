// Stand-in for the Windows Live Writer COM application (WindowsLiveWriterApplicationLib), which does not exist here.
// It is never registered, so Melridex.External.WindowsLiveWriter.IsInstalled is false; the blog calls do nothing.
using System.Runtime.InteropServices;

namespace WindowsLiveWriterApplicationLib
{
    [Guid("6B8B1A4E-63A8-4C1E-9E55-3D0A3C1F5B21")]
    public class WindowsLiveWriterApplicationClass
    {
        public void BlogThisSnippet(string title, string url, string comment, string contents, bool activate) { }

        public void BlogThisLink(string title, string url, string comment) { }
    }
}

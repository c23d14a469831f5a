/*
 * Checks whether the Windows Live Writer COM class is registered, and passes snippets or links to
 * a fresh instance.
 */
using System.Globalization;
using Microsoft.Win32;
using WindowsLiveWriterApplicationLib;
namespace Melridex.External
{
	public class WindowsLiveWriter
	{
		public static bool IsInstalled
		{
			get
			{
				// "B" gives the braced GUID used as CLSID key names.
				string regKey = string.Format(CultureInfo.InvariantCulture, @"CLSID\{0}", typeof(WindowsLiveWriterApplicationClass).GUID.ToString("B"));
				using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(regKey))
				{
					// OpenSubKey returns null for a missing key, giving false.
					return key != null;
				}
			}
		}
		public void BlogSnippet(string title, string url, string comment, string contents)
		{
			var wlw = new WindowsLiveWriterApplicationClass();
			wlw.BlogThisSnippet(title, url, comment, contents, true);
		}
		public void BlogLink(string title, string url, string comment)
		{
			// Each call creates its own COM instance.
			var wlw = new WindowsLiveWriterApplicationClass();
			wlw.BlogThisLink(title, url, comment);
		}
	}
}

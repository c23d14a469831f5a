using System.Globalization;

namespace Melridex.Main.Desktop.Common {
	/// <summary>
	/// Represents information about a specific culture. The Title is combined by EnglishName and NativeName.
	/// </summary>
	public sealed class MelridexCultureInfo : CultureInfo {

		/// <summary>
		/// Initialize a new instance of MelridexCultureInfo class.
		/// </summary>
		/// <param name="name">The culture name.</param>
		public MelridexCultureInfo(string name) : base(name) { }


		/// <summary>
		/// Initialize a new instance of MelridexCultureInfo class.
		/// </summary>
		/// <param name="cultureInfo">The culture.</param>
		public MelridexCultureInfo(CultureInfo cultureInfo) : base(cultureInfo.LCID) { }


		/// <summary>
		/// Gets the title of culture.
		/// </summary>
		public string Title {
			// For example, a German culture gives "German (Deutsch)".
			get {
				return base.EnglishName + " (" + base.NativeName + ")";
			}
		}
	}
}

using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
	/// <summary>
	/// This form is used for sending string .
	/// </summary>
	[DataContract]
	public sealed class UserSearchForm : BaseForm
	{
		/// <summary>
		/// Default constructor.
		/// </summary>                
		public UserSearchForm(string basicSearchString)
			: base()
		{
			// Neither null nor empty text is rejected here; the string is stored exactly as given.
			this.basicSearchString = basicSearchString;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>                
		public UserSearchForm()
			: base()
		{
		}

		/// <summary>
		/// Keyword string.
		/// </summary>
		private string basicSearchString;

		/// <summary>
		/// Keyword string.
		/// </summary>
		[DataMember]
		public string BasicSearchString
		{
			get { return basicSearchString; }
			set { basicSearchString = value; }
		}        
	}
}

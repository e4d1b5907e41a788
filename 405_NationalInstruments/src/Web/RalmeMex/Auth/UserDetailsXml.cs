using System.ComponentModel;
using System.Xml.Serialization;

namespace NationalInstruments.Web.RalmeMex.Auth
{
	/// <summary>
	/// A session's user details.
	/// </summary>
	[XmlRoot(ElementName = "UserDetails", IsNullable = false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class UserDetailsXml
	{
		#region XML Serialization Methods
		/// <summary>
		/// The credentials' username.
		/// </summary>
		[XmlElement(ElementName = "Username")]
		public string Username { get; set; }
		#endregion
	}
}

using System.ComponentModel;
using System.Xml.Serialization;

namespace NationalInstruments.Web.RalmeMex.Auth
{
	/// <summary>
	/// The session status returned by the authentication service.
	/// </summary>
	[XmlRoot(ElementName = "AuthStatus", IsNullable = false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class SessionStatusXml
	{
		#region XML Serialization Methods
		/// <summary>
		/// Gets or sets the authentication token.
		/// </summary>
		[XmlElement(ElementName = "AuthToken")]
		public string AuthToken { get; set; }

		/// <summary>
		/// Gets or sets the RPC secret token.
		/// </summary>
		[XmlElement(ElementName = "Secret")]
		public string Secret { get; set; }

		/// <summary>
		/// Gets or sets the remember me token.
		/// </summary>
		[XmlElement(ElementName = "RememberMeToken")]
		public string RememberMeToken { get; set; }

		/// <summary>
		/// Gets or sets the user details.
		/// </summary>
		[XmlElement(ElementName = "UserDetails")]
		public UserDetailsXml UserDetails { get; set; }
		
		/// <summary>
		/// Gets or sets the accounts for the user.
		/// </summary>
		[XmlArray(ElementName = "Accounts")]
		[XmlArrayItem(ElementName = "Account")]
		public AccountXml[] Accounts { get; set; }

		/// <summary>
		/// Gets or sets the user keys for the user.
		/// </summary>
		[XmlElement(ElementName = "Key", IsNullable = true)]
		public UserKeyXml Key { get; set; }
		#endregion
	}
}

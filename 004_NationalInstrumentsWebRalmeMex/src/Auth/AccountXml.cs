using System.ComponentModel;
using System.Xml.Serialization;

namespace NationalInstruments.Web.RalmeMex.Auth
{
	/// <summary>
	/// The account status XML.
	/// </summary>
	[XmlRoot(ElementName = "Account", IsNullable = false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class AccountXml
	{
		#region XML Serialization Methods
		/// <summary>
		/// Gets or sets the account ID.
		/// </summary>
		[XmlElement(ElementName = "AccountId")]
		public string AccountId { get; set; }
		#endregion
	}
}

using System.ComponentModel;
using System.Xml.Serialization;

namespace NationalInstruments.Web.RalmeMex.Base
{
	/// <summary>
	/// The status XML of a resource.
	/// </summary>
	[XmlRoot(ElementName = "resource", IsNullable = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class StatusResourceXml
	{
		#region XML Serialization Methods
		/// <summary>
		/// Gets or sets the ID of the resource.
		/// </summary>
		[XmlElement("Id")]
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets the link to the resource.
		/// </summary>
		[XmlElement("Link")]
		public StatusResourceLinkXml Link { get; set; }
		#endregion
	}

	/// <summary>
	/// The link within a resource.
	/// </summary>
	[XmlRoot(ElementName = "link", IsNullable = false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class StatusResourceLinkXml
	{
		#region XML Serialization Methods
		/// <summary>
		/// Gets or sets the HREF link.
		/// </summary>
		[XmlAttribute("href")]
		public string Href { get; set; }

		/// <summary>
		/// Gets or sets the title of the resource.
		/// </summary>
		[XmlAttribute("title")]
		public string Title { get; set; }
		#endregion
	}
}

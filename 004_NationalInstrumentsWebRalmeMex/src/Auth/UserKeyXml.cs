using System;
using System.ComponentModel;
using System.Xml.Serialization;
using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Auth
{
	/// <summary>
	/// A user key for a session's user.
	/// </summary>
	[XmlRoot(ElementName = "Key", IsNullable = false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class UserKeyXml
	{
		/// <summary>
		/// Holds the raw text exactly as received so that serializing the object back writes the
		/// same string, while CreatedDate holds the parsed value.
		/// </summary>
		private string _createdDateString;

		private string _expirationDateString;

		#region XML Serialization Methods
		/// <summary>
		/// Lightweight identifier of the key, does not need to be kept secret.
		/// </summary>
		[XmlElementAttribute(ElementName = "PublicKey")]
		public string PublicKey { get; set; }

		/// <summary>
		/// Heavyweight identifier of the key, should be kept secret.
		/// </summary>
		[XmlElementAttribute(ElementName = "PrivateKey")]
		public string PrivateKey { get; set; }

		/// <summary>
		/// The date the key was created.
		/// </summary>
		[XmlElementAttribute(ElementName = "CreatedDate")]
		public string CreatedDateString
		{
			// Returns the raw text, not a value formatted from CreatedDate, so a round trip leaves
			// the element unchanged.
			get { return _createdDateString; }
			set
			{
				// The raw string is stored before parsing so the getter still returns the received
				// text even if parsing gives an unexpected value.
				_createdDateString = value;
				// Parsing happens in the setter because XmlSerializer sets only CreatedDateString;
				// CreatedDate is XmlIgnore and is filled only through this path.
				CreatedDate = FenraRo.ParseDateTime(_createdDateString);
			}
		}

		/// <summary>
		/// The date the key was created.
		/// </summary>
		[XmlIgnore]
		public DateTimeOffset CreatedDate { get; private set; }

		/// <summary>
		/// The date the key will expire.
		/// </summary>
		[XmlElementAttribute(ElementName = "ExpirationDate")]
		public string ExpirationDateString
		{
			get { return _expirationDateString; }
			set
			{
				_expirationDateString = value;
				// ExpirationDate is XmlIgnore, so this setter is its only source during
				// deserialization; if the element is absent it keeps its default value.
				ExpirationDate = FenraRo.ParseDateTime(_expirationDateString);
			}
		}

		/// <summary>
		/// The date the key will expire.
		/// </summary>
		[XmlIgnore]
		public DateTimeOffset ExpirationDate { get; private set; }

		/// <summary>
		/// The permissions of the key.
		/// </summary>
		[XmlArray(ElementName = "Permissions")]
		[XmlArrayItem(ElementName = "Permission")]
		public KeyPermissionXml[] Permissions { get; set; }
		#endregion
	}

	/// <summary>
	/// A permission for a user key.
	/// </summary>
	[XmlRoot(ElementName = "Permission", IsNullable = false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class KeyPermissionXml
	{
		#region XML Serialization Methods
		/// <summary>
		/// The type of the permission.
		/// </summary>
		[XmlElementAttribute(ElementName = "Type")]
		public string PermissionType { get; set; }

		/// <summary>
		/// The resource of the permission.
		/// </summary>
		[XmlElementAttribute(ElementName = "Resource")]
		public string Resource { get; set; }

		/// <summary>
		/// The access to the permission.
		/// </summary>
		[XmlElementAttribute(ElementName = "Access")]
		public string[] Access { get; set; }
		#endregion
	}
}

/*
 * Builds a certificate model from one XML element, with properties that can only be set inside the
 * class. The constructor reads attribute values through three helpers, which return null, 0 or a
 * default DateTime when a value is missing or cannot be parsed. It takes the first subject and
 * issuer descendants as SubjectInfo objects and then sorts the certificate into a kind. A type
 * attribute of "client" makes it a client certificate with a private key. Otherwise, matching
 * subject and issuer make it a root CA, and anything else is an intermediate CA.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Config.NetworkConfig;

namespace NationalInstruments.Config.Certificates.Models
{
	/// <summary>
	/// Certificate contains information about an individual certificate.
	/// </summary>
	public class Certificate
	{
		public Certificate(XElement element)
		{
			ID = GetStringAttribute(element, "certID");

			var subjectElement = from cert in element.Descendants("subject")
			                     select cert;
			// The break keeps only the first subject found in document order, at any depth below
			// the element.
			foreach (XElement item in subjectElement)
			{
				Subject = new SubjectInfo(item);
				break;
			}
			var issuerElement = from cert in element.Descendants("issuer")
			                    select cert;
			foreach (XElement item in issuerElement)
			{
				Issuer = new SubjectInfo(item);
				break;
			}

			NotBefore = GetDateTimeAttribute(element, "notBefore");
			NotAfter = GetDateTimeAttribute(element, "notAfter");

			Version = GetIntAttribute(element, "version");
			SerialNumber = GetStringAttribute(element, "serialNumber");
			SignatureAlgorithm = GetStringAttribute(element, "signatureType");
			// A missing type attribute yields null, which fails the client test and falls through
			// to the subject/issuer comparison.
			string certType = GetStringAttribute(element, "type");
			// The comparison is exact and case-sensitive, so "Client" is not treated as a client
			// certificate.
			if (certType == "client")
			{
				Type = CertificateType.ClientCertificate;
				this.Purpose = StringLibrary.CertMgmtClientCertificate;
				this.HasPrivateKey = true;
			}
			else if (this.Subject.Equals(this.Issuer)) //Self signed: it's a root certificate authority
			{
				Type = CertificateType.RootCertificateAuthority;
				this.Purpose = StringLibrary.CertMgmtTrustedRootCert;
			}
			else
			{
				Type = CertificateType.IntermediateCertificateAuthority;
				this.Purpose = StringLibrary.CertMgmtIntermediateCA;
			}
		}
		public string ID { get; private set; }
		public SubjectInfo Subject { get; private set; }
		public SubjectInfo Issuer { get; private set; }

		public string Purpose { get; private set; }
		public CertificateType Type { get; private set; }
		public DateTime NotBefore { get; private set; }
		public DateTime NotAfter { get; private set; }
		public bool HasPrivateKey { get; private set; }

		public int Version { get; private set; }
		public string SerialNumber { get; private set; }
		public string SignatureAlgorithm { get; private set; }

		public string IssuedByText
		{
			get
			{
				// Self-signed certificates return null so no "issued by" text is produced for
				// them.
				if (Subject.Equals(Issuer))
					return null;

				return String.Format(StringLibrary.CertMgmtIssuedByFmt, Issuer.CN);
			}
		}

		public string ExpirationText
		{
			get
			{
				return String.Format(StringLibrary.CertMgmtExpiresFmt, NotAfter);
			}
		}

		private static string GetStringAttribute(XElement element, string attrName)
		{
			string stringAttribute = null;

			XAttribute attr = element.Attribute(attrName);
			if (attr != null)
				stringAttribute = attr.Value;

			return stringAttribute;
		}

		private static int GetIntAttribute(XElement element, string attrName)
		{
			int intAttribute = 0;

			// TryParse leaves the value at 0 on a missing or non-numeric attribute, so "v3" yields
			// version 0.
			int.TryParse(Certificate.GetStringAttribute(element, attrName), out intAttribute);

			return intAttribute;
		}

		private static DateTime GetDateTimeAttribute(XElement element, string attrName)
		{
			var attr = element.Attribute(attrName);
			// An empty attribute skips parsing and goes straight to the default value.
			if ((attr != null) && !String.IsNullOrEmpty(attr.Value))
			{
				try
				{
					// Local mode converts a value with a time-zone offset, such as a trailing Z,
					// into local time.
					return XmlConvert.ToDateTime(attr.Value, XmlDateTimeSerializationMode.Local);
				}
				catch (FormatException)
				{
					//NotBefore and NotAfter are optional, just return the default if
					//they can't be read.
				}
			}

			// The default is DateTime.MinValue, which callers see in place of an unreadable or
			// missing date.
			return new DateTime();
		}
	}
}

/*
 * XmlSerializer mapping of a service status document: a numeric code and sub-code, summary and
 * detail texts, and a list of related resources, each with an id and a link. FenraRo's status and
 * deserialize helpers read documents into these types.
 */
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;

namespace NationalInstruments.Web.RalmeMex.Base
{
    [XmlRoot("Status", IsNullable = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class StatusXml
    {

        /// <summary>
        /// A Code element whose text is not an integer makes the whole deserialization fail rather
        /// than leaving a default value.
        /// </summary>
        [XmlElement("Code")]
        public int StatusCode { get; set; }

        [XmlElement("SubCode")]
        public int SubCode { get; set; }

        [XmlElement("Summary")]
        public string Summary { get; set; }

        [XmlElement("Detail")]
        public string Detail { get; set; }

        /// <summary>
        /// Items are read from Resource elements inside a Resources wrapper; the XmlRoot names on
        /// the item types apply only when such an object is the document root.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "XML serialization")]
        [XmlArray("Resources"), XmlArrayItem("Resource")]
        public StatusResourceXml[] Resources { get; set; }

        /// <summary>
        /// Builds a multi-line text of the code, sub-code, summary and detail; Resources are left
        /// out.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("StatusCode: ");
            sb.Append(this.StatusCode);
            sb.AppendLine();
            sb.Append("SubCode: ");
            sb.Append(this.SubCode);
            sb.AppendLine();
            sb.Append("Summary: ");
            sb.AppendLine(this.Summary);
            sb.AppendLine();
            sb.Append("Detail: ");
            sb.AppendLine(this.Detail);
            return sb.ToString();
        }
    }

    [XmlRoot("resource", IsNullable = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class StatusResourceXml
    {
        [XmlElement("Id")]
        public string Id { get; set; }

        [XmlElement("Link")]
        public StatusResourceLinkXml Link { get; set; }
    }

    [XmlRoot("link", IsNullable = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class StatusResourceLinkXml
    {
        [XmlAttribute("href")]
        public string Href { get; set; }

        [XmlAttribute("title")]
        public string Title { get; set; }
    }

}

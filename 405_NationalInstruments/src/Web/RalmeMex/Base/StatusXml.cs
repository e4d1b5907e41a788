/*
 * XmlSerializer model of the Status document that HttpServiceRequest reads from non-2xx responses.
 * It has code, sub-code, summary, detail and resources elements, plus a text form used as the
 * exception message.
 */
using System.Xml.Serialization;
using System.Text;

namespace NationalInstruments.Web.RalmeMex.Base
{
    [XmlRoot(ElementName = "Status", IsNullable = false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class StatusXml
    {
        /// <summary>
        /// GetExceptionForStatusXml compares this with HTTP status numbers; only 200 and 201 count
        /// as success there.
        /// </summary>
        [XmlElement(ElementName = "Code")]
        public int StatusCode
        {
            get;
            set;
        }

        [XmlElement(ElementName = "SubCode")]
        public int SubCode
        {
            get;
            set;
        }

        [XmlElement(ElementName = "Summary")]
        public string Summary
        {
            get;
            set;
        }

        [XmlElement(ElementName = "Detail")]
        public string Detail
        {
            get;
            set;
        }

        [XmlArray(ElementName = "Resources")]
        [XmlArrayItem(ElementName = "Resource")]
        public StatusResourceXml[] Resources
        {
            get;
            set;
        }

        /// <summary>
        /// Example for Code 404, SubCode 0: a StatusCode line, a SubCode line and the Summary line,
        /// then an empty line before the Detail line, because Summary is followed by an extra
        /// AppendLine.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("StatusCode: ");
            builder.Append(StatusCode);
            builder.AppendLine();
            builder.Append("SubCode: ");
            builder.Append(SubCode);
            builder.AppendLine();
            builder.Append("Summary: ");
            builder.AppendLine(Summary);
            builder.AppendLine();
            builder.Append("Detail: ");
            builder.AppendLine(Detail);
            return builder.ToString();
        }
    }
}

/*
 * XmlSerializer shape of a feedback submission: a Feedback root holding Category and Text
 * elements.
 */
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace NationalInstruments.Web.RalmeMex.Feedback
{
    [XmlRoot("Feedback", IsNullable = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FeedbackXml
    {
        [XmlElement("Category")]
        public string Category { get; set; }

        [XmlElement("Text")]
        public string Text { get; set; }
    }
}

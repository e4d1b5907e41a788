using System.ComponentModel;
using System.Xml.Serialization;
using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Links
{
    /// <summary>
    /// A feed of the link service: one resource a link, its Id the key and its Link the address,
    /// in the form the status document gives its resources.
    /// </summary>
    [XmlRoot("Feed", IsNullable = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FeedXml
    {
        [XmlElement("Resource")]
        public StatusResourceXml[] Resources { get; set; }
    }
}

using System.Xml.Serialization;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices.Restricted
{
    /// <summary>
    /// This is a restricted class and is subject to change or removal without notice.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlRoot("Items", IsNullable = false)]
    public class ProjectItemsXml
    {
        /// <summary>
        /// Data from each item
        /// </summary>
        [XmlElement("Item")]
        public ProjectItemMetadataXml[] Items { get; set; }
    }
}

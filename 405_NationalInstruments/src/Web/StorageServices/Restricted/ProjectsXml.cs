using System.ComponentModel;
using System.Xml.Serialization;

namespace NationalInstruments.Web.StorageServices.Restricted
{
    /// <summary>
    /// This is a restricted class and is subject to change or removal without notice.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlRoot("Projects", IsNullable = false)]
    public class ProjectsXml
    {
        /// <summary>
        /// Data from each project
        /// </summary>
        [XmlElement("Project")]
        public ProjectMetadataXml[] Data { get; set; }
    }
}

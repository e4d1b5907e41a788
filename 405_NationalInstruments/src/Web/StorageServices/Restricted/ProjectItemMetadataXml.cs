using System;
using System.ComponentModel;
using System.Xml.Serialization;
using NationalInstruments.Web.StorageServices.Project;

namespace NationalInstruments.Web.StorageServices.Restricted
{
    /// <summary>
    /// This is a restricted class and is subject to change or removal without notice.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlRoot("Item", IsNullable = false)]
    public class ProjectItemMetadataXml
    {
        /// <summary>
        /// Name returned from the service
        /// </summary>
        [XmlElement("Name")]
        public string Id { get; set; }

        /// <summary>
        /// Modification data returned from the service
        /// </summary>
        [XmlElement("ModificationDate")]
        public DateTime ModificationDate { get; set; }

        /// <summary>
        /// This builds the XML form for serialization. A null item gives null rather than an empty
        /// element.
        /// </summary>
        internal static ProjectItemMetadataXml FromProjectItemMetadata(ProjectItemMetadata metadataXml)
        {
            if (metadataXml == null)
                return null;
            // Only the id and the modification date travel; ProjectItemMetadata has no other
            // fields.
            return new ProjectItemMetadataXml
            {
                Id = metadataXml.Id,
                ModificationDate = metadataXml.ModificationDate,
            };
        }
    }
}

/*
 * XML form of a project item's id and modification date, hidden from editor IntelliSense. Its
 * converter from the public ProjectItemMetadata copies both values unchanged and returns null for
 * null input.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace NationalInstruments.Web.StorageServices.Restricted
{
    [XmlRoot("ProjectItemMetadata", IsNullable = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ProjectItemMetadataXml
    {
        [XmlElement("Id")]
        public string Id { get; set; }

        [XmlElement("ModificationDate")]
        public DateTime ModificationDate { get; set; }

        internal static ProjectItemMetadataXml FromProjectItemMetadata(Project.ProjectItemMetadata metadataXml)
        {
            if (metadataXml == null)
            {
                return null;
            }

            return new ProjectItemMetadataXml
            {
                Id = metadataXml.Id,
                ModificationDate = metadataXml.ModificationDate
            };
        }
    }
}

/*
 * XML form of project metadata exchanged with the project service, with a converter from the
 * public ProjectMetadata.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace NationalInstruments.Web.StorageServices.Restricted
{
    [XmlRoot("ProjectMetadata", IsNullable = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ProjectMetadataXml
    {
        /// <summary>
        /// IsNullable makes a null value serialize as an empty element marked xsi:nil instead of
        /// being left out.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string Id { get; set; }
        [XmlElement(IsNullable = true)]
        public string ProjectName { get; set; }
        [XmlElement(IsNullable = true)]
        public string OwnerId { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? CreationDate { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? ModificationDate { get; set; }
        [XmlElement(IsNullable = true)]
        public string RootItem { get; set; }

        /// <summary>
        /// DateTime.MinValue, which ProjectMetadata uses for an unset date, becomes null here. A
        /// project built with the public two-argument constructor is therefore sent with nil
        /// creation and modification dates, and ProjectMetadata.FromProjectMetadataXml maps null
        /// back to MinValue. Null input returns null.
        /// </summary>
        public static ProjectMetadataXml FromProjectMetadata(ProjectMetadata metadataXml)
        {
            if (metadataXml == null)
            {
                return null;
            }

            return new ProjectMetadataXml()
            {
                Id = metadataXml.Id,
                ProjectName = metadataXml.ProjectName,
                OwnerId = metadataXml.OwnerId,
                CreationDate = (metadataXml.CreationDate == DateTime.MinValue ? (DateTime?)null : metadataXml.CreationDate),
                ModificationDate = (metadataXml.ModificationDate == DateTime.MinValue ? (DateTime?)null : metadataXml.ModificationDate),
                RootItem = metadataXml.RootItem
            };
        }

    }
}

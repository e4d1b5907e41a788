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
    [XmlRoot("Project", IsNullable = false)]
    public class ProjectMetadataXml
    {
        /// <summary>
        /// Creates a <see cref="ProjectMetadataXml"/> from the given <see cref="ProjectMetadata"/>.
        /// </summary>
        /// <param name="metadataXml">The metadata to convert.</param>
        /// <returns>The converted metadata, or null if <paramref name="metadataXml"/> is null.</returns>
        public static ProjectMetadataXml FromProjectMetadata(ProjectMetadata metadataXml)
        {
            // A null input gives null, which mirrors ProjectMetadata.FromProjectMetadataXml.
            if (metadataXml == null)
                return null;
            
            // DateTime.MinValue is turned back into null, so unset dates are written as nil
            // elements rather than as year 0001.
            return new ProjectMetadataXml
            {
                Id = metadataXml.Id,
                ApplicationName = metadataXml.ApplicationName,
                Name = metadataXml.ProjectName,
                Owner = metadataXml.OwnerId,
                CreateDate = metadataXml.CreationDate == DateTime.MinValue ? (DateTime?)null : metadataXml.CreationDate,
                LastModified = metadataXml.ModificationDate == DateTime.MinValue ? (DateTime?)null : metadataXml.ModificationDate,
                RootItem = metadataXml.RootItem
            };
        }

        /// <summary>
        /// The unique identifier for this project.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string Id { get; set; }

        /// <summary>
        /// The name of this project.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string Name { get; set; }

        /// <summary>
        /// The user who owns this project.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string Owner { get; set; }

        /// <summary>
        /// The date the project was created.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// The last time the project was modified.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public DateTime? LastModified { get; set; }

        /// <summary>
        /// The root item identifier.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string RootItem { get; set; }

        /// <summary>
        /// The name of the application.
        /// </summary>
        [XmlElement(IsNullable = true, ElementName="Application")]
        public string ApplicationName { get; set; }
    }
}

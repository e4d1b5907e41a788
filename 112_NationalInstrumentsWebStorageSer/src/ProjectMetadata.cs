using System;

namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// Stores the metadata for a project.
    /// </summary>
    /// <seealso cref="IReadOnlyProjectProvider.ReadMetadataAsync()" />
    public class ProjectMetadata
    {
        /// <summary>
        /// Public constructor for new projects. The server-assigned fields start as null, and the
        /// dates start as DateTime.MinValue, which means "unset".
        /// </summary>
        public ProjectMetadata(string projectName, string rootItem): this(null, projectName, null, DateTime.MinValue, DateTime.MinValue, rootItem)
        {
        }

        internal ProjectMetadata(string id, string projectName, string ownerId, DateTime creationDate, DateTime modificationDate, string rootItem)
        {
            Id = id;
            ProjectName = projectName;
            OwnerId = ownerId;
            CreationDate = creationDate;
            ModificationDate = modificationDate;
            RootItem = rootItem;
        }


        /// <summary>
        /// Returns null for null input. A missing date is turned into DateTime.MinValue, which
        /// ProjectMetadataXml.FromProjectMetadata turns back into null, so an unset date survives
        /// the round trip.
        /// </summary>
        internal static ProjectMetadata FromProjectMetadataXml(Restricted.ProjectMetadataXml metadataXml)
        {
            if (metadataXml == null)
            {
                return null;
            }

            return new ProjectMetadata(metadataXml.Id,
                                     metadataXml.ProjectName,
                                     metadataXml.OwnerId,
                                     metadataXml.CreationDate == null ? DateTime.MinValue : metadataXml.CreationDate.GetValueOrDefault(),
                                     metadataXml.ModificationDate == null ? DateTime.MinValue : metadataXml.ModificationDate.GetValueOrDefault(),
                                     metadataXml.RootItem);
        }

        /// <summary>
        /// Gets the id of this project.
        /// This value is set by the web server.
        /// </summary>
        public string Id
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the project name.
        /// </summary>
        public string ProjectName
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the owner id.
        /// This value is set by the web server.
        /// </summary>
        public string OwnerId
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the creation date on the web server.
        /// This value is set by the web server.
        /// </summary>
        public DateTime CreationDate
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the date the project details (data or metadata) was updated.
        /// This value is set by the web server.
        /// </summary>
        public DateTime ModificationDate
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the path of the root item of the project.
        /// </summary>
        public string RootItem
        {
            get;
            internal set;
        }
    }
}

using System;
using NationalInstruments.Web.StorageServices.Restricted;

namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// This class contains the metadata associated with a particular project.
    /// </summary>
    public class ProjectMetadata
    {
        /// <summary>
        /// Constructs an instance of <see cref="ProjectMetadata"/> with the given <paramref name="projectName"/>, <paramref name="rootItem"/>, and <paramref name="applicationName"/>.
        /// </summary>
        /// <param name="projectName">The human-readable unique name of the project.</param>
        /// <param name="applicationName">The human-readable application name of the project.</param>
        /// <param name="rootItem">The identifier of the root item in the project.</param>
        public ProjectMetadata(string projectName, string applicationName, string rootItem)
            : this(null, projectName, applicationName, null, DateTime.MinValue, DateTime.MinValue, rootItem)
        {
        }

        /// <summary>
        /// Service-side fields such as Id, owner and dates can only be set here, because their
        /// setters are internal.
        /// </summary>
        internal ProjectMetadata(string id, string projectName, string applicationName, string ownerId, DateTime creationDate, DateTime modificationDate, string rootItem)
        {
            // The public constructor passes null for Id and OwnerId and DateTime.MinValue for both
            // dates to mean "not yet assigned by the service".
            Id = id;
            ProjectName = projectName;
            ApplicationName = applicationName;
            OwnerId = ownerId;
            CreationDate = creationDate;
            ModificationDate = modificationDate;
            RootItem = rootItem;
        }

        /// <summary>
        /// This turns a deserialized service record into the public type. A null input gives null,
        /// so callers must allow for a missing record.
        /// </summary>
        internal static ProjectMetadata FromProjectMetadataXml(ProjectMetadataXml metadataXml)
        {
            if (metadataXml == null)
                return null;
            // Missing dates become DateTime.MinValue, which is the same sentinel that
            // ProjectMetadataXml.FromProjectMetadata turns back into null.
            return new ProjectMetadata(
                metadataXml.Id,
                metadataXml.Name,
                metadataXml.ApplicationName,
                metadataXml.Owner,
                metadataXml.CreateDate ?? DateTime.MinValue,
                metadataXml.LastModified ?? DateTime.MinValue,
                metadataXml.RootItem
                );
        }

        /// <summary>
        /// The unique identifier of the project. It is given by the service and is read-only.
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// The human-readable unique name of the project.
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// The owner account identifier of the project. It is given by the service and is read-only.
        /// </summary>
        public string OwnerId { get; internal set; }

        /// <summary>
        /// The creation date of the project. It is given by the service and is read-only.
        /// </summary>
        public DateTime CreationDate { get; internal set; }

        /// <summary>
        /// The modification date for the project. It is given by the service and is read-only.
        /// </summary>
        public DateTime ModificationDate { get; internal set; }

        /// <summary>
        /// Gets or sets the identifier of the root item for this project. This allows the hierarchy of
        /// items to be reconstructed during subsequent loads.
        /// </summary>
        public string RootItem { get; set; }

        /// <summary>
        /// Gets and sets the human-readable application name of the project.
        /// </summary>
        public string ApplicationName { get; set; }
    }
}

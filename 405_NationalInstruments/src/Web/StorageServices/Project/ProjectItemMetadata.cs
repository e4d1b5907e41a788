using System;
using NationalInstruments.Web.StorageServices.Restricted;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// This class contains metadata associated with an item in a particular project.
    /// </summary>
    public class ProjectItemMetadata
    {
        /// <summary>
        /// The constructor is internal, so items are only created from service data, through
        /// FromProjectItemMetadataXml.
        /// </summary>
        internal ProjectItemMetadata(string id, DateTime modificationDate)
        {
            Id = id;
            ModificationDate = modificationDate;
        }

        internal static ProjectItemMetadata FromProjectItemMetadataXml(ProjectItemMetadataXml metadataXml)
        {
            // A missing XML record gives null rather than an item with empty fields.
            if (metadataXml == null)
                return null;

            // The modification date is copied directly, because the XML form does not allow it to
            // be null.
            return new ProjectItemMetadata(
                    metadataXml.Id, // If id is null, then something went wrong on the server.
                    metadataXml.ModificationDate
                    );
        }

        /// <summary>
        /// Gets the unique identifier of the item.
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// Gets the last modified date and time of the item.
        /// </summary>
        public DateTime ModificationDate { get; internal set; }
    }
}

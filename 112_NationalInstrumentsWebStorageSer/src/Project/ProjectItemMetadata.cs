using System;
using System.Xml.Serialization;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Stores metadata associated with items in a project.
    /// </summary>
    /// <seealso cref="IReadOnlyProjectProvider.GetItemsAsync()" />
    public class ProjectItemMetadata
    {
        /// <summary>
        /// Internal so that only the providers can create item metadata.
        /// </summary>
        internal ProjectItemMetadata(string id, DateTime modificationDate)
        {
            Id = id;
            ModificationDate = modificationDate;
        }

        /// <summary>
        /// Returns null for null input; the date is copied as is.
        /// </summary>
        internal static ProjectItemMetadata FromProjectItemMetadataXml(Restricted.ProjectItemMetadataXml metadataXml)
        {
            if (metadataXml == null)
            {
                return null;
            }

            return new ProjectItemMetadata(metadataXml.Id,
                                      metadataXml.ModificationDate);
        }
       
        /// <summary>
        /// Gets the id of this item (file path).
        /// </summary>
        public string Id
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the date the item was modified.
        /// </summary>
        public DateTime ModificationDate
        {
            get;
            internal set;
        }
    }
}

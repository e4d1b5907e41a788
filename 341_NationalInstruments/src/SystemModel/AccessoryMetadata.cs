using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// An opaque data structure for accessory metadata. Used to expose this information in catalog metadata.
    /// In general, extract the required information from a IMetadataDictionary via Getting the instance of
    /// AccessoryMetadata.
    ///
    /// To programatically create the metadata structure, use the Builder methods on IMetadataCacheBuilder. This will set
    /// the values in the Metadata Cache and this API can be used to retrieve the information for a given IProcess in the
    /// tree.
    /// </summary>
    public sealed class AccessoryMetadata
    {
        /// <summary>
        /// Get the accessory metadata from a metadata dictioary.
        /// </summary>
        /// <param name="metadata">The metadata dictionary to retrieve information from.</param>
        /// <returns>The Accessory Metadata if present.</returns>
        public static AccessoryMetadata GetFrom(IMetadataDictionary metadata)
        {
            // A null dictionary yields null instead of throwing, just as a dictionary without tags
            // does.
            if (metadata == null)
            {
                return null;
            }

            // The tags must be stored as a string array under this key; a value of any other type
            // is treated as absent and gives null.
            if (!metadata.TryGetValue(AccessoryMetadataKeys.AccessoryTags, out string[] tags))
            {
                return null;
            }

            // An empty tag array still produces metadata, and an empty tag set matches no slot tag
            // in the slot filter.
            return new AccessoryMetadata(tags);
        }

        private AccessoryMetadata(IEnumerable<string> accessoryTags)
        {
            AccessoryTags = accessoryTags;
        }

        /// <summary>
        /// Retrieves the IEnumerable of accessory tags that are supported by a given accessory.
        /// </summary>
        public IEnumerable<string> AccessoryTags { get; }
    }
}

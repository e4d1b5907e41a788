using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Extension class for adding Accessory metadata to a catalog item.
    /// </summary>
    public static class AccessoryMetadataExtensions
    {
        /// <summary>
        /// Adds AccessoryMetadata to the metadata cache builder.
        /// </summary>
        /// <param name="builder">The metadata cache builder to add the metadata keys to.</param>
        /// <param name="tags">The tags to set.</param>
        public static void AddAccessoryMetadata(this IMetadataCacheBuilder builder, params string[] tags)
        {
            // The params array is stored as a string array, matching the type
            // AccessoryMetadata.GetFrom reads; calling with no tags stores an empty array.
            builder.AddMetadataValue(AccessoryMetadataKeys.AccessoryTags, tags);
        }
    }
}

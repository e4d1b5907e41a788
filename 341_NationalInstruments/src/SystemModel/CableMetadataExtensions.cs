using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Extension class for adding cable metadata to a catalog item.
    /// </summary>
    public static class CableMetadataExtensions
    {
        /// <summary>
        /// Adds CableMetadata to the metadata cache builder.
        /// </summary>
        /// <param name="builder">The metadata cache builder to add the metadata keys to.</param>
        /// <param name="aliasName">The alias name to set.</param>
        public static void AddCableMetadata(this IMetadataCacheBuilder builder, string aliasName)
        {
            // Stores the alias as a string, which is the type CableMetadata.GetFrom reads back.
            builder.AddMetadataValue(CableMetadataKeys.AliasName, aliasName);
        }
    }
}

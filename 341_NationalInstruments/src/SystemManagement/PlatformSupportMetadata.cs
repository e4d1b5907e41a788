using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Defines metadata that describes the platforms on which a node or content is available.
    /// </summary>
    public sealed class PlatformSupportMetadata
    {
        /// <summary>
        /// Gets an instance of PlatformSupportMetadata from an IMetadataDictionary, if one is present; otherwise null.
        /// </summary>
        /// <param name="metadata">The IMetadataDictionary to check.</param>
        /// <returns>An instance of PlatformSupportMetadata.</returns>
        public static PlatformSupportMetadata GetFrom(IMetadataDictionary metadata)
        {
            // Null metadata and metadata without the key both return null, so callers cannot tell
            // them apart.
            if (metadata == null)
            {
                return null;
            }

            PlatformSupportType supportedPlatforms;
            if (!metadata.TryGetValue(PlatformSupportMetadataKeys.PlatformSupport, out supportedPlatforms))
            {
                return null;
            }

            // Whatever value is stored is wrapped as is, including a value with no flags set.
            return new PlatformSupportMetadata(supportedPlatforms);
        }

        /// <summary>
        /// Gets the platforms supported by the operation type.
        /// </summary>
        public PlatformSupportType SupportedPlatforms { get; }

        private PlatformSupportMetadata(PlatformSupportType supportedPlatforms)
        {
            SupportedPlatforms = supportedPlatforms;
        }
    }
}

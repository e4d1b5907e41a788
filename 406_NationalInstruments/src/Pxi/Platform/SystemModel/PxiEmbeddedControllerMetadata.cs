using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// The key that writer and reader share. AddPxiEmbeddedControllerMetadata stores under it and
    /// GetFrom reads from it, so renaming it or its namespace breaks lookups of data already
    /// written.
    /// </summary>
    internal static class PxiEmbeddedControllerMetadataKeys
    {
        public static readonly XName OperatingSystem = XName.Get("PxiEmbeddedControllerMetadata.OperatingSystem", "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel");
    }

    /// <summary>
    /// Represents metadata associated with a PXI embedded controller.
    /// </summary>
    public sealed class PxiEmbeddedControllerMetadata
    {
        /// <summary>
        /// Private so that instances come only from GetFrom, which creates one only after the key
        /// is found.
        /// </summary>
        private PxiEmbeddedControllerMetadata(string operatingSystem) => OperatingSystem = operatingSystem;

        /// <summary>
        /// Get an instance of <see cref="PxiEmbeddedControllerMetadata"/> of the metadata cache, if one exists.
        /// </summary>
        /// <param name="metadata">The metadata cache to search for the values.</param>
        /// <returns>
        /// A <see cref="PxiEmbeddedControllerMetadata"/> instance or null if all of the
        /// required metadata cache keys are not in the cache.
        /// </returns>
        public static PxiEmbeddedControllerMetadata GetFrom(IMetadataDictionary metadata)
        {
            // A null dictionary gives the same result as a missing key: no metadata at all, rather
            // than an exception.
            if (metadata == null)
                return null;

            // The operating system is the only required key. If it is absent, null is returned and
            // not an instance with an empty value.
            if (!metadata.TryGetValue(PxiEmbeddedControllerMetadataKeys.OperatingSystem, out string operatingSystem))
            {
                return null;
            }

            // The stored string is passed through without checking. A present but empty value
            // still yields an instance.
            return new PxiEmbeddedControllerMetadata(operatingSystem);
        }

        /// <summary>
        /// Get the Operating System of the instance.
        /// </summary>
        public string OperatingSystem { get; }
    }

    /// <summary>
    /// Contains extension methods for implementations of <see cref="IMetadataCacheBuilder"/>.
    /// </summary>
    public static class PxiEmbeddedControllerMetadataExtensions
    {
        /// <summary>
        /// Adds the Pxi Controller metadata keys to the catalog item builder.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        /// <param name="operatingSystem">The Operating System supported by the instance.</param>
        public static void AddPxiEmbeddedControllerMetadata(this IMetadataCacheBuilder builder, string operatingSystem)
        {
            // The string is stored as given under the shared key. GetFrom later reads it back from
            // the same key.
            builder.AddMetadataValue(PxiEmbeddedControllerMetadataKeys.OperatingSystem, operatingSystem);
        }
    }
}

using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides metadata for the recomposition of a package, including the isRecomposable flag.
    /// </summary>
    internal sealed class RecompositionMetadata
    {
        /// <summary>
        /// Gets the isRecomposable flag.
        /// </summary>
        public bool IsRecomposable { get; }

        /// <summary>
        /// Private so instances only come from GetFrom, which returns null when the key is missing.
        /// </summary>
        private RecompositionMetadata(bool isRecomposable)
        {
            IsRecomposable = isRecomposable;
        }

        /// <summary>
        /// Gets the recomposition metadata for the specified metadata dictionary.
        /// </summary>
        /// <param name="metadata">
        /// The metadata dictionary from which the recomposition metadata will be retrieved.
        /// </param>
        /// <returns>
        /// The recomposition metadata, or <see langword="null"/> if it is not present.
        /// </returns>
        public static RecompositionMetadata GetFrom(IMetadataDictionary metadata)
        {
            // A null dictionary is treated the same as a missing key.
            if (metadata is null)
                return null;
            // A key that is present but set to false still gives an object, with IsRecomposable
            // false; only a missing key gives null.
            if (metadata.TryGetValue(RecompositionMetadataKeys.IsRecomposable, out bool isRecomposable))
            {
                return new RecompositionMetadata(isRecomposable);
            }
            return null;
        }
    }

    /// <summary>
    /// Provides metadata keys related to recomposing a package.
    /// </summary>
    internal static class RecompositionMetadataKeys
    {
        /// <summary>
        /// Metadata key indicating whether a package can be recomposed from its XML representation.
        /// </summary>
        public static readonly XName IsRecomposable = XName.Get("RecompositionMetadata.IsRecomposable", "http://www.ni.com/SystemDesigner/SystemModelCore");
    }

    /// <summary>
    /// Builders that call this always mark their package as recomposable; nothing here writes
    /// false.
    /// </summary>
    internal static class RecompositionMetadataExtensions
    {
        public static void AddRecompositionMetadata(this IMetadataCacheBuilder builder)
        {
            builder.AddMetadataValue(RecompositionMetadataKeys.IsRecomposable, true);
        }
    }
}

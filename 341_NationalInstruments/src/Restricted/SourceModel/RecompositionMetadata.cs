using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Holds well-known metadata keys related to recomposition.
    /// </summary>
    internal static class RecompositionMetadataKeys
    {
        /// <summary>
        /// The key whose value indicates whether an item is instantiated by recompositor.
        /// </summary>
        public static readonly XName IsRecomposable = XName.Get("RecompositionMetadata.IsRecomposable", SystemModelCoreConstants.NamespaceUri);
    }
    
    /// <summary>
    /// Holds the set of metadata that is related to an item whose definition comes from a recomposing(sub)catalog
    /// </summary>
    internal class RecompositionMetadata
    {
        /// <summary>
        /// Retrieves a <see cref="RecompositionMetadata"/> instance from the provided <paramref name="metadata"/>.
        /// </summary>
        /// <param name="metadata">The <see cref="IMetadataDictionary"/> to get the data from</param>
        /// <returns>A new <see cref="RecompositionMetadata"/> with the specified metadata</returns>
        public static RecompositionMetadata GetFrom(IMetadataDictionary metadata)
        {
            // Null metadata and metadata without the IsRecomposable key both give null, so callers
            // tell "no recomposition data" from false.
            if (metadata == null)
            {
                return null;
            }

            bool isRecomposable;
            return metadata.TryGetValue(RecompositionMetadataKeys.IsRecomposable, out isRecomposable)
                       ? new RecompositionMetadata(isRecomposable)
                       : null;
        }

        /// <summary>
        /// Gets a value indicating whether an item is part of composition instantiated by recompositor.
        /// </summary>
        public bool IsRecomposable { get; }

        private RecompositionMetadata(bool isRecomposable)
        {
            IsRecomposable = isRecomposable;
        }
    }   
}

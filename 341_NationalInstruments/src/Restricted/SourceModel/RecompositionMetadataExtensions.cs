/*
 * Adds the IsRecomposable key with the value true to any metadata cache builder.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    internal static class RecompositionMetadataExtensions
    {
        public static void AddRecompositionMetadata(this IMetadataCacheBuilder builder)
        {
            builder.AddMetadataValue(RecompositionMetadataKeys.IsRecomposable, true);
        }
    }
}

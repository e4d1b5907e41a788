using NationalInstruments.Composition;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Extension methods for exporting an implementation of <see cref="IFixedSizeArrayFeatureSupport"/> 
    /// without reusing a cached value of the previous firing. 
    /// </summary>
    public static class FixedSizeArrayFeatureSupportExtensions
    {
        /// <summary>
        /// Determines whether fixed size array features should be supported.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <returns>true if fixed size array features should be supported; otherwise, false.</returns>
        public static bool AreFixedSizeArraysSupported(this ICompositionHost host)
        {
            // If no export is present, fixed size arrays count as supported; only an export that
            // says otherwise turns them off.
            var result = host.GetSharedExportedValueOrDefault<IFixedSizeArrayFeatureSupport>();
            return result == null || result.AreFixedSizeArraysSupported;
        }
    }
}

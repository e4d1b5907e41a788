using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// Feature toggles for SCT.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(SctCategory, VirtualizedVisualTreeDescription, VirtualizedVisualTree)]
    public sealed class SctFeatureToggles : FeatureTogglesProvider<SctFeatureToggles>
    {
        /// <summary>
        /// Category under which the toggle is grouped by the ExposeFeatureToggle attribute.
        /// </summary>
        private const string SctCategory = "Sct";
        /// <summary>
        /// Every toggle name is this prefix plus a suffix, e.g.
        /// "Sct.FeatureToggle.VirtualizedVisualTree".
        /// </summary>
        private const string FeaturePrefix = "Sct.FeatureToggle.";

        /// <summary>
        /// Static field initializers run in textual order, but VirtualizedVisualTree is a const, so
        /// it is usable here even though it is declared below.
        /// </summary>
        private static readonly FeatureToggleValueCache _virtualizedVisualTree = CreateFeatureToggleValueCache(VirtualizedVisualTree);

        /// <summary>Determines whether virtualization of the visual tree is enabled.</summary>
        public static bool IsVirtualizedVisualTreeEnabled => _virtualizedVisualTree.IsEnabled;
        private const string VirtualizedVisualTreeDescription = "Enable virtualization of the visual tree.";

        /// <summary>
        /// Name of the virtualized visual tree feature toggle.
        /// </summary>
        public const string VirtualizedVisualTree = FeaturePrefix + "VirtualizedVisualTree";
    }
}

using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Class defining feature toggle for Hierarchy Viewer.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(HierarchyViewerFeatureToggles.ShowLabel, CodeReadiness.Dormant)]
    [ExposeFeatureToggle(HierarchyViewerFeatureToggles.ShowOrHideDependencies, CodeReadiness.Stable)]
    [ExposeFeatureToggle(HierarchyViewerFeatureToggles.ShowExpandAllCallersCommandOnContextMenu, CodeReadiness.Stable)]
    public sealed class HierarchyViewerFeatureToggles : FeatureTogglesProvider<HierarchyViewerFeatureToggles>
    {
        /// <summary>
        /// Every toggle name is this prefix plus the constant's identifier. For example, ShowLabel
        /// becomes "HierarchyViewer.FeatureToggle.ShowLabel", so renaming a constant also changes
        /// the toggle name.
        /// </summary>
        private const string FeaturePrefix = "HierarchyViewer.FeatureToggle.";

        public const string ShowLabel = FeaturePrefix + nameof(ShowLabel);

        public const string ShowOrHideDependencies = FeaturePrefix + nameof(ShowOrHideDependencies);

        public const string ShowExpandAllCallersCommandOnContextMenu = FeaturePrefix + nameof(ShowExpandAllCallersCommandOnContextMenu);

        /// <summary>
        /// One cache per name above. Each name is also listed in an ExposeFeatureToggle attribute
        /// on this class with its readiness, so a new toggle needs a constant, an attribute and a
        /// cache kept in step.
        /// </summary>
        private static readonly FeatureToggleValueCache _showLabel = CreateFeatureToggleValueCache(ShowLabel);
        private static readonly FeatureToggleValueCache _showOrHideDependencies = CreateFeatureToggleValueCache(ShowOrHideDependencies);
        private static readonly FeatureToggleValueCache _showExpandAllCallersCommandOnContextMenu = CreateFeatureToggleValueCache(ShowExpandAllCallersCommandOnContextMenu);

        /// <summary>
        /// Gets whether showing label on nodes in hierarchy diagram is enabled or not.
        /// </summary>
        public static bool IsShowLabelEnabled => _showLabel.IsEnabled;

        /// <summary>
        /// Gets whether showing or hiding node dependencies via a node's context menu is enabled or not.
        /// </summary>
        public static bool IsShowOrHideDependenciesEnabled => _showOrHideDependencies.IsEnabled;

        /// <summary>
        /// Gets whether showing expanded all caller command on context menu of a node is enabled or not.
        /// </summary>
        public static bool IsShowExpandAllCallersCommandOnContextMenuEnabled => _showExpandAllCallersCommandOnContextMenu.IsEnabled;
    }
}

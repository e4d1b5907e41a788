using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// The export of feature toggles.
    /// </summary>
    [ExportFeatureToggles]
    [PartMetadata("ExportIdentifier", VIHierarchyViewerFeatureToggles.ExportIdentifierKey)]
    [ExposeFeatureToggle(ClassHierarchyViewerCategory, "View class hierarchy in a separate document", ClassHierarchyViewer)]
    [ExposeFeatureToggle(ClassHierarchyViewerCategory, "Allow user to update class hierarchy", UpdateClassHierarchyViewer, CodeReadiness.Release, new[] { ClassHierarchyViewer })]
    public sealed class VIHierarchyViewerFeatureToggles : FeatureTogglesProvider<VIHierarchyViewerFeatureToggles>
    {
        /// <summary>
        /// This const is used for the Export.ExportIdentifier to disambiguate multiple export factories without the FeatureToggle metadata attribute.
        /// </summary>
        public const string ExportIdentifierKey = "{788860D4-3C1F-4F3F-8EC8-4753CAB6A063}";

        // Full toggle names are this prefix plus the member name, e.g.
        // "NI.VI.HierarchyViewer.FeatureToggles.ClassHierarchyViewer".
        private const string FeaturePrefix = "NI.VI.HierarchyViewer.FeatureToggles.";

        /// <summary>
        /// The name of the feature toggle category.
        /// </summary>
        private const string ClassHierarchyViewerCategory = "ClassHierarchyViewer";

        // These texts repeat the literals in the ExposeFeatureToggle attributes, which do not read
        // these constants; edit both places together.
        private const string UpdateClassHierarchyViewerDescription = "Allow user to update class hierarchy";
        private const string ClassHierarchyViewerDescription = "View class hierarchy in a separate document";

        /// <summary>
        /// Gets the feature toggle to allow user to update class hierarchy.
        /// </summary>
        public const string UpdateClassHierarchyViewer = FeaturePrefix + "UpdateClassHierarchyViewer";

        /// <summary>
        /// Gets the feature toggle for View in Class Hierarchy Viewer menu commands.
        /// </summary>
        public const string ClassHierarchyViewer = FeaturePrefix + "ClassHierarchyViewer";

        // Both caches are created once, at type initialization. The update toggle is declared in
        // the attributes as depending on the ClassHierarchyViewer toggle.
        private static readonly FeatureToggleValueCache _updateClassHierarchyViewer = CreateFeatureToggleValueCache(UpdateClassHierarchyViewer);
        private static readonly FeatureToggleValueCache _classHierarchyViewer = CreateFeatureToggleValueCache(ClassHierarchyViewer);

        /// <summary>
        /// Gets a value indicating whether View in Class Hierarchy Viewer menu commands is enabled.
        /// </summary>
        public static bool IsClassHierarchyViewerEnabled
        {
            // Reads the cached state rather than querying the toggle store on each access.
            get { return _classHierarchyViewer.IsEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether User Update class hierarchy is enabled.
        /// </summary>
        public static bool IsUpdateClassHierarchyViewerEnabled
        {
            get { return _updateClassHierarchyViewer.IsEnabled; }
        }
    }
}

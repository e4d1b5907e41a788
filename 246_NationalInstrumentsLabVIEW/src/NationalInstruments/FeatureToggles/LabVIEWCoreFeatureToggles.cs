/*
 * Declares two feature toggles, exposes them through the provider attributes, and offers static
 * properties that read each toggle's cached enabled state. Each toggle id is the shared prefix
 * followed by the toggle's name.
 */
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Provides a simple API for querying the availability of any feature toggles from within the LabVIEW Application.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(LabVIEWCoreFeatureToggles.AutoReferencePackages,
        CodeReadiness.Spike)]
    [ExposeFeatureToggle(
        "Editor",
        "Show all \"Get Started\" content for testing (requires restart).",
        LabVIEWCoreFeatureToggles.ShowAllFeaturedLauncherContent)]
    public sealed class LabVIEWCoreFeatureToggles : FeatureTogglesProvider<LabVIEWCoreFeatureToggles>
    {
        const string FeaturePrefix = "NI.LVCore.FeatureToggle.";
        internal const string AutoReferencePackages = FeaturePrefix + "AutoReferencePackages";
        public const string ShowAllFeaturedLauncherContent = FeaturePrefix + "ShowAllFeaturedLauncherContent";
        const string ShowAllFeaturedLauncherContentDescription =
            "Show all \"Get Started\" content for testing (requires restart).";

        /// <summary>
        /// The caches are created once, when the class is initialized. The properties only read
        /// them, as FeaturedContentResourceLoader does when it checks the show-all toggle.
        /// </summary>
        static readonly FeatureToggleValueCache _autoReferencePackages =
            CreateFeatureToggleValueCache(AutoReferencePackages);
        static readonly FeatureToggleValueCache _showAllFeaturedLauncherContent =
            CreateFeatureToggleValueCache(ShowAllFeaturedLauncherContent);

        internal static bool IsAutoReferencedPackagesEnabled => _autoReferencePackages.IsEnabled;

        public static bool IsShowAllFeaturedLauncherContentEnabled => _showAllFeaturedLauncherContent.IsEnabled;
    }
}

using NationalInstruments.Application;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Provides access to the Package Management feature toggles.
    /// </summary>  
    [ExportFeatureToggles]
    [ExposeFeatureToggle(PackageManagementFeatureCategory, IncludePackageManagerAsPartialDescription, IncludePackageManagerAsPartial)]
    public sealed class PackageManagementFeatureToggles : FeatureTogglesProvider<PackageManagementFeatureToggles>
    {
        /// <summary>
        /// The full toggle name is this prefix plus the feature name, giving
        /// "PackageManagement.FeatureToggle.IncludePackageManagerAsPartial"; changing it changes
        /// the identifier every stored setting is keyed by.
        /// </summary>
        private const string FeaturePrefix = "PackageManagement.FeatureToggle.";
        /// <summary>
        /// Shown as the grouping category in the ExposeFeatureToggle attribute above.
        /// </summary>
        private const string PackageManagementFeatureCategory = "Package Management";

        /// <summary>
        /// Export identifier for package dependencies.
        /// </summary>
        public const string PackageDependenciesExportIdentifier = "{E613D64E-1EC9-401E-AA8C-6D1AC3E3252F}";

        /// <summary>
        /// Name of the Include Package Manager as Partial feature toggle.
        /// </summary>
        public const string IncludePackageManagerAsPartial = FeaturePrefix + "IncludePackageManagerAsPartial";

        /// <summary>
        /// The cache is built once, when the class is first used, from the public toggle name, so
        /// renaming that constant points the cache at a different toggle.
        /// </summary>
        private static readonly FeatureToggleValueCache _includePackageManagerAsPartial = CreateFeatureToggleValueCache(IncludePackageManagerAsPartial);
        private const string IncludePackageManagerAsPartialDescription = "Enable Include Package Manager as Partial";

        /// <summary>
        /// Gets a boolean value indicating whether or not the Enable Include Package Manager as Partial
        /// feature toggle is enabled.
        /// </summary>
        public static bool IsIncludePackageManagerAsPartialEnabled
        {
            get 
            {
                // Reads the cached state rather than looking the toggle up on each call.
                return _includePackageManagerAsPartial.IsEnabled;
            }
        }
    }
}

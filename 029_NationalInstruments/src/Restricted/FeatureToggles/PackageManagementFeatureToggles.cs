using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>This class stores and exposes all the feature toggles used by the Package Management group.</summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle("Package Management", "Enable Include Package Manager as Partial", IncludePackageManagerAsPartial)]
    [ExposeFeatureToggle("Package Management", "Enable building a relative file package and consuming one as an addon.", RelativeFilePackage, CodeReadiness.Spike)]
    [ExposeFeatureToggle("Package Management", "Enable fixing up old distributions for the new addon output type.", FixUpAddonOutputType, CodeReadiness.Spike, RelativeFilePackage)]
    public sealed class PackageManagementFeatureToggles : FeatureTogglesProvider<PackageManagementFeatureToggles>
    {
        #region Exported Metadata constants
        /// <summary>
        /// Every toggle identifier below is built from this prefix, so changing it renames all
        /// three toggles and orphans any values already stored under the old names.
        /// </summary>
        private const string FeaturePrefix = "PackageManagement.FeatureToggle.";
        private const string PackageManagementFeatureCategory = "Package Management";
        /// <summary>
        /// These description strings repeat the text passed to ExposeFeatureToggle above; the
        /// attributes hold their own literals, so an edit here does not change what is shown.
        /// </summary>
        private const string IncludePackageManagerAsPartialDescription = "Enable Include Package Manager as Partial";
        private const string RelativeFilePackageDescription = "Enable building a relative file package and consuming one as an addon.";
        private const string FixUpAddonOutputTypeDescription = "Enable fixing up old distributions for the new addon output type.";
        /// <summary>
        /// The export identifier of the PackageDependencies class.
        /// </summary>
        public const string PackageDependenciesExportIdentifier = "{E613D64E-1EC9-401E-AA8C-6D1AC3E3252F}";
        #endregion

        #region Feature Toggle Value Caches
        /// <summary>
        /// Each cache is created once in a static initializer from a name constant declared further
        /// down; constants are compile-time values, so the declaration order does not matter.
        /// </summary>
        private static readonly FeatureToggleValueCache _includePackageManagerAsPartial = CreateFeatureToggleValueCache(IncludePackageManagerAsPartial);
        private static readonly FeatureToggleValueCache _relativeFilePackage = CreateFeatureToggleValueCache(RelativeFilePackage);
        /// <summary>
        /// The attribute above lists RelativeFilePackage as the dependency of this toggle, so it is
        /// meant to work only together with that toggle.
        /// </summary>
        private static readonly FeatureToggleValueCache _fixUpAddonOutputType = CreateFeatureToggleValueCache(FixUpAddonOutputType);
        #endregion

        #region Disabling support

        /// <summary>
        /// A property to determine whether Include Package Manager as Partial features is enabled.
        /// </summary>
        public static bool IsIncludePackageManagerAsPartialEnabled => _includePackageManagerAsPartial.IsEnabled;
        /// <summary>
        /// A property to determine whether Relative File Package features is enabled.
        /// </summary>
        public static bool IsRelativeFilePackageEnabled => _relativeFilePackage.IsEnabled;

        /// <summary>
        /// A property to determine whether Fix up addon output type features is enabled.
        /// </summary>
        public static bool IsFixUpAddonOutputTypeEnabled => _fixUpAddonOutputType.IsEnabled;
        #endregion

        #region Feature Toggle Name Constants
        /// <summary>
        /// The feature identifier for the Include Package Manager as Partial.
        /// </summary>
        public const string IncludePackageManagerAsPartial = FeaturePrefix + "IncludePackageManagerAsPartial";

        /// <summary>
        /// The feature identifier for the Relative File Package.
        /// </summary>
        public const string RelativeFilePackage = FeaturePrefix + "RelativeFilePackage";

        /// <summary>
        /// The feature identifier for fixing up the addon output type.
        /// </summary>
        public const string FixUpAddonOutputType = FeaturePrefix + "FixUpAddonOutputType";
        #endregion
    }
}

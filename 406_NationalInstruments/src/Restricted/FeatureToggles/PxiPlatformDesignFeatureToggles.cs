/*
 * Declares four feature toggles for the PXI platform designer and exposes each one as a cached
 * static boolean. The class attributes publish each toggle under a category with display text,
 * keyed by the public preference-name constants below. Each toggle repeats the same pattern: a
 * description, a preference name built from a shared prefix, a static cache created from that
 * name, and a property that reads the cache. Adding a toggle means repeating that pattern and
 * adding a matching attribute.
 */
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// Describes a set of feature toggles used in the PxiPlatformDesigner.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(
        featureCategory: PxiHardwareSupportCategory,
        featureName: "Enables setting the GPIB port on an RT target visible by default.",
        preferenceName: DefaultRtGpibSupport)]
    [ExposeFeatureToggle(
        featureCategory: PxiHardwareSupportCategory,
        featureName: "Enables hiding unidentified chassis on the diagram",
        preferenceName: UnidentifiedChassisSupport)]
    [ExposeFeatureToggle(
        featureCategory: PxiHardwareSupportCategory,
        featureName: "Enables third-party controller support through generic controllers.",
        preferenceName: GenericControllerSupport)]
    [ExposeFeatureToggle(
        featureCategory: PxiConfigurationSupportCategory,
        featureName: "Enables hiding the PXI Clock 10 Source when the source is unknown.",
        preferenceName: HideUnknownClockSourceSupport)]
    public class PxiPlatformDesignFeatureToggles : FeatureTogglesProvider<PxiPlatformDesignFeatureToggles>
    {
        /// <summary>
        /// Every preference name starts with this prefix, so "DefaultRtGpibSupport" becomes
        /// "PxiPlatformDesign.FeatureToggle.DefaultRtGpibSupport".
        /// </summary>
        private const string FeaturePrefix = "PxiPlatformDesign.FeatureToggle.";
        /// <summary>
        /// Three toggles use this category and one uses the configuration category.
        /// </summary>
        private const string PxiHardwareSupportCategory = "PXI Hardware Support";
        private const string PxiConfigurationSupportCategory = "PXI Configuration Support";

        /// <summary>
        /// Keep this in step with the featureName in the matching attribute, which repeats the same
        /// text as a literal.
        /// </summary>
        private const string DefaultRtGpibSupportDescription = "Enables setting the GPIB port on an RT target visible by default.";
        /// <summary>
        /// Public so that the attribute and outside code use the same key.
        /// </summary>
        public const string DefaultRtGpibSupport = FeaturePrefix + "DefaultRtGpibSupport";
        /// <summary>
        /// Created once, in the static initializer, from the full preference name.
        /// </summary>
        private static readonly FeatureToggleValueCache _defaultRtGpibSupport = CreateFeatureToggleValueCache(DefaultRtGpibSupport);
        /// <summary>
        /// Reads through the cache instead of looking up the preference directly.
        /// </summary>
        public static bool IsDefaultRtGpibSupportEnabled => _defaultRtGpibSupport.IsEnabled;

        private const string UnidentifiedChassisDescription = "Enables hiding unidentified chassis on the diagram";
        /// <summary>
        /// The name differs from its description constant, but the attribute refers to this
        /// constant, so the key stays consistent.
        /// </summary>
        public const string UnidentifiedChassisSupport = FeaturePrefix + "UnidentifiedChassisSupport";
        private static readonly FeatureToggleValueCache _unidentifiedChassisSupport = CreateFeatureToggleValueCache(UnidentifiedChassisSupport);
        public static bool IsUnidentifiedChassisSupportEnabled => _unidentifiedChassisSupport.IsEnabled;

        private const string GenericControllerSupportDescription = "Enables third-party controller support through generic controllers.";
        public const string GenericControllerSupport = FeaturePrefix + "GenericControllerSupport";
        /// <summary>
        /// Built the same way as the other caches, from its own full preference name.
        /// </summary>
        private static readonly FeatureToggleValueCache _genericControllerSupport = CreateFeatureToggleValueCache(GenericControllerSupport);
        public static bool IsGenericControllerSupportEnabled => _genericControllerSupport.IsEnabled;

        private const string HideUnknownClockSourceSupportDescription = "Enables hiding the PXI Clock 10 Source when the source is unknown.";
        /// <summary>
        /// This is the only toggle in the configuration category.
        /// </summary>
        public const string HideUnknownClockSourceSupport = FeaturePrefix + "HideUnknownClockSourceSupport";
        private static readonly FeatureToggleValueCache _hideUnknownClockSourceSupport = CreateFeatureToggleValueCache(HideUnknownClockSourceSupport);
        /// <summary>
        /// Like the others, this returns the cached enabled state for its preference name.
        /// </summary>
        public static bool IsHideUnknownClockSourceSupportEnabled => _hideUnknownClockSourceSupport.IsEnabled;
    }
}

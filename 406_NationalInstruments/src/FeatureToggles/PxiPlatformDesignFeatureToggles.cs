using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Provider class for Pxi.Platform feature toggles.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(PxiHardwareSupportCategory, ExpandedRTControllerSupportDescription, ExpandedRTControllerSupport, CodeReadiness.Complete)]
    [ExposeFeatureToggle(PxiHardwareSupportCategory, Pxie1088And1092ChassisDesignSupportDescription, Pxie1088And1092ChassisDesignSupport, CodeReadiness.Future)]
    public class PxiPlatformDesignFeatureToggles : FeatureTogglesProvider<PxiPlatformDesignFeatureToggles>
    {
        /// <summary>
        /// The public toggle names are built from this prefix plus a suffix, so changing it renames
        /// every toggle.
        /// </summary>
        private const string FeaturePrefix = "PxiPlatformDesign.FeatureToggle.";

        private const string PxiHardwareSupportCategory = "PXI Hardware Support";

        /// <summary>
        /// This is the user-facing text shown for the ExpandedRTControllerSupport toggle.
        /// </summary>
        private const string ExpandedRTControllerSupportDescription = "Enables RT support for PXIe-8820, PXI-8840 QC, PXI-8840, PXI-8820, and PXI-8119 controllers";

        private const string Pxie1088And1092ChassisDesignSupportDescription = "Enables design view support for PXIe-1088 and PXIe-1092 chassis.";

        /// <summary>
        /// Enables the support added for RT controllers introduced in Platform 4.4
        /// </summary>
        public const string ExpandedRTControllerSupport = FeaturePrefix + nameof(ExpandedRTControllerSupport);

        /// <summary>
        /// Enables design view support for the PXIe-1088 and PXIe-1092 chassis types
        /// </summary>
        public const string Pxie1088And1092ChassisDesignSupport = FeaturePrefix + "Pxie1088ChassisSupport";

        /// <summary>
        /// Each toggle's value is read through a static cache created when the class is first used.
        /// </summary>
        private static readonly FeatureToggleValueCache _expandedRTControllerSupport = CreateFeatureToggleValueCache(ExpandedRTControllerSupport);
        /// <summary>
        /// The key suffix is "Pxie1088ChassisSupport", not the member name. Changing it would
        /// orphan existing toggle settings.
        /// </summary>
        private static readonly FeatureToggleValueCache _pxie1088And1092ChassisDesignSupport = CreateFeatureToggleValueCache(Pxie1088And1092ChassisDesignSupport);

        /// <summary>
        /// Gets a value indicating whether the <see cref="ExpandedRTControllerSupport"/> toggle has been enabled.
        /// </summary>
        public static bool IsExpandedRTControllerSupportEnabled => _expandedRTControllerSupport.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether the <see cref="Pxie1088And1092ChassisDesignSupport"/> toggle has been enabled.
        /// </summary>
        public static bool IsPxie1088And1092ChassisDesignSupportEnabled => _pxie1088And1092ChassisDesignSupport.IsEnabled;
    }
}

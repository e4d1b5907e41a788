using NationalInstruments.FeatureToggles;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Feature Toggle definitions for interactive behavior.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(SystemDesignerCategory, ImproveViewSwitchingBehaviorDescription,
        ImproveViewSwitchingBehavior, CodeReadiness.Released)]
    [ExposeFeatureToggle(SystemDesignerCategory, HardwareDistributionDescription, HardwareDistribution, CodeReadiness.Released)]
    [ExposeFeatureToggle(SystemDesignerCategory, HardwareDistributionPhase2Description, HardwareDistributionPhase2,
        CodeReadiness.Dev, HardwareDistribution)]

    public class SystemDiagramFeatureToggles : FeatureTogglesProvider<SystemDiagramFeatureToggles>
    {
        /// <summary>
        /// Feature toggle category name.
        /// </summary>
        private const string SystemDesignerCategory = "SystemDesigner";

        /// <summary>
        /// Toggle names are prefixed with the category, so ImproveViewSwitchingBehavior becomes
        /// "SystemDesigner.FeatureToggle.ImproveViewSwitchingBehavior".
        /// </summary>
        private const string SystemDesignerFeaturePrefix = SystemDesignerCategory + ".FeatureToggle.";

        /// <summary>
        /// These descriptions are shown with the toggles and are not localized.
        /// </summary>
        private const string ImproveViewSwitchingBehaviorDescription = "Improve view switching behavior.";
        private const string HardwareDistributionDescription = "Hardware configuration distribution.";
        private const string HardwareDistributionPhase2Description = "Hardware configuration distribution phase 2.";

        /// <summary>
        /// Feature toggle name.
        /// </summary>
        public const string ImproveViewSwitchingBehavior = SystemDesignerFeaturePrefix + "ImproveViewSwitchingBehavior";

        /// <summary>
        /// Feature toggle name.
        /// </summary>
        public const string HardwareDistribution = SystemDesignerFeaturePrefix + "HardwareDistribution";

        /// <summary>
        /// Feature toggle name.
        /// </summary>
        public const string HardwareDistributionPhase2 = SystemDesignerFeaturePrefix + "HardwareDistributionPhase2";
        
        #region Properties

        /// <summary>
        /// Each toggle value is cached once per process through these static fields, so the
        /// properties below stay cheap to read.
        /// </summary>
        private static readonly FeatureToggleValueCache _improveViewSwitchingBehavior = CreateFeatureToggleValueCache(ImproveViewSwitchingBehavior);
        private static readonly FeatureToggleValueCache _hardwareDistribution = CreateFeatureToggleValueCache(HardwareDistribution);
        /// <summary>
        /// Phase 2 is declared with HardwareDistribution as its parent toggle and is still at Dev
        /// readiness, while the other two are Released.
        /// </summary>
        private static readonly FeatureToggleValueCache _hardwareDistributionPhase2 = CreateFeatureToggleValueCache(HardwareDistributionPhase2);

        /// <summary>
        /// Returns true if the Improve view switching behavior feature toggle is enabled.
        /// </summary>
        public static bool IsImproveViewSwitchingBehaviorEnabled => _improveViewSwitchingBehavior.IsEnabled;

        /// <summary>
        /// Returns true if the Hardware distribution feature toggle is enabled.
        /// </summary>
        public static bool IsHardwareDistributionEnabled => _hardwareDistribution.IsEnabled;

        /// <summary>
        /// Returns true if the Hardware distribution phase 2 feature toggle is enabled.
        /// </summary>
        public static bool IsHardwareDistributionPhase2Enabled => _hardwareDistributionPhase2.IsEnabled;

        #endregion
    }
}

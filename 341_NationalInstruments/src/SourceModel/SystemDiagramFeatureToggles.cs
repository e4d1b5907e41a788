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
    // The toggles below are the ones the newer callers ask for. The collapsed parts view, the 'Clear all configuration'
    // distribution, the remote hardware configuration export and the real-time software dialog carry the preference
    // names, descriptions and readiness of 342's FeatureTogglesDefinition; the others are named after their properties.
    [ExposeFeatureToggle(SystemDesignerCategory, CollapsedPartsViewDescription, CollapsedPartsView, CodeReadiness.Alpha)]
    [ExposeFeatureToggle(SystemDesignerCategory, HardwareDistributionClearAllConfigurationDescription,
        HardwareDistributionClearAllConfiguration, CodeReadiness.Beta, HardwareDistribution)]
    [ExposeFeatureToggle(SystemDesignerCategory, ExportRemoteHardwareConfigurationDescription, ExportRemoteHardwareConfiguration, CodeReadiness.Alpha)]
    [ExposeFeatureToggle(RemoteSystemManagementCategory, RealTimeSoftwareDialogDescription, RealTimeSoftwareDialog, CodeReadiness.Beta)]
    [ExposeFeatureToggle(SystemDesignerCategory, RemoteSystemDiscoveryDescription, RemoteSystemDiscovery, CodeReadiness.Dev)]
    [ExposeFeatureToggle(SystemDesignerCategory, StackedTreeDescription, StackedTree, CodeReadiness.Dev)]
    [ExposeFeatureToggle(SystemDesignerCategory, ShowFakeBannerButtonsDescription, ShowFakeBannerButtons, CodeReadiness.Dev)]
    [ExposeFeatureToggle(SystemDesignerCategory, NewFirmwareUpdateDialogDescription, NewFirmwareUpdateDialog, CodeReadiness.Dev)]
    [ExposeFeatureToggle(SystemDesignerCategory, LinuxRTFeedManagementDescription, LinuxRTFeedManagement, CodeReadiness.Dev)]
    [ExposeFeatureToggle(SystemDesignerCategory, AnonymousUserForRemoteSystemDescription, AnonymousUserForRemoteSystem, CodeReadiness.Dev)]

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

        private const string RemoteSystemManagementCategory = "RemoteSystemManagement";
        private const string CollapsedPartsViewDescription = "Enables a visual style setting on SD hardware which allows the user to hide unneeded components of the chassis from view.";
        private const string HardwareDistributionClearAllConfigurationDescription = "Hardware configuration distribution support for 'Clear all configuration'.";
        private const string ExportRemoteHardwareConfigurationDescription = "Enables exporting hardware configuration for remote controllers.";
        private const string RealTimeSoftwareDialogDescription = "Enables entry points to the RT software dialog.";
        private const string RemoteSystemDiscoveryDescription = "Discovery of remote systems.";
        private const string StackedTreeDescription = "Stacked tree layout of chassis and modules.";
        private const string ShowFakeBannerButtonsDescription = "Buttons that show test banners.";
        private const string NewFirmwareUpdateDialogDescription = "The firmware update dialog for remote systems.";
        private const string LinuxRTFeedManagementDescription = "Feed management for Linux RT systems.";
        private const string AnonymousUserForRemoteSystemDescription = "Anonymous user for remote systems.";

        /// <summary>Feature toggle names.</summary>
        public const string CollapsedPartsView = SystemDesignerFeaturePrefix + "CollapsedPartsView";
        public const string HardwareDistributionClearAllConfiguration = SystemDesignerFeaturePrefix + "HardwareDistributionClearAllConfiguration";
        public const string ExportRemoteHardwareConfiguration = SystemDesignerFeaturePrefix + "ExportRemoteHardwareConfiguration";
        public const string RealTimeSoftwareDialog = "Remote.SystemManagement.FeatureToggle.RealTimeSoftwareDialog";
        public const string RemoteSystemDiscovery = SystemDesignerFeaturePrefix + "RemoteSystemDiscovery";
        public const string StackedTree = SystemDesignerFeaturePrefix + "StackedTree";
        public const string ShowFakeBannerButtons = SystemDesignerFeaturePrefix + "ShowFakeBannerButtons";
        public const string NewFirmwareUpdateDialog = SystemDesignerFeaturePrefix + "NewFirmwareUpdateDialog";
        public const string LinuxRTFeedManagement = SystemDesignerFeaturePrefix + "LinuxRTFeedManagement";
        public const string AnonymousUserForRemoteSystem = SystemDesignerFeaturePrefix + "AnonymousUserForRemoteSystem";
        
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

        private static readonly FeatureToggleValueCache _collapsedPartsView = CreateFeatureToggleValueCache(CollapsedPartsView);
        private static readonly FeatureToggleValueCache _hardwareDistributionClearAllConfiguration = CreateFeatureToggleValueCache(HardwareDistributionClearAllConfiguration);
        private static readonly FeatureToggleValueCache _exportRemoteHardwareConfiguration = CreateFeatureToggleValueCache(ExportRemoteHardwareConfiguration);
        private static readonly FeatureToggleValueCache _realTimeSoftwareDialog = CreateFeatureToggleValueCache(RealTimeSoftwareDialog);
        private static readonly FeatureToggleValueCache _remoteSystemDiscovery = CreateFeatureToggleValueCache(RemoteSystemDiscovery);
        private static readonly FeatureToggleValueCache _stackedTree = CreateFeatureToggleValueCache(StackedTree);
        private static readonly FeatureToggleValueCache _showFakeBannerButtons = CreateFeatureToggleValueCache(ShowFakeBannerButtons);
        private static readonly FeatureToggleValueCache _newFirmwareUpdateDialog = CreateFeatureToggleValueCache(NewFirmwareUpdateDialog);
        private static readonly FeatureToggleValueCache _linuxRTFeedManagement = CreateFeatureToggleValueCache(LinuxRTFeedManagement);
        private static readonly FeatureToggleValueCache _anonymousUserForRemoteSystem = CreateFeatureToggleValueCache(AnonymousUserForRemoteSystem);

        /// <summary>
        /// Returns true if the CollapsedPartsView feature toggle is enabled.
        /// </summary>
        public static bool IsCollapsedPartsViewEnabled => _collapsedPartsView.IsEnabled;

        /// <summary>
        /// Returns true if the HardwareDistributionClearAllConfiguration feature toggle is enabled.
        /// </summary>
        public static bool IsHardwareDistributionClearAllConfigurationEnabled => _hardwareDistributionClearAllConfiguration.IsEnabled;

        /// <summary>
        /// Returns true if the ExportRemoteHardwareConfiguration feature toggle is enabled.
        /// </summary>
        public static bool IsExportRemoteHardwareConfigurationEnabled => _exportRemoteHardwareConfiguration.IsEnabled;

        /// <summary>
        /// Returns true if the RealTimeSoftwareDialog feature toggle is enabled.
        /// </summary>
        public static bool IsRealTimeSoftwareDialogEnabled => _realTimeSoftwareDialog.IsEnabled;

        /// <summary>
        /// Returns true if the RemoteSystemDiscovery feature toggle is enabled.
        /// </summary>
        public static bool IsRemoteSystemDiscoveryEnabled => _remoteSystemDiscovery.IsEnabled;

        /// <summary>
        /// Returns true if the StackedTree feature toggle is enabled.
        /// </summary>
        public static bool IsStackedTreeEnabled => _stackedTree.IsEnabled;

        /// <summary>
        /// Returns true if the ShowFakeBannerButtons feature toggle is enabled.
        /// </summary>
        public static bool IsShowFakeBannerButtonsEnabled => _showFakeBannerButtons.IsEnabled;

        /// <summary>
        /// Returns true if the NewFirmwareUpdateDialog feature toggle is enabled.
        /// </summary>
        public static bool IsNewFirmwareUpdateDialogEnabled => _newFirmwareUpdateDialog.IsEnabled;

        /// <summary>
        /// Returns true if the LinuxRTFeedManagement feature toggle is enabled.
        /// </summary>
        public static bool IsLinuxRTFeedManagementEnabled => _linuxRTFeedManagement.IsEnabled;

        /// <summary>
        /// Returns true if the AnonymousUserForRemoteSystem feature toggle is enabled.
        /// </summary>
        public static bool IsAnonymousUserForRemoteSystemEnabled => _anonymousUserForRemoteSystem.IsEnabled;

        #endregion
    }
}

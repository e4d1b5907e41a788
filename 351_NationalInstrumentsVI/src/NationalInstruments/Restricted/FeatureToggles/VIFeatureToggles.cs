using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// Declares feature toggles for all the VI packages.
    /// </summary>
    [ExportFeatureTogglesAttribute]
    [ExposeFeatureToggle(ReserveUdrClassSignatureDependencies)]
    [ExposeFeatureToggle(EventConfigurationForContainerControlsChildren)]
    [ExposeFeatureToggle(OpenVIReferenceNodeInPalette, CodeReadiness.PreRelease)]
    [ExposeFeatureToggle(ConvertFileClipboardDataService, CodeReadiness.PreRelease)]
    [ExposeFeatureToggle(ApplicationReference)]
    [ExposeFeatureToggle(EventPropertyNodeRightRailContent, CodeReadiness.Internal)]
    [ExposeFeatureToggle(ActiveXReference, CodeReadiness.Complete)]
    [ExposeFeatureToggle(VIServerRemoteExecution, CodeReadiness.Complete)]
    [ExposeFeatureToggle(VIActsAsPrimitiveCommand, CodeReadiness.Complete)]
    [ExposeFeatureToggle(ConvertVIDocumentToProtected, CodeReadiness.Complete)]
    [ExposeFeatureToggle(NativeWindowConfigurationCommands, CodeReadiness.Complete)]
    [ExposeFeatureToggle(NativeMethodCallConfigurationDialog, CodeReadiness.Complete)]
    [ExposeFeatureToggle(ConfigureVIReferenceNodesFromRightRail, CodeReadiness.PreRelease)]
    [ExposeUserVisibleFeatureToggle(typeof(NationalInstruments.VI.VIResourceKey), RemotePanels, CodeReadiness.Complete)]
    [ExposeFeatureToggle(FrontPanelCategory, DisablePanelSoftSelectionDescription, DisablePanelSoftSelection)]
    [ExposeFeatureToggle(FrontPanelCategory, DisablePanelLayoutModeDescription, DisablePanelLayoutMode)]
    [ExposeFeatureToggle(FrontPanelCategory, DataEntryModeDescription, DataEntryMode)]
    [ExposeFeatureToggle(BlockDiagramCategory, RTRetainWireValuesDescription, RTRetainWireValues, CodeReadiness.PreRelease)]
    [ExposeFeatureToggle(VerticalGrowNodeCollapsibleToSingleInput, CodeReadiness.Internal)]
    [ExposeFeatureToggle(IONameConstantResourceRegistration, CodeReadiness.Internal)]
    [ExposeFeatureToggle(BlockDiagramCategory, TabularProbeViewForClassAndClusterTypesDescription,
        TabularProbeViewForClassAndClusterTypes, CodeReadiness.PreRelease)]
    [ExposeFeatureToggle(BlockDiagramCategory, TabularProbeViewForArrayOfClassesAndClustersDescription,
        TabularProbeViewForArrayOfClassesAndClusters, CodeReadiness.PreRelease)]
    [PartMetadata("ExportIdentifier", "{07505C79-4FCF-40E2-B57D-F532B0CABDBB}")]
    public sealed class VIFeatureToggles : FeatureTogglesProvider<VIFeatureToggles>
    {
        /// <summary>
        /// The export identifier of this feature toggles provider.
        /// </summary>
        public const string ExportIdentifierKey = "{07505C79-4FCF-40E2-B57D-F532B0CABDBB}";

        #region Properties
        /// <summary>
        /// Gets a value indicating whether the ActiveX Reference prototype is enabled
        /// </summary>
        public static bool IsActiveXReferenceEnabled
        {
            // Reads through a cached value instead of querying the toggle system on every call.
            get { return _activeXReference.IsEnabled; }
        }
        
        /// <summary>
        /// Gets a value indicating whether the Event Menu Item configuration dialog on child controls of Container controls either opens in the 
        /// Event dialog or in the container's configuration dialog.
        /// </summary>
        public static bool IsEventConfigurationForContainerControlsChildrenEnabled
        {
            get { return _eventConfigurationForContainerControlsChildren.IsEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether the new help window is enabled in the right rail for the event property nodes
        /// </summary>
        public static bool IsEventPropertyNodeRightRailContentEnabled => _eventPropertyNodeRightRailContent.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether to enable RT retained wire feature.
        /// </summary>
        public static bool IsRTRetainWireValuesEnabled => _rtRetainWireValues.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether the rcx parser reads a resource class's compiled-name registration functions.
        /// </summary>
        public static bool IsIONameConstantResourceRegistrationEnabled => _ioNameConstantResourceRegistration.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether to invoke VIs in -while building- mode and return available front panels.
        /// </summary>
        public static bool IsVIServerRemoteExecutionEnabled => _viServerRemoteExecution.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether the VI Server VI Reference node in palette is by VI name or by path
        /// </summary>
        public static bool IsOpenVIReferenceNodeInPaletteEnabled
        {
            get { return _openVIReferenceNodeInPalette.IsEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether the new Application Reference node is available in the palette
        /// </summary>
        public static bool IsApplicationReferenceEnabled
        {
            get { return _applicationReference.IsEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether the new right rail configuration UI is enabled for VI Server nodes
        /// </summary>
        public static bool IsConfigureVIReferenceNodesFromRightRailEnabled
        {
            get { return _configureVIReferenceNodesFromRightRail.IsEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether to enable remote panels. When this value is true this feature will enable a VI to
        /// export its front panel on the network for a client to connect
        /// </summary>
        public static bool AreRemotePanelsEnabled
        {
            get { return _remotePanels.IsEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether soft selection is disabled in Panel.
        /// </summary>
        public static bool IsPanelSoftSelectionDisabled
        {
            // The toggle is named for disabling, so its IsEnabled value being true means soft
            // selection is turned off; this getter passes it through without inverting.
            get { return _disablePanelSoftSelection.IsEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether layout mode is disabled in Panel.
        /// </summary>
        public static bool IsPanelLayoutModeDisabled
        {
            // As with soft selection, IsEnabled on the disable toggle means layout mode is off, so
            // no inversion is needed here.
            get { return _disablePanelLayoutMode.IsEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether Native Window configuration commands are enabled
        /// </summary>
        public static bool AreNativeWindowConfigurationCommandsEnabled
        {
            get { return _nativeWindowConfigurationCommands.IsEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether a new file clipboard data service will be available for 
        /// copying files on the LabVIEW Clipboard
        /// </summary>
        public static bool IsConvertFileClipboardDataServiceEnabled
        {
            get { return _convertFileClipboardDataService.IsEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether the Data entry mode is supported over the panel control.
        /// </summary>
        public static bool IsDataEntryModeEnabled
        {
            get { return _dataEntryMode.IsEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether the new dependency generator for class signatures 
        /// used in UDRs is enabled.
        /// </summary>
        public static bool IsReserveUdrClassSignatureDependenciesEnabled
        {
            get { return _reserveUdrClassSignatureDependencies.IsEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether the Native Method Call configuration commands are enabled
        /// </summary>
        public static bool IsNativeMethodCallConfigurationDialogEnabled => _nativeMethodCallConfigurationDialog.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether the VIDocument has a command to convert to a Protected VI.
        /// </summary>
        public static bool IsConvertVIDocumentToProtectedEnabled => _convertVIDocumentToProtected.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether the VI acts as a primitive command when ran in the UI
        /// </summary>
        public static bool IsVIActsAsPrimitiveCommandEnabled
        {
            get { return _viActsAsPrimitiveCommand.IsEnabled; }
        }
        /// <summary>
        /// Returns wheter or not Vertical Grow Nodes are collapsable to single input node.
        /// </summary>
        public static bool IsVerticalGrowNodeCollapsibleToSingleInputEnabled => _verticalGrowNodeCollapsibleToSingleInput.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether to enable tabular view of clusters and classes in probe window.
        /// </summary>
        public static bool IsTabularProbeViewForClassAndClusterTypesEnabled => _tabularProbeViewForClassAndClusterTypes.IsEnabled;
        /// <summary>
        /// Gets a value indicating whether to enable tabular view of array of classes and clusters in probe window.
        /// </summary>
        public static bool IsTabularProbeViewForArrayOfClassesAndClustersEnabled => _tabularProbeViewForArrayOfClassesAndClusters.IsEnabled;
        #endregion

        #region feature toggles

        // Each cache is a static readonly field built once from its key constant, so every public
        // getter reads from the same cache object for the life of the process.
        private static readonly FeatureToggleValueCache _activeXReference = CreateFeatureToggleValueCache(ActiveXReference);
        private static readonly FeatureToggleValueCache _eventConfigurationForContainerControlsChildren = CreateFeatureToggleValueCache(EventConfigurationForContainerControlsChildren);
        private static readonly FeatureToggleValueCache _rtRetainWireValues = CreateFeatureToggleValueCache(RTRetainWireValues);
        private static readonly FeatureToggleValueCache _ioNameConstantResourceRegistration = CreateFeatureToggleValueCache(IONameConstantResourceRegistration);
        private static readonly FeatureToggleValueCache _viServerRemoteExecution = CreateFeatureToggleValueCache(VIServerRemoteExecution);
        private static readonly FeatureToggleValueCache _openVIReferenceNodeInPalette = CreateFeatureToggleValueCache(OpenVIReferenceNodeInPalette);
        private static readonly FeatureToggleValueCache _configureVIReferenceNodesFromRightRail = CreateFeatureToggleValueCache(ConfigureVIReferenceNodesFromRightRail);
        private static readonly FeatureToggleValueCache _remotePanels = CreateFeatureToggleValueCache(RemotePanels);
        private static readonly FeatureToggleValueCache _disablePanelSoftSelection = CreateFeatureToggleValueCache(DisablePanelSoftSelection);
        private static readonly FeatureToggleValueCache _disablePanelLayoutMode = CreateFeatureToggleValueCache(DisablePanelLayoutMode);
        private static readonly FeatureToggleValueCache _reserveUdrClassSignatureDependencies =
            CreateFeatureToggleValueCache(ReserveUdrClassSignatureDependencies);

        private static readonly FeatureToggleValueCache _eventPropertyNodeRightRailContent =
            CreateFeatureToggleValueCache(EventPropertyNodeRightRailContent);

        private static readonly FeatureToggleValueCache _nativeMethodCallConfigurationDialog = 
            CreateFeatureToggleValueCache(NativeMethodCallConfigurationDialog);

        private static readonly FeatureToggleValueCache _nativeWindowConfigurationCommands = CreateFeatureToggleValueCache(NativeWindowConfigurationCommands);

        private static readonly FeatureToggleValueCache _convertFileClipboardDataService = CreateFeatureToggleValueCache(ConvertFileClipboardDataService);
        
        private static readonly FeatureToggleValueCache _convertVIDocumentToProtected = CreateFeatureToggleValueCache(ConvertVIDocumentToProtected);

        private static readonly FeatureToggleValueCache _viActsAsPrimitiveCommand = CreateFeatureToggleValueCache(VIActsAsPrimitiveCommand);

        private static readonly FeatureToggleValueCache _dataEntryMode = CreateFeatureToggleValueCache(DataEntryMode);

        private static readonly FeatureToggleValueCache _verticalGrowNodeCollapsibleToSingleInput =
            CreateFeatureToggleValueCache(VerticalGrowNodeCollapsibleToSingleInput);

        private static readonly FeatureToggleValueCache _applicationReference =
            CreateFeatureToggleValueCache(ApplicationReference);

        private static readonly FeatureToggleValueCache _tabularProbeViewForClassAndClusterTypes =
            CreateFeatureToggleValueCache(TabularProbeViewForClassAndClusterTypes);

        private static readonly FeatureToggleValueCache _tabularProbeViewForArrayOfClassesAndClusters =
            CreateFeatureToggleValueCache(TabularProbeViewForArrayOfClassesAndClusters);

        #endregion

        #region private members
        // Every public toggle key starts with this prefix, so "ActiveXReference" becomes
        // "VI.FeatureToggle.ActiveXReference"; changing it renames every key and leaves previously
        // stored toggle settings unmatched.
        private const string FeaturePrefix = "VI.FeatureToggle.";
        // These category strings group the toggles whose attributes name a category; toggles
        // declared without one carry no category.
        private const string BlockDiagramCategory = "Block Diagram";
        private const string FrontPanelCategory = "Front Panel";
        #endregion

        /// <summary>Toggle feature on or off.</summary>
        /// <value>Enable Active X Reference Prototype.</value>
        public const string ActiveXReference = FeaturePrefix + "ActiveXReference";

        /// <summary>Toggle feature on or off.</summary>
        /// <value>Enable event configuration for the children of container controls.</value>
        public const string EventConfigurationForContainerControlsChildren = FeaturePrefix + "EventConfigurationForContainerControlsChildren";

        /// <summary>When true, VIs will use the new context sensitive help window in the right rail of Event Property nodes
        /// When false, the left rail window will be used as it was in 18.0 and previous 18.X releases</summary>
        /// <value>Enable the new context sensitive help window in the right rail of Event Property nodes.</value>
        public const string EventPropertyNodeRightRailContent = FeaturePrefix + nameof(EventPropertyNodeRightRailContent);

        /// <summary>Toggle feature on or off.</summary>
        /// <value>Enable retained wire feature on RT.</value>
        private const string RTRetainWireValuesDescription = "Enable retain wire value on a remote target";
        // The key string must stay stable because it is the name the toggle is stored and looked
        // up under; the description above is only display text.
        public const string RTRetainWireValues = FeaturePrefix + "RTRetainWireValues";

        /// <summary>
        /// When true, VIServer will be able to invoke VIs in -while building- mode and return available front panels instead of just one
        /// </summary>
        /// <value>Enable Native VI optimization that allows VI to be invoked after partial compilation.</value>
        public const string VIServerRemoteExecution = FeaturePrefix + "VIServerRemoteExecution";

        /// <summary>
        /// Feature toggle name for the rcx parser's compiled-name registration functions.
        /// </summary>
        public const string IONameConstantResourceRegistration = FeaturePrefix + "IONameConstantResourceRegistration";

        /// <summary>
        /// When true, the VIReference node in the palette is labeled only with the file name, instead of the path. Also if it does not have an electron version, we will create one.
        /// </summary>
        /// <value>Enable the new concise label for VI Server appending Electron to the VI File Name.</value>
        public const string OpenVIReferenceNodeInPalette = FeaturePrefix + "OpenVIReferenceNodeInPalette";

        /// <summary>
        /// When true, the Application Reference node will be available in the palette. OpenApplicationReference will become the existing nodes for RunVIByReference and OpenVIReference
        /// </summary>
        public const string ApplicationReference = FeaturePrefix + "ApplicationReference";

        /// <summary>
        /// When true, the Independent Mode functionality for VI Server VI Reference nodes is enabled
        /// </summary>
        public const string ConfigureVIReferenceNodesFromRightRail = FeaturePrefix + "ConfigureVIReferenceNodesFromRightRail";

        /// <summary>For Future Releases.
        /// Toggle feature on or off. When this value is true this feature will enable VI to export its front panel over the network
        /// and this VI's clients can connect to this VI and use it.</summary>
        /// <value>Enable Remote panels.</value>
        private const string DisablePanelSoftSelectionDescription = "Disable Soft Selection";
        // These descriptions are passed to the attributes for the front panel toggles and show as
        // their display text.
        private const string DisablePanelLayoutModeDescription = "Disable Layout Mode";
        private const string DataEntryModeDescription = "Enable Data Entry Model";
        // The remote panels key is the one toggle exposed as user visible, with VIResourceKey as
        // its resource type in the class attributes.
        public const string RemotePanels = FeaturePrefix + "RemotePanels";

        /// <summary>For Future Releases.
        /// Toggle feature on or off. When this value is true this feature will disable soft selection on clusters in the panel.</summary>
        /// <value>Disable Soft selection in Panel.</value>
        public const string DisablePanelSoftSelection = FeaturePrefix + "DisablePanelSoftSelection";

        /// <summary>For Future Releases.
        /// Toggle feature on or off. When this value is true this feature will disable Layout mode for clusters and collapsed clusters in the panel.</summary>
        /// <value>Disable Layout mode Panel.</value>
        public const string DisablePanelLayoutMode = FeaturePrefix + "DisablePanelLayoutMode";

        /// <summary>For Future Releases.
        /// Toggle feature on or off. When this value is true this features wil enable Native Window configuration commands</summary>
        /// <value>Enable Native window configuration commands.</value>
        public const string NativeWindowConfigurationCommands = FeaturePrefix + "NativeWindowConfigurationCommands";
        
        /// <summary>
        /// Removes the IConvertFileClipboardService and does all of the data conversion in the IFileClipboardDataService
        /// </summary>
        public const string ConvertFileClipboardDataService = FeaturePrefix + "ConvertFileClipboardDataService";

        /// <summary>
        /// When true, compiled dependencies on UDR class signatures are properly reserved.
        /// </summary>
        public const string ReserveUdrClassSignatureDependencies = FeaturePrefix + "ReserveUdrClassSignatureDependencies";

        /// <summary>
        /// When true, Native Method Call configuration commands are enabled
        /// </summary>
        public const string NativeMethodCallConfigurationDialog = FeaturePrefix + nameof(NativeMethodCallConfigurationDialog);

        /// <summary>
        /// Enables the document converter to convert VIs to Protected VIs
        /// </summary>
        public const string ConvertVIDocumentToProtected = FeaturePrefix + "ConvertVIDocumentToProtected";

        /// <summary>
        /// Enables the VI to have a primitive icon and respond to VICallBehavior execution
        /// </summary>
        public const string VIActsAsPrimitiveCommand = FeaturePrefix + "VIActsAsPrimitiveCommand";

        /// <summary>
        /// Toggle feature on or off.
        /// When this value is true this features wil enable data entry model over the panel control.
        /// </summary>
        /// <value>Enable Data Entry Mode.</value>
        public const string DataEntryMode = FeaturePrefix + "DataEntryMode";

        /// <summary>
        /// Toggle feature on or off.
        /// When this value is true this features makes a dynamic vertical grow node collapse to a single input node.
        /// </summary>
        /// <value>Make vertical grow node collapsible to single input.</value>
        public const string VerticalGrowNodeCollapsibleToSingleInput = FeaturePrefix + nameof(VerticalGrowNodeCollapsibleToSingleInput);

        /// <summary>Toggle feature on or off.</summary>
        /// <value>Enable Tabular view of clusters and classes in probe window.</value>
        private const string TabularProbeViewForClassAndClusterTypesDescription = "Enable table view for cluster and class in probe window";
        // This key is built from a literal string, while the array variant below uses nameof; both
        // give prefix plus the member name, so renaming a member changes only the nameof key.
        public const string TabularProbeViewForClassAndClusterTypes = FeaturePrefix + "TabularProbeViewForClassAndClusterTypes";

        /// <summary>Toggle feature on or off.</summary>
        /// <value>Enable Tabular view of array of classes and clusters in probe window.</value>
        private const string TabularProbeViewForArrayOfClassesAndClustersDescription =
            "Enable table view for array of classes and clusters in probe window";

        // Uses nameof, so renaming this constant also renames the stored toggle key.
        public const string TabularProbeViewForArrayOfClassesAndClusters = FeaturePrefix + nameof(TabularProbeViewForArrayOfClassesAndClusters);
    }
}

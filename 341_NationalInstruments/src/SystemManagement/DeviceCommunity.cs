namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Adjusts a diagram process so that it matches the process produced by discovery for the same
    /// hardware.
    /// </summary>
    public interface IModuleUpdateCustomizationService
    {
        void UpdateDiagramProcessToMatchDiscovery(NationalInstruments.SourceModel.IFacade facade, NationalInstruments.SourceModel.IProcess discoveryProcess, NationalInstruments.SourceModel.IProcess diagramProcess);
    }
    
    public interface INetworkHardwareConnector
    {
        /// <summary>
        /// The credentials are passed on every call, so an implementation can connect without
        /// keeping a stored login.
        /// </summary>
        System.Threading.Tasks.Task EnsureNetworkHardwareConnectedAsync(NationalInstruments.SourceModel.ISystemModelContent discoveryContent, string username, string password);
    }
    
    /// <summary>
    /// Marked as stable API, so changing any member signature breaks outside implementers and
    /// callers.
    /// </summary>
    [NationalInstruments.Core.StableApiAttribute()]
    public interface INetworkHardwareDiscovery
    {
        /// <summary>
        /// Observable, so bound views update as hardware is found or forgotten; change it only on
        /// the thread those views expect.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<AvailableHardwareInfo> DiscoveredHardware { get; }
        /// <summary>
        /// Calls should be paired with UnsubscribeFromDiscoveryEvents so that event handlers do not
        /// outlive the consumer.
        /// </summary>
        void SubscribeToDiscoveryEvents();
        void UnsubscribeFromDiscoveryEvents();
        System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<AvailableHardwareInfo>> GetHardwareAtAddressAsync(string systemAddress, string userName, string password);
        /// <summary>
        /// Returns the processes created for the added hardware; an empty hardware sequence gives
        /// nothing to add.
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.IProcess>> AddHardwareToSystemAsync(string persistentSystemId, System.Collections.Generic.IEnumerable<AvailableHardwareInfo> hardware, string userName, string password);
        bool SupportsAddToRemoteSystems { get; }
        /// <summary>
        /// Callers should check this before calling ForgetHardwareAsync rather than relying on that
        /// call to reject the hardware.
        /// </summary>
        bool CanForgetHardware(AvailableHardwareInfo hardware);
        System.Threading.Tasks.Task ForgetHardwareAsync(AvailableHardwareInfo hardware);
    }
    
    public interface INetworkHardwareInformation
    {
        string DeviceClass { get; }
        string Hostname { get; }
        string IpAddress { get; }
        string MacAddress { get; }
        string OperatingSystemArchitecture { get; }
        string ProductName { get; }
        int ProductId { get; }
        string SerialNumber { get; }
        string VendorName { get; }
        string SystemComment { get; }
    }
    
    /// <summary>
    /// A session holds a live connection to the device and must be disposed by whoever created it.
    /// </summary>
    public interface INetworkHardwareSession : INetworkHardwareInformation, System.IDisposable
    {
        System.Threading.Tasks.Task RestartHardwareAsync();
    }
    
    public interface INetworkHardwareSessionFactory
    {
        /// <summary>
        /// The caller owns the returned session and must dispose it; the token lets a slow
        /// connection attempt be abandoned.
        /// </summary>
        System.Threading.Tasks.Task<INetworkHardwareSession> CreateHardwareSessionAsync(IRemoteSystemAccessInformation accessInformation, System.Threading.CancellationToken cancellationToken);
    }
    
    public interface IProductDeploymentOperations
    {
        /// <summary>
        /// The int argument is passed to the device operation, and the result reports how the
        /// device operation ended.
        /// </summary>
        IDeploymentOperation<int, DeploymentResult> SelfTest { get; }
        IDeploymentOperation<int, DeploymentResult> ResetDevice { get; }
        IDeploymentOperation<DeploymentResult> SelfCalibrate { get; }
        IDeploymentOperation<bool> ReadCalibrationData { get; }
        IDeploymentOperation<NationalInstruments.SystemModel.MonitorDataTypes, NationalInstruments.SystemModel.MonitorData> ReadMonitorData { get; }
        IDeploymentOperation<string> FormatMaxItemFocusArgument { get; }
        IDeploymentOperation<bool> ReadDeviceDetailsData { get; }
    }
    
    /// <summary>
    /// Read-only view of the mapping between discovered resources and diagram content; one resource
    /// may map to several contents.
    /// </summary>
    internal interface IReadOnlyResourceAssociationMap
    {
        System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.ISystemModelContent> GetAssociatedContents(IDiscoveryResource resource);
        IDiscoveryResource GetAssociatedResource(NationalInstruments.SourceModel.ISystemModelContent content);
    }
    
    public interface IRegistry
    {
        object ReadValue(Microsoft.Win32.RegistryHive hive, string subKey, string valueName);
        /// <summary>
        /// Takes an explicit view so that a 64-bit process can read the 32-bit registry view, or
        /// the reverse.
        /// </summary>
        object ReadValue(Microsoft.Win32.RegistryHive hive, Microsoft.Win32.RegistryView view, string subKey, string valueName);
        void WriteValue(Microsoft.Win32.RegistryHive hive, string subKey, string valueName, object value);
    }
    
    public interface IRemoteDiscoveryBackEnd : IDiscoveryBackEnd, System.IDisposable
    {
        System.Threading.Tasks.Task InitializeAsync(IRemoteSystem remoteSystem);
        /// <summary>
        /// Runs before the system is unregistered, while the back end can still reach the device.
        /// </summary>
        System.Threading.Tasks.Task PreUnregisterAsync();
    }
    
    public interface IRemoteSystem
    {
        string Hostname { get; }
        System.Collections.Generic.IEnumerable<System.Net.IPAddress> IPAddresses { get; }
        string UserComment { get; }
        int ProductId { get; }
        string ProductName { get; }
        string SerialNumber { get; }
        string DeviceClass { get; }
        string OperatingSystemArchitecture { get; }
        string VendorName { get; }
        RegistrationState RegistrationState { get; }
        RemoteSystemConnectionState ConnectionState { get; }
        /// <summary>
        /// Identifies the system this device is registered to, which matters when RegistrationState
        /// is RegisteredToOther.
        /// </summary>
        string RegisteredMaster { get; }
        /// <summary>
        /// Stays the same across address changes, so prefer it over Hostname or IPAddresses as a
        /// lookup key.
        /// </summary>
        string PersistentSystemId { get; }
    }
    
    public interface IRemoteSystemAccessInformation
    {
        System.Collections.Generic.IEnumerable<string> Addresses { get; }
        string UserName { get; }
        /// <summary>
        /// Settable so that a password entered later can be attached without rebuilding the access
        /// information.
        /// </summary>
        string Password { get; set; }
        RemoteSystemAccessIdentifier Identifier { get; }
    }
    
    public interface IRemoteSystemAccessInformationService
    {
        RemoteSystemAccessIdentifier GetAccessIdentifier(NationalInstruments.SourceModel.ISystemModelContent systemController);
        IRemoteSystemAccessInformation GetAccessInformation(NationalInstruments.SourceModel.ISystemModelContent systemController);
    }
    
    public interface IRemoteSystemFilter
    {
        bool SupportsSystem(IRemoteSystem system);
    }
    
    /// <summary>
    /// MEF builds this metadata view from export metadata; a missing key falls back to the
    /// DefaultValue on its property.
    /// </summary>
    [System.ComponentModel.Composition.MetadataViewImplementationAttribute(typeof(RemoteSystemFilterMetadataImplementation))]
    public interface IRemoteSystemFilterMetadata
    {
        /// <summary>
        /// An empty device class is the value used when an export does not name a device class.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute("")]
        string DeviceClass { get; }
        
        /// <summary>
        /// Defaults to an empty array when an export does not list any architectures.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((object)new string[] { })]
        System.Collections.Generic.IEnumerable<string> Architectures { get; }
        
        /// <summary>
        /// Defaults to true, so an export must opt out explicitly to skip the catalog item check.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(true)]
        bool CheckCatalogItem { get; }
    }
    
    public interface IRemoteSystemImageFilter
    {
        bool IsSystemImageAllowed(RemoteSystemImageMetadata systemImage);
        bool IsSystemImageTypeAllowed(RemoteSystemImageType imageType);
        bool IsProgrammingEnvironmentAllowed(ProgrammingEnvironmentMetadata environmentMetadata);
    }
    
    public interface IRemoteSystemsManager
    {
        RemoteSystemsManagerState InitializationState { get; }
        System.Collections.ObjectModel.ObservableCollection<IRemoteSystem> RemoteSystems { get; }
        System.Threading.Tasks.Task<RemoteSystemsManagerState> InitializeIfNeededAsync();
        /// <summary>
        /// Passing true retries after an earlier failure; the parameterless overload leaves that
        /// choice to the implementation.
        /// </summary>
        System.Threading.Tasks.Task<RemoteSystemsManagerState> InitializeIfNeededAsync(bool reinitializeIfFailed);
        System.Threading.Tasks.Task<IRemoteSystem> RegisterSystemAsync(string systemAddress, string userName, string password);
        /// <summary>
        /// Re-registers a system that is already known, for example one found by discovery, rather
        /// than looking it up by address.
        /// </summary>
        System.Threading.Tasks.Task<IRemoteSystem> RegisterSystemAsync(IRemoteSystem system, string userName, string password);
        System.Threading.Tasks.Task UnregisterSystemAsync(IRemoteSystem system);
        System.Threading.Tasks.Task UnregisterSystemAsync(string persistentSystemId);
        /// <summary>
        /// Contacts the system and returns what it reports, with no registration step.
        /// </summary>
        System.Threading.Tasks.Task<IRemoteSystem> PingSystemAsync(string systemAddress, string userName, string password);
    }
    
    /// <summary>
    /// Stable API; adding members here breaks every external implementation.
    /// </summary>
    [NationalInstruments.Core.StableApiAttribute()]
    public interface IResourceChangeContext
    {
        NationalInstruments.SourceModel.ICatalog Catalog { get; }
        IDiscoveryResource GetAssociatedResourceForDifference(ResourceChangeDescriptor changeDescriptor);
        IDiscoveryResource GetAssociatedResourceForContent(NationalInstruments.SourceModel.ISystemModelContent discoveryContent);
        NationalInstruments.SourceModel.ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource);
        NationalInstruments.SourceModel.ISystemModelContent GetOriginalContentForChange(ResourceChangeDescriptor changeDescriptor);
    }
    
    public interface IResourceResolver
    {
        IDiscoveryResource ResolveUniqueIdentifierToResource(string identifier);
    }
    
    public interface ISystemDeploymentOperations
    {
        IDeploymentOperation<NationalInstruments.SystemModel.DateTimeData> ReadSystemDateTime { get; }
        IDeploymentOperation<NationalInstruments.SystemModel.DateTimeData, DeploymentResult> WriteSystemDateTime { get; }
        IDeploymentOperation<DeploymentResult> RestartSystem { get; }
    }
    
    internal interface ISystemModelContentUpdateDeployer
    {
        /// <summary>
        /// The generic parameter ties the value to the symbol's type, so a mismatched value fails
        /// to compile.
        /// </summary>
        System.Threading.Tasks.Task<ResourceChangeDeploymentResult> DeploySymbolValueUpdateAsync<T>(NationalInstruments.SourceModel.ISystemModelContent content, NationalInstruments.SourceModel.DynamicPropertySymbol<T> symbol, T value);
    }
    
    public interface ISystemModelHardwareDistributionMember
    {
        string HardwareAlias { get; }
        int SlotNumber { get; }
        System.Xml.Linq.XName CatalogItemName { get; }
        HardwareDistributionMemberStatus Status { get; }
    }
    
    public enum InstalledSoftwareQueryStatus
    {
        NotStarted = 0,
        InProgress = 1,
        Completed = 2,
        Failed = 3,
    }
    
    /// <summary>
    /// The false argument makes use a warning rather than an error, so old callers still build;
    /// these values must stay.
    /// </summary>
    [System.Obsolete("2017-08-10: The MatchesChanged event is obsolete. Use an IModelObserver on the definition instead.", false)]
    public enum MatchChangeSource
    {
        
        Initial = 0,
        
        HardwareChange = 1,
        
        DiagramChange = 2,
    }
    
    /// <summary>
    /// Kept only for the obsolete event; the numeric values must not change.
    /// </summary>
    [System.Obsolete("2017-08-10: The MatchesChanged event is obsolete. Use an IModelObserver on the definition instead.", false)]
    public enum MatchChangeType
    {
        
        MatchMade = 0,
        
        MatchBroken = 1,

        /// <summary>The name the unmatched hardware collection gives <see cref="MatchMade"/>.</summary>
        MatchEstablished = MatchMade,
    }
    
    /// <summary>
    /// Flags: sources are combined, for example DiagramChange | DiscoveryChange = 6, and None (0)
    /// means no update.
    /// </summary>
    [System.Flags()]
    internal enum MatchedHardwareUpdateSources
    {
        None = 0,
        Initialization = 1,
        DiagramChange = 2,
        DiscoveryChange = 4,
    }
    
    /// <summary>
    /// NotVisited (0) is the default, so a freshly allocated status array starts out unvisited.
    /// </summary>
    internal enum NodeMatchingStatus
    {
        NotVisited = 0,
        NotMatched = 1,
        Matched = 2,
        Ambiguous = 3,
    }
    
    public static class OperatingSystemArchitectures
    {
        /// <summary>
        /// These strings are compared with architecture names reported by devices, so they must
        /// match exactly, including case and spacing.
        /// </summary>
        public const string NationalInstrumentsLinuxArm32 = "Linux-ARMv7";
        public const string NationalInstrumentsLinux64 = "NI-Linux x64";
        public const string Windows64 = "Windows x64";
        public const string PharLap = "PharLap";
    }
    
    /// <summary>
    /// Flags, and Unknown is 0, so HasFlag(Unknown) is always true; test for Unknown with equality
    /// instead.
    /// </summary>
    [NationalInstruments.Core.StableApiAttribute()]
    [System.Flags()]
    public enum OperationalState
    {
        Unknown = 0,
        /// <summary>
        /// Severity groups sit in separate bytes: Normal is bit 0, warnings are 256 to 1024, and
        /// errors are 65536 to 262144.
        /// </summary>
        Normal = 1,
        /// <summary>
        /// Named by 299's end-of-life GPIB catalog items: the next free bit (number not in the tree); it lies outside the
        /// warning and error masks, so the item's own end-of-life message is the one shown.
        /// </summary>
        DriverNotFound = 2,
        /// <summary>Named by 299's GPIB resource change service for counterfeit boards: the next free bit (number not in the tree).</summary>
        RequiresMaintenanceCounterfeit = 4,
        /// <summary>
        /// Warning-level flags can be combined, for example Degraded | PredictiveFailure = 1280.
        /// </summary>
        Degraded = 256,
        ConfigurationWarning = 512,
        PredictiveFailure = 1024,
        /// <summary>
        /// Errors start at bit 16, so a mask of 458752 (65536 + 131072 + 262144) selects any error.
        /// </summary>
        RecoverableErrorProgrammatic = 65536,
        RecoverableErrorUserAction = 131072,
        NonRecoverableError = 262144,
    }
    
    /// <summary>
    /// Combined members are unions of single bits, so new single values must use unused bits (8 or
    /// higher).
    /// </summary>
    [System.Flags()]
    public enum PlatformSupportType : int
    {
        None = 0,
        WindowsHost = 1,
        LinuxHost = 2,
        LinuxRealTime = 4,
        /// <summary>
        /// DesktopHost = WindowsHost | LinuxHost = 1 + 2 = 3.
        /// </summary>
        DesktopHost = 3,
        /// <summary>
        /// LinuxAll = LinuxHost | LinuxRealTime = 2 + 4 = 6.
        /// </summary>
        LinuxAll = 6,
        /// <summary>
        /// All = 1 + 2 + 4 = 7; if a new host bit is added, All must be updated with it.
        /// </summary>
        All = 7,
        /// <summary>
        /// The names the PXI controllers' and modules' catalog items give their platform support: single values of
        /// their own, each on an unused bit, so that no host test (HasFlag) takes one for a host it does not name.
        /// </summary>
        Native = 8,
        NetAndNativeDriverBacked = 16,
        PlatformSupport = 32,
        TargetSupport = 64,
        RtTargetSupport = 128,
        WindowsEmbedded = 256,
        RtOnly = 512,
    }
    
    public enum ProgrammingEnvironmentType : int
    {
        Other = 0,
        LabVIEWCurrent = 1,
        LabVIEWNxg = 2,
    }
    
    public enum RegistrationState : int
    {
        /// <summary>
        /// NotRegistered is 0, so an uninitialised value reads as not registered rather than as
        /// unknown.
        /// </summary>
        NotRegistered = 0,
        RegisteredToCurrentSystem = 1,
        RegisteredToOther = 2,
        RegistrationRequiresSetup = 3,
        RegistrationNotSupported = 4,
        RegistrationUnknown = 5,
        /// <summary>
        /// The names the hardware details give <see cref="RegisteredToOther"/> and <see cref="NotRegistered"/>.
        /// </summary>
        RegisteredToOtherSystem = RegisteredToOther,
        UnRegistered = NotRegistered,
        /// <summary>
        /// A plain value (named by 339's discovery back end): the hardware is known from a data source held in memory.
        /// </summary>
        InMemoryDataSource = 6,
        /// <summary>
        /// The registration states 368's DAQ network device helpers read from a device's reservation status (numbers not in
        /// the tree: the next free values).
        /// </summary>
        RegisteredAndAccessable = 7,
        RegisteredForExternalDriver = 8,
        RegisteredButIncompatible = 9,
    }
    
    public enum RemoteSystemConnectionState
    {
        /// <summary>
        /// The default value 0 means no attempt has been made yet, not that an attempt failed.
        /// </summary>
        NoConnectionAttempted = 0,
        AttemptingConnection = 1,
        ConnectionFailed = 2,
        ConnectionSucceeded = 3,
        /// <summary>
        /// Named by 239's remote systems manager for a minion that fails its update check (number not in the tree: the
        /// next free value).
        /// </summary>
        Aging = 4,
        /// <summary>
        /// The names some callers give <see cref="NoConnectionAttempted"/>: the system is not connected (callers test
        /// for it beside <see cref="ConnectionFailed"/> to know whether to connect).
        /// </summary>
        NotConnected = NoConnectionAttempted,
        Disconnected = NoConnectionAttempted,
        Offline = NoConnectionAttempted,
    }
    
    public static class RemoteSystemConstants
    {
        /// <summary>
        /// Used as the default user name when none is supplied.
        /// </summary>
        public const string DefaultAdministratorUserName = "admin";
        /// <summary>
        /// Upper bound on password length in characters; longer input should be rejected before it
        /// is sent.
        /// </summary>
        public const int MaxPasswordLength = 511;
    }
    
    public enum RemoteSystemImageType
    {
        BaseSystemImage = 0,
        LegacySoftwareSet = 1,
        LegacyStartupApplication = 2,
        LegacyCustomInstallation = 3,
    }
    
    public enum RemoteSystemsManagerState
    {
        
        /// <summary>
        /// Uninitialized is the default value.
        /// </summary>
        Uninitialized = 0,
        
        Initializing = 1,
        
        Initialized = 2,
        
        /// <summary>
        /// A single state covers both failure and disposal, so callers cannot tell the two apart
        /// from the state alone.
        /// </summary>
        FailedOrDisposed = 3,
    }
    
    internal enum RequiredSoftwareStatus
    {
        None = 0,
        Installed = 1,
        QueryFailed = 2,
        OptionalNotInstalled = 3,
        NotInstalled = 4,
        /// <summary>
        /// Values are not ordered by severity; compare them by name rather than with &lt; or &gt;.
        /// </summary>
        NotMinimumRequiredVersion = 5,
    }
    
    // A discovered device's reset modes (DiscoverySymbols.SupportedResetModes): 299's GPIB service names only None (counterfeit boards).
    [System.Flags()]
    public enum DiscoveryResetFlags
    {
        None = 0,
    }
    
    public enum ResourceChangeMode
    {
        None = 0,
        Create = 1,
        Modify = 2,
        Export = 3,
        Remove = 4,
        // Named by the plug-ins' resource change services (406, 285, 299 read them) and 368's commands (set them): values of their own (nothing persists them).
        Deploy,
        Reset,
        Realtime,
        InitializationAndRealtime,
        Read,
        Update,
        Deployment,
        FactoryDefaultDeployment,
        Augment,
        Masked,
        NoOpOrModify,
        SystemView,
        // Named by 338's switch resource change service (reads them) and its channel utilities (set ReplaceAll): values of their own (nothing persists them).
        DeploymentWithMatching,
        DeploymentWithoutMatching,
        ReplaceAll,
        // Named by 290's DC power resource change service (the deployment modes it takes): values of their own (nothing persists them).
        Reserve,
        VerifyMatch,
        // Named by 243's vision resource change service (the deployment modes it takes): values of their own (nothing persists them).
        BringOnline,
        BringUp,
        // Named by 400's power-supply resource change service (the deployment modes it takes): values of their own (nothing persists them).
        Complete,
        NotAdded,
        /// <summary>The name 368's RTSI commands give <see cref="Modify"/> (a device whose sync connections a cable's removal changes).</summary>
        ModifyExisting = Modify,
        /// <summary>The name 368's RTSI commands give <see cref="Remove"/> (the cable's own removal).</summary>
        DeleteExisting = Remove,
        /// <summary>The name 368's DAQmx resource change service gives <see cref="Remove"/> (a device's release).</summary>
        Delete = Remove,
        /// <summary>
        /// A rewrite: the resource is written again in full (368's DAQmx resource change service reserves CompactDAQ modules
        /// with it); a value of its own (nothing persists it).
        /// </summary>
        CreateAndDelete = NotAdded + 1,
        // Named by 299's GPIB resource change service (the deployment modes it takes): values of their own (nothing persists them).
        Move,
        Replace,
    }
    
    public enum ResourceConnectionStatus
    {
        NotSpecified = 0,
        RefreshRequired = 1,
        Connected = 2,
        Disconnected = 3,
        /// <summary>
        /// The name the status services' callers give <see cref="NotSpecified"/>: the service has no status to report.
        /// </summary>
        Undefined = NotSpecified,
        /// <summary>
        /// The states 368's DAQ network chassis and module status services report (numbers not in the tree: the next free
        /// values; the update processor treats them as it treats any state but Disconnected and RefreshRequired).
        /// </summary>
        Reserved = 4,
        Unknown = 5,
        Online = 6,
        Offline = 7,
        Disabled = 8,
        Missing = 9,
        Loaded = 10,
        NotResponding = 11,
    }
    
    public enum ResourceDependencyMode
    {
        /// <summary>
        /// The default value (0) refuses the operation when dependencies exist, so the cautious
        /// behaviour applies unless overridden.
        /// </summary>
        FailIfDependenciesExist = 0,
        IncludeDependencies = 1,
        IgnoreDependencies = 2,
        /// <summary>
        /// Plain values (named by 339's discovery back end, which deletes only the dependencies or only the dependents).
        /// </summary>
        DeleteDependenciesOnly = 3,
        DeleteDependentsOnly = 4,
        /// <summary>
        /// Leaves the dependencies out of the change (368's RTSI cable removal; number not in the tree: the next free value).
        /// </summary>
        Exclude = 5,
        /// <summary>
        /// The dependents of the resource (368's DAQ network chassis status service prepares its reservation change with
        /// them; number not in the tree: the next free value).
        /// </summary>
        Dependents = 6,
        /// <summary>
        /// The resources embedded in the system (368's DAQ network discovery agent removes a device with them; number not in
        /// the tree: the next free value).
        /// </summary>
        ResourcesEmbeddedInSystem = 7,
    }
    
    public static class SystemConfigurationErrorCodes
    {
        /// <summary>
        /// Compared against signed int error codes returned by system configuration calls; keep the
        /// sign.
        /// </summary>
        public const int BadPassword = -2147220361;
        public const int UnauthorizedUri = -2147220611;
    }
    
    public static class SystemManagementExportIdentifiers
    {
        /// <summary>
        /// Used as a MEF export contract name, so the string must match on both the export side and
        /// the import side.
        /// </summary>
        public const string DiscoveredNetworkDeviceStatusUpdaterExportIdentifier = "{580C65F2-E222-4B98-AA04-07C3BA22FAD2}";
    }
    
    internal enum UnassociatedResourceReason
    {
        ConnectedNoContent = 0,
        Disconnected = 1,
        NotSupported = 2,
    }
}
namespace NationalInstruments.SystemModel
{
    [NationalInstruments.Core.StableApiAttribute()]
    public enum ConnectorDirection
    {
        None = 0,
        Upstream = 1,
        Downstream = 2,
        /// <summary>
        /// The names the icon and connector-image callers give <see cref="None"/> (no direction set, the default).
        /// </summary>
        Unknown = None,
        Unassigned = None,
        /// <summary>
        /// The names a host's catalog items give its connectors: <see cref="Out"/> for an output-only connector that
        /// devices plug into (the host side, <see cref="Downstream"/>), <see cref="InOut"/> for one with no fixed direction.
        /// </summary>
        Out = Downstream,
        InOut = None,
        /// <summary>
        /// The names the PXI controllers' catalog items give the same two: <see cref="ToDevice"/> for the ports devices plug
        /// into (USB, GPIB, Thunderbolt), <see cref="Bidirectional"/> for the Ethernet connector.
        /// </summary>
        ToDevice = Downstream,
        Bidirectional = None,
        /// <summary>
        /// The names the DAQ devices' catalog items give the connector by which the device plugs into its host (its USB
        /// port or network interface; each item's comment says so): the device side, <see cref="Upstream"/>, as the
        /// other USB devices' items set it.
        /// </summary>
        DevicePort = Upstream,
        Provider = Upstream,
        Left = Upstream,
        PushedIntoBusHost = Upstream,
        Male = Upstream,
        Female = Upstream,
        Passive = Upstream,
        Target = Upstream,
    }
    
    /// <summary>
    /// Holds only constant keys, so there is nothing to measure for code coverage.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    internal static class DecorationCatalogBuilderConstants
    {
        /// <summary>
        /// These keys name stored properties; renaming one breaks reading of content saved under
        /// the old key.
        /// </summary>
        public const string DocumentationNodeTitle = "DocumentationNode.Title";
        public const string DocumentationNodeSubtitle = "DocumentationNode.Subtitle";
        public const string DocumentationNodeDescription = "DocumentationNode.Description";
        public const string DocumentationNodeForegroundColor = "DocumentationNode.ForegroundBrush";
        public const string DocumentationNodeFont = "DocumentationNode.Font";
        public const string DocumentationNodeIsTitleVisible = "DocumentationNode.IsTitleVisible";
        public const string DocumentationNodeIsSubtitleVisible = "DocumentationNode.IsSubtitleVisible";
        public const string DocumentationNodeIsDescriptionVisible = "DocumentationNode.IsDescriptionVisible";
        public const string DocumentationNodeIsImageVisible = "DocumentationNode.IsImageVisible";
        public const string DocumentationNodeBorderColor = "DocumentationNode.BorderColor";
        public const string DocumentationNodeBorderThickness = "DocumentationNode.BorderThickness";
        public const string DocumentationNodeBorderStyle = "DocumentationNode.BorderStyle";
        public const string DocumentationNodeBackgroundColor = "DocumentationNode.BackgroundColor";
        public const string DocumentationNodeImagePath = "DocumentationNode.ImagePath";
        /// <summary>
        /// Head and tail keys come in pairs; change both sides together.
        /// </summary>
        public const string SystemHardwareArrowheadAttachedTo = "SystemHardwareArrow.HeadAttachedTo";
        public const string SystemHardwareArrowTailAttachedTo = "SystemHardwareArrow.TailAttachedTo";
        public const string SystemHardwareArrowheadCoordinate = "SystemHardwareArrow.HeadCoordinate";
        public const string SystemHardwareArrowTailCoordinate = "SystemHardwareArrow.TailCoordinate";
        public const string SystemHardwareArrowheadDeltaPartsView = "SystemHardwareArrow.HeadDeltaPartsView";
        public const string SystemHardwareArrowTailDeltaPartsView = "SystemHardwareArrow.TailDeltaPartsView";
        public const string SystemHardwareArrowheadDeltaIconView = "SystemHardwareArrow.HeadDeltaIconView";
        public const string SystemHardwareArrowTailDeltaIconView = "SystemHardwareArrow.TailDeltaIconView";
    }
    
    /// <summary>
    /// Stable API; signature changes break external catalog builders.
    /// </summary>
    [NationalInstruments.Core.StableApiAttribute()]
    public interface IAccessoryConnectorHighLevelHelper : IHardwareHighLevelHelper, NationalInstruments.SourceModel.IHighLevelCatalogBuilderHelper
    {
        void AddAccessorySlot(NationalInstruments.SourceModel.IProcess process, string name, int connectorNumber, System.Collections.Generic.IEnumerable<string> tags, string localizedSlotName);
    }
    
    public interface ICanPhysicallyConnectService
    {
        bool CanBranch { get; }
        bool CanConnect(NationalInstruments.SourceModel.KindInfo kindOfOtherPort);
    }
    
    [NationalInstruments.Core.StableApiAttribute()]
    public interface IChassisHighLevelHelper : IAccessoryConnectorHighLevelHelper, IHardwareHighLevelHelper, NationalInstruments.SourceModel.IHighLevelCatalogBuilderHelper
    {
        void AddSlot(NationalInstruments.SourceModel.IProcess chassis, string name, int number, System.Collections.Generic.IEnumerable<SlotConnectorInfo> connectors);
        /// <summary>
        /// The TKind constraint limits the slot kind to ChassisSlotKind or a type derived from it.
        /// </summary>
        void AddSlot<TKind>(NationalInstruments.SourceModel.IProcess chassis, string name, int number, System.Collections.Generic.IEnumerable<SlotConnectorInfo> connectors) where TKind : ChassisSlotKind;
        /// <summary>
        /// The overload without a number leaves slot numbering to the implementation.
        /// </summary>
        void AddSlot(NationalInstruments.SourceModel.IProcess chassis, string name, System.Collections.Generic.IEnumerable<SlotConnectorInfo> connectors);
    }
    
    public interface ICommonDirectoryLookup
    {
        string FirmwareRootDirectory { get; }
    }
    
    [NationalInstruments.Core.StableApiAttribute()]
    public interface IConnectorHighLevelHelper : NationalInstruments.SourceModel.IHighLevelCatalogBuilderHelper
    {
        NationalInstruments.SourceModel.IProcess CreateRoot(NationalInstruments.SourceModel.KindName portKind, string catalogName);
        /// <summary>
        /// Creates the connector, port and cable kinds together as one root.
        /// </summary>
        NationalInstruments.SourceModel.IProcess CreateRoot(NationalInstruments.SourceModel.KindName connectorKind, NationalInstruments.SourceModel.KindName portKind, NationalInstruments.SourceModel.KindName cableKind, string catalogName);
        NationalInstruments.SourceModel.IProcess CreateInstance(System.Xml.Linq.XName connectorDefinition, string localizedConnectorName, string identifier);
        NationalInstruments.SourceModel.IProcess AddConnector(NationalInstruments.SourceModel.IProcess owner, System.Xml.Linq.XName connectorDefinition, string localizedConnectorName, ConnectorDirection direction);
        void SetRequired(NationalInstruments.SourceModel.IProcess connector, bool isRequired);
        void SetIsCommunicationsConnector(NationalInstruments.SourceModel.IProcess connector, bool isCommunicationsConnector);
        void SetConnectorDirection(NationalInstruments.SourceModel.IProcess connector, ConnectorDirection direction);
    }
    
    [NationalInstruments.Core.StableApiAttribute()]
    public interface IGpibInterfaceHighLevelHelper : NationalInstruments.SourceModel.IHighLevelCatalogBuilderHelper
    {
        NationalInstruments.SourceModel.IProcess AddGpibInterface(NationalInstruments.SourceModel.IProcess hardware, string localizedConnectorName, ConnectorDirection connectorDirection);
    }
    
    [NationalInstruments.Core.StableApiAttribute()]
    public interface IHardwareHighLevelHelper : NationalInstruments.SourceModel.IHighLevelCatalogBuilderHelper
    {
        NationalInstruments.SourceModel.IProcess CreateRoot(NationalInstruments.SourceModel.KindName kind, string localizedHardwareName, string catalogItemName, HardwareIdentifier identifier);
        void AddConnector(NationalInstruments.SourceModel.IProcess rootProcess, NationalInstruments.SourceModel.IProcess connector);
    }
    
    [NationalInstruments.Core.StableApiAttribute()]
    public interface IModuleHighLevelHelper : IHardwareHighLevelHelper, NationalInstruments.SourceModel.IHighLevelCatalogBuilderHelper, IAccessoryConnectorHighLevelHelper
    {
        /// <summary>
        /// numberOfSlotsTaken is the number of chassis slots the module occupies.
        /// </summary>
        NationalInstruments.SourceModel.IProcess CreateRoot(NationalInstruments.SourceModel.KindName formFactorKind, string localizedHardwareName, string catalogItemName, HardwareIdentifier identifier, int numberOfSlotsTaken);
        NationalInstruments.SourceModel.IProcess CreateRoot(NationalInstruments.SourceModel.KindName formFactorKind, NationalInstruments.SourceModel.KindName functionKind, string localizedHardwareName, string catalogItemName, HardwareIdentifier identifier, int numberOfSlotsTaken);
        void AddInternalsProcess(NationalInstruments.SourceModel.IProcess moduleProcess, NationalInstruments.SourceModel.IProcess internalsProcess);
        NationalInstruments.SourceModel.IProcess GetInternalsProcess(NationalInstruments.SourceModel.IProcess moduleProcess);
        void SetNumberOfSlotsTaken(NationalInstruments.SourceModel.IProcess moduleProcess, int numberOfSlotsTaken);
        /// <summary>
        /// slotLocation places the connector within the slots the module occupies.
        /// </summary>
        void AddModuleConnector(NationalInstruments.SourceModel.IProcess moduleProcess, SlotConnectorInfo connectorInfo, int slotLocation);
        void AddModuleConnector(NationalInstruments.SourceModel.IProcess moduleProcess, SlotConnectorInfo connectorInfo);
    }
    
    [NationalInstruments.Core.StableApiAttribute()]
    public interface INetworkInterfaceHighLevelHelper : NationalInstruments.SourceModel.IHighLevelCatalogBuilderHelper
    {
        NationalInstruments.SourceModel.IProcess AddNetworkInterface(NationalInstruments.SourceModel.IProcess hardware, string localizedConnectorName, ConnectorDirection connectorDirection);
    }
    
    [NationalInstruments.Core.StableApiAttribute()]
    public interface ISerialInterfaceHighLevelHelper : NationalInstruments.SourceModel.IHighLevelCatalogBuilderHelper
    {
        /// <summary>
        /// Unlike AddSerialInterface, this returns an existing serial connector if one is already
        /// present, so repeated calls do not add duplicates.
        /// </summary>
        NationalInstruments.SourceModel.IProcess CreateSerialConnectorIfNeeded(NationalInstruments.SourceModel.IProcess hardware, string localizedConnectorName, ConnectorDirection connectorDirection);
        NationalInstruments.SourceModel.IProcess AddSerialInterface(NationalInstruments.SourceModel.IProcess hardware, string localizedConnectorName, ConnectorDirection connectorDirection);
    }
    
    public static class InputDataRegisterCount
    {
        /// <summary>
        /// The sentinel -1 cannot be a real register count, so it selects automatic sizing.
        /// </summary>
        public const int Auto = -1;
    }
    
    /// <summary>
    /// Flags; values combine bitwise and None (0) requests no data.
    /// </summary>
    [System.Flags()]
    public enum MonitorDataTypes
    {
        None = 0,
        Cpu = 1,
        Fan = 2,
        Memory = 4,
        HardDrive = 8,
        Temperature = 16,
        Voltage = 32,
        Power = 64,
        /// <summary>
        /// ControllerMonitoringTypes = Cpu | Memory | HardDrive = 1 + 4 + 8 = 13; it excludes Fan,
        /// Temperature, Voltage and Power.
        /// </summary>
        ControllerMonitoringTypes = 13,
        /// <summary>The source of a PXI chassis' 10 MHz clock (<see cref="NationalInstruments.SystemModel.MonitorData.Clock10SourceData"/>).</summary>
        Clock10Source = 128,
        // The status sections the driver plug-ins' status buttons ask for. These flags stay in the process (the
        // read-monitor-data operation maps each to the attribute tags it reads), so they take the next free bits.
        IviConfigurationStatus = 256,
        InterchangeabilityStatus = 512,
        Calibration = 1024,
        ProgramCounter = 2048,
        Inventory = 4096,
        IviInstance = 8192,
    }
    
    /// <summary>
    /// Declared as uint to hold the full 32-bit flag range; casting to int can turn high bits
    /// negative.
    /// </summary>
    [System.Flags()]
    public enum NetworkAdapterModes : uint
    {
        None = 0,
        Disabled = 1,
        TcpIpEthernet = 2,
        /// <summary>
        /// The gap between 2 and 32 leaves bits 2 to 4 unassigned here.
        /// </summary>
        TcpIpWlan = 32,
    }
    
    [System.Flags()]
    public enum TcpIPv4RequestModes : uint
    {
        /// <summary>
        /// None (0) means no mode is selected.
        /// </summary>
        None = 0,
        Static = 1,
        DhcpLinkLocal = 2,
        LinkLocalOnly = 4,
        DhcpOnly = 8,
        /// <summary>
        /// All = Static | DhcpLinkLocal | LinkLocalOnly | DhcpOnly = 1 + 2 + 4 + 8 = 15.
        /// </summary>
        All = 15,
    }
    
    /// <summary>
    /// Wired speeds use bits 1 to 6 (2 to 64) and wireless speeds use bits 17 to 21, so the two
    /// groups never overlap.
    /// </summary>
    [System.Flags()]
    public enum TcpLinkSpeeds : uint
    {
        None = 0,
        /// <summary>
        /// Auto is a separate bit, so it can be set alongside specific speeds.
        /// </summary>
        Auto = 1,
        TenMegabitHalf = 2,
        TenMegabitFull = 4,
        HundredMegabitHalf = 8,
        HundredMegabitFull = 16,
        GigabitHalf = 32,
        GigabitFull = 64,
        /// <summary>
        /// Wireless values start at 131072 (bit 17); a mask of 4063232 selects every wireless
        /// speed.
        /// </summary>
        Wireless80211a = 131072,
        Wireless80211b = 262144,
        Wireless80211g = 524288,
        Wireless80211n = 1048576,
        Wireless80211n5GHz = 2097152,
    }
    
    /// <summary>
    /// Flags; more than one detection method can be reported at once.
    /// </summary>
    [System.Flags()]
    public enum TcpPacketDetection : uint
    {
        None = 0,
        LineInterrupt = 1,
        Polling = 2,
        SignaledInterrupt = 4,
    }
}
namespace NationalInstruments.SystemModel.DfirBuilder
{
    public interface IDfirBuilderRegistrant
    {
        /// <summary>
        /// Called once per registrant so that it can add its builders through the helper.
        /// </summary>
        void Register(IDfirBuilderRegistrantHelper helper);
    }
    
    public interface IDfirBuilderRegistrantHelper
    {
        void RegisterTargetDfirBuilder(NationalInstruments.SourceModel.KindName targetKind, ITargetDfirBuilder service);
        /// <summary>
        /// Builders are keyed by the pair of process kind and target kind, so one process kind can
        /// have a different builder for each target.
        /// </summary>
        void RegisterProcessDfirBuilder(NationalInstruments.SourceModel.KindName processKind, NationalInstruments.SourceModel.KindName targetKind, IProcessDfirBuilder service);
    }
    
    public interface IDfirBuilderRegistry
    {
        /// <summary>
        /// Takes KindInfo rather than KindName, so a lookup can match a registered kind through its
        /// kind information.
        /// </summary>
        IProcessDfirBuilder FindProcessDfirBuilder(NationalInstruments.SourceModel.KindInfo processKind, NationalInstruments.SourceModel.KindInfo targetKind);
        ITargetDfirBuilder FindTargetDfirBuilder(NationalInstruments.SourceModel.KindInfo targetKind);
    }
    
    public interface IProcessDfirBuilder
    {
        void Build(NationalInstruments.SourceModel.IProcess process, NationalInstruments.SourceModel.IProcess target, NationalInstruments.Dfir.Frame destination);
    }
    
    public interface ITargetDfirBuilder
    {
        void Build(NationalInstruments.SourceModel.IProcess target, NationalInstruments.Dfir.DfirRoot dfirRoot);
    }
}
namespace NationalInstruments.SystemModel.Envoys
{
    public interface IEnvoyBindingKeywordService
    {
        System.Collections.Generic.IEnumerable<NationalInstruments.Core.BindingKeyword> GetBindingKeywords(NationalInstruments.SourceModel.ISystemModelContent content);
        System.Collections.Generic.IEnumerable<NationalInstruments.Core.BindingKeyword> GetForbiddenBindingKeywords(NationalInstruments.SourceModel.ISystemModelContent content);
    }
    
    internal interface IEnvoyCoordinator
    {
        NationalInstruments.SourceModel.Envoys.Envoy CreateEnvoyForContent(NationalInstruments.SourceModel.ISystemModelContent content, NationalInstruments.SourceModel.Envoys.FileStreamInfo info);
        /// <summary>
        /// Returns whether the envoy was moved; oldOwner is the process's previous owner.
        /// </summary>
        bool ReparentAssociatedEnvoyIfNecessary(NationalInstruments.SourceModel.IProcess process, NationalInstruments.SourceModel.IProcess oldOwner);
        /// <summary>
        /// Passing force as true updates the keywords even when the target did not change.
        /// </summary>
        void UpdateEnvoyBindingKeywords(NationalInstruments.SourceModel.ISystemModelContent content, NationalInstruments.SourceModel.IProcess oldTarget, NationalInstruments.SourceModel.IProcess newTarget, bool force);
    }
    
    public interface IEnvoyFacadeHelper : NationalInstruments.SourceModel.IFacade, NationalInstruments.SourceModel.ISystemFacade, NationalInstruments.SourceModel.IPropertyValueSetter, NationalInstruments.SourceModel.ICatalogItemInstantiator, NationalInstruments.SourceModel.IAddStuffToMergeScripts
    {
        void AddEnvoyProcessMapping(NationalInstruments.SourceModel.Envoys.Envoy associatedEnvoy, NationalInstruments.SourceModel.ISystemModelContent content);
        void RemoveEnvoyProcessMapping(NationalInstruments.SourceModel.Envoys.Envoy associatedEnvoy);
        NationalInstruments.SourceModel.Envoys.Envoy GetAssociatedEnvoy(NationalInstruments.SourceModel.ISystemModelContent content);
        NationalInstruments.SourceModel.ISystemModelContent GetAssociatedContent(NationalInstruments.SourceModel.Envoys.Envoy envoy);
        NationalInstruments.SourceModel.Envoys.Envoy RootEnvoy { get; }
    }
    
    public interface IEnvoyManagementService
    {
        void OnCreated(NationalInstruments.SourceModel.ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, NationalInstruments.SourceModel.Envoys.FileStreamInfo info);
        void OnParented(NationalInstruments.SourceModel.ISystemModelContent content, NationalInstruments.SourceModel.ISystemModelContent oldOwner, IEnvoyFacadeHelper envoyFacadeHelper);
        /// <summary>
        /// The envoy is passed in explicitly because, once the content is deleted, it may no longer
        /// be reachable from that content.
        /// </summary>
        void OnDeleted(NationalInstruments.SourceModel.ISystemModelContent content, NationalInstruments.SourceModel.Envoys.Envoy associatedEnvoy, NationalInstruments.SourceModel.ISystemModelContent oldOwner, IEnvoyFacadeHelper envoyFacadeHelper);
        System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Envoys.MergeScriptData> PaletteMergeScript(NationalInstruments.SourceModel.Envoys.Envoy associatedEnvoy, string clipboardDataFormat, string paletteIdentifier);
        void AddEnvoyToMergeScript(NationalInstruments.SourceModel.ISystemModelContent contentMerged, NationalInstruments.SourceModel.MergeScriptApi api, IEnvoyFacadeHelper envoyFacadeHelper);
        NationalInstruments.SourceModel.Envoys.NameUniqueness NameUniqueness { get; }
        NationalInstruments.SourceModel.DynamicPropertySymbol<string> AliasNameSynchronizationSymbol { get; }
    }
    
    internal interface IEnvoySuperimpositionContainer : NationalInstruments.SourceModel.ISuperimpositionContainer
    {
        /// <summary>
        /// Maps each content item to its superimposed counterpart.
        /// </summary>
        NationalInstruments.SourceModel.ContentDictionary<NationalInstruments.SourceModel.Content, NationalInstruments.SourceModel.Content> ContentMappings { get; }
    }
    
    internal interface IProcessBackedEnvoyServiceFactory<TInterface> where TInterface : class
    {
        TInterface CreateProcessBackedEnvoyService();
    }
    
    public interface IResourceParentingObserver
    {
        void OnResourceParenting(NationalInstruments.SourceModel.ISystemModelContent content, NationalInstruments.SourceModel.OwnerComponentChangeType changeType);
    }
    
    public interface IResourceParentingRegistrar
    {
        /// <summary>
        /// Higher or lower priority orders observers; the order is decided by the registrar.
        /// </summary>
        void AddObserver(IResourceParentingObserver observer, NationalInstruments.SourceModel.KindInfo kind, double priority);
        void RemoveObserver(IResourceParentingObserver observer);
    }
    
    internal interface IRootEnvoyProvider
    {
        NationalInstruments.SourceModel.Envoys.Envoy RootEnvoy { get; }
    }
    
    public interface IScopeRefactorPolicy
    {
        bool ShouldRefactorForScopeRename(NationalInstruments.SourceModel.ISystemModelContent scope);
        System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.ISystemModelContent> AdditionalContentToRenameWithScope(NationalInstruments.SourceModel.ISystemModelContent scope);
        /// <summary>
        /// Decides whether renaming or reparenting modifiedContent inside this scope triggers a
        /// refactor.
        /// </summary>
        bool ShouldRefactorForDescendantRenameOrReparent(NationalInstruments.SourceModel.ISystemModelContent scope, NationalInstruments.SourceModel.ISystemModelContent modifiedContent);
    }
    
    public interface ISystemDiagramProcessChangedObserverRegistrar
    {
        void AddObserver(NationalInstruments.SourceModel.IDependencyTargetExportChanged observer, System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Envoys.Envoy> envoys, double priority);
        void RemoveObserver(NationalInstruments.SourceModel.IDependencyTargetExportChanged observer);
    }
    
    public interface ISystemDiagramResourceSignatureService
    {
        NationalInstruments.DataTypes.ValriTor GetSignature(NationalInstruments.SourceModel.ISystemModelContent content);
    }
}

// Stand-in for the data-logging program's core: the hardware topology (what the system knows of a device, module or
// chassis, the models of that hardware in the system document, the owner of the system's chassis models, and how they are
// shown) as the DAQmx provider (371) calls it, written from its calls only.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Lumberjack.Core.Sync;

namespace NationalInstruments.Lumberjack.Core.HardwareTopology
{
    /// <summary>
    /// The family a piece of hardware belongs to (the values the providers name).
    /// </summary>
    public enum DeviceFamily
    {
        Unknown,
        CompactDAQ,
        Cdaq = CompactDAQ,
        CdaqChassis = CompactDAQ,
        Cdaq_Device = CompactDAQ,
        LegacyCdaq,
        FieldDAQ,
        XSeries,
        MSeries,
        FSeries,
        R,
        SCExpress,
        Digital,
        DSA,
        AnalogOut,
        LowCostDaqUsb,
        CompactRio,
        Pxie,
        PxieDevice,
        PxiModularInstrument,
        PxieModularInstrument,
        FieldPoint
    }

    /// <summary>
    /// The bus a piece of hardware is reached through (the values the providers name).
    /// </summary>
    public enum BusType
    {
        Unknown,
        Pxi,
        Pxie,
        Usb,
        Ethernet,

        /// <summary>A module whose chassis is of the CDaq kind (the timing constraints read it).</summary>
        CDaq
    }

    /// <summary>
    /// Answers a named property of a piece of hardware (the names the core asks for: "IsChassis", "IpAddresses", ...).
    /// </summary>
    public interface IHardwareInformationProvider
    {
        bool TryGetProperty(ISystemModelContent hardware, string propertyName, out object propertyValue);
    }

    /// <summary>
    /// What the system knows of one piece of hardware (a device, module or chassis): a holder the host fills.
    /// </summary>
    public class HardwareInformation
    {
        private IReadOnlyList<string> _ipAddresses = Array.Empty<string>();

        private IReadOnlyCollection<string> _supportedSoftFrontPanels = Array.Empty<string>();

        public HardwareInformation(ISystemModelContent hardware)
        {
            Hardware = hardware;
        }

        /// <summary>
        /// Information for <paramref name="hardware"/> that starts as a copy of <paramref name="other"/>.
        /// </summary>
        public HardwareInformation(ISystemModelContent hardware, HardwareInformation other)
            : this(hardware)
        {
            UserAlias = other.UserAlias;
            SerialNumber = other.SerialNumber;
            AncestorUserAlias = other.AncestorUserAlias;
            AncestorSerialNumber = other.AncestorSerialNumber;
            IsChassis = other.IsChassis;
            IsModule = other.IsModule;
            IsAccessory = other.IsAccessory;
            IsStandaloneUsbDevice = other.IsStandaloneUsbDevice;
            HasLegacyCounters = other.HasLegacyCounters;
            DeviceFamily = other.DeviceFamily;
            BusType = other.BusType;
            IpAddresses = other.IpAddresses;
            ProductIdentifier = other.ProductIdentifier;
            Slot = other.Slot;
            ModelName = other.ModelName;
            IsSimulated = other.IsSimulated;
            NumberOfSlots = other.NumberOfSlots;
            SupportsPlugAndPlayAccessories = other.SupportsPlugAndPlayAccessories;
            SupportedSoftFrontPanels = other.SupportedSoftFrontPanels;
            SupportsSyncDomain = other.SupportsSyncDomain;
            SupportsPxiMultiChassisSignalBasedSynchronization = other.SupportsPxiMultiChassisSignalBasedSynchronization;
            Accessories = other.Accessories;
        }

        public ISystemModelContent Hardware { get; }

        public string UserAlias { get; set; }

        public string SerialNumber { get; set; }

        public string AncestorUserAlias { get; set; }

        public string AncestorSerialNumber { get; set; }

        public bool IsChassis { get; set; }

        public bool IsModule { get; set; }

        /// <summary>Whether the hardware is an accessory on a device's connector (it is no model entry of its own).</summary>
        public bool IsAccessory { get; set; }

        public bool IsStandaloneUsbDevice { get; set; }

        public bool HasLegacyCounters { get; set; }

        public DeviceFamily DeviceFamily { get; set; }

        public BusType BusType { get; set; }

        public IReadOnlyList<string> IpAddresses
        {
            get { return _ipAddresses; }
            set { _ipAddresses = value ?? Array.Empty<string>(); }
        }

        /// <summary>The product's numeric identifier (the datasheets are looked up by it).</summary>
        public ulong ProductIdentifier { get; set; }

        /// <summary>The slot of a module in its chassis.</summary>
        public ulong Slot { get; set; }

        public string ModelName { get; set; }

        public bool IsSimulated { get; set; }

        /// <summary>The number of connectors (slots) of a module, or of module slots of a chassis.</summary>
        public uint NumberOfSlots { get; set; }

        /// <summary>Whether accessories plugged into the hardware identify themselves.</summary>
        public bool SupportsPlugAndPlayAccessories { get; set; }

        /// <summary>Whether the hardware synchronizes over a time-sensitive network domain.</summary>
        public bool SupportsSyncDomain { get; set; }

        /// <summary>Whether a PXI chassis synchronizes with the chassis daisy-chained to it by signals.</summary>
        public bool SupportsPxiMultiChassisSignalBasedSynchronization { get; set; }

        /// <summary>The accessories found on the hardware's connectors (each by its ancestor's alias and its slot).</summary>
        public IReadOnlyCollection<HardwareInformation> Accessories { get; set; } = Array.Empty<HardwareInformation>();

        /// <summary>The names of the soft front panels the hardware supports (a provider adapts channels only for its own).</summary>
        public IReadOnlyCollection<string> SupportedSoftFrontPanels
        {
            get { return _supportedSoftFrontPanels; }
            set { _supportedSoftFrontPanels = value ?? Array.Empty<string>(); }
        }
    }

    /// <summary>
    /// What the system knows of a device after it was renamed: its new information and the name it had before.
    /// </summary>
    public class HardwareRenamedInformation : HardwareInformation
    {
        public HardwareRenamedInformation(ISystemModelContent hardware, HardwareInformation renamed, string oldUserAlias)
            : base(hardware, renamed)
        {
            OldUserAlias = oldUserAlias;
        }

        public string OldUserAlias { get; }
    }

    /// <summary>
    /// Shows a piece of hardware in the system's views.
    /// </summary>
    public interface IHardwareDisplayStrategy
    {
        string DisplayName { get; }

        string ShortDisplayName { get; }

        string DisplayDescription { get; }
    }

    /// <summary>
    /// Makes the display strategy for the hardware it supports (exported by the providers).
    /// </summary>
    public interface IHardwareDisplayStrategyProvider
    {
        string UniqueId { get; }

        bool IsSupported(HardwareInformation hardwareInformation);

        IHardwareDisplayStrategy CreateDisplayStrategy(HardwareModel hardware);
    }

    /// <summary>
    /// The display of hardware that no provider supports: no name and no description known.
    /// </summary>
    public class UnknownHardwareDisplayStrategy : IHardwareDisplayStrategy
    {
        public static UnknownHardwareDisplayStrategy Instance { get; } = new UnknownHardwareDisplayStrategy();

        protected UnknownHardwareDisplayStrategy()
        {
        }

        public virtual string DisplayName => string.Empty;

        public virtual string ShortDisplayName => string.Empty;

        public virtual string DisplayDescription => string.Empty;
    }

    /// <summary>
    /// An element with a group path in the system's tables: the path is cached by the element and rebuilt after
    /// <see cref="InvalidatePath"/>; the named properties change its path name.
    /// </summary>
    public interface IPathProvider
    {
        GroupPathData Path { get; }

        IReadOnlyCollection<string> PropertiesCausingPathNameChange { get; }

        void InvalidatePath();
    }

    /// <summary>
    /// The model of a piece of hardware in the system document: its names, serial number and whether it is simulated.
    /// </summary>
    /// <summary>
    /// A module in the system document, named in its chassis.
    /// </summary>
    public interface IModuleModel : IPathProvider
    {
        /// <summary>The name of the chassis the module sits in.</summary>
        string Chassis { get; set; }
    }

    /// <summary>
    /// A chassis in the system document and the modules in it.
    /// </summary>
    public interface IChassisModel : IPathProvider
    {
        string DeviceName { get; }

        string SerialNumber { get; }

        IReadOnlyCollection<IModuleModel> Modules { get; }
    }

    public abstract class HardwareModel : UIModel, IPathProvider
    {
        private IHardwareDisplayStrategy _displayStrategy;

        public static readonly PropertySymbol DeviceNameSymbol = ExposePropertySymbol<HardwareModel>(nameof(DeviceName), string.Empty);

        public static readonly PropertySymbol DeviceLabelSymbol = ExposePropertySymbol<HardwareModel>(nameof(DeviceLabel), string.Empty);

        public static readonly PropertySymbol ProductNameSymbol = ExposePropertySymbol<HardwareModel>(nameof(ProductName), string.Empty);

        public static readonly PropertySymbol SerialNumberSymbol = ExposePropertySymbol<HardwareModel>(nameof(SerialNumber), string.Empty);

        public static readonly PropertySymbol IsSimulatedSymbol = ExposePropertySymbol<HardwareModel>(nameof(IsSimulated), false);

        public static readonly PropertySymbol ProductIdentifierSymbol = ExposePropertySymbol<HardwareModel>(nameof(ProductIdentifier), 0ul);

        public static readonly PropertySymbol AvailableSymbol = ExposePropertySymbol<HardwareModel>(nameof(Available), false);

        public static readonly PropertySymbol DeviceFamilySymbol = ExposePropertySymbol<HardwareModel>(nameof(DeviceFamily), default(DeviceFamily));

        public static readonly PropertySymbol BusTypeSymbol = ExposePropertySymbol<HardwareModel>(nameof(BusType), default(BusType));

        public string DeviceName
        {
            get { return ImmediateValueOrDefault<string>(DeviceNameSymbol); }
            set { SetOrReplaceImmediateValue(DeviceNameSymbol, value); }
        }

        public string DeviceLabel
        {
            get { return ImmediateValueOrDefault<string>(DeviceLabelSymbol); }
            set { SetOrReplaceImmediateValue(DeviceLabelSymbol, value); }
        }

        public string ProductName
        {
            get { return ImmediateValueOrDefault<string>(ProductNameSymbol); }
            set { SetOrReplaceImmediateValue(ProductNameSymbol, value); }
        }

        public string SerialNumber
        {
            get { return ImmediateValueOrDefault<string>(SerialNumberSymbol); }
            set { SetOrReplaceImmediateValue(SerialNumberSymbol, value); }
        }

        public bool IsSimulated
        {
            get { return ImmediateValueOrDefault<bool>(IsSimulatedSymbol); }
            set { SetOrReplaceImmediateValue(IsSimulatedSymbol, value); }
        }

        public ulong ProductIdentifier
        {
            get { return ImmediateValueOrDefault<ulong>(ProductIdentifierSymbol); }
            set { SetOrReplaceImmediateValue(ProductIdentifierSymbol, value); }
        }

        /// <summary>The hardware's family, saved with the model (the file mutations write it).</summary>
        public DeviceFamily DeviceFamily
        {
            get { return ImmediateValueOrDefault<DeviceFamily>(DeviceFamilySymbol); }
            set { SetOrReplaceImmediateValue(DeviceFamilySymbol, value); }
        }

        /// <summary>The bus the hardware is reached on, saved with the model.</summary>
        public BusType BusType
        {
            get { return ImmediateValueOrDefault<BusType>(BusTypeSymbol); }
            set { SetOrReplaceImmediateValue(BusTypeSymbol, value); }
        }

        /// <summary>What the system last told of the hardware; null before it was discovered.</summary>
        public HardwareInformation HardwareInformation { get; private set; }

        /// <summary>The icon the hardware is shown with; null for the kind's own.</summary>
        public string IconPath { get; set; }

        /// <summary>
        /// Whether the hardware is present in the system (discovered and not removed since).
        /// </summary>
        public bool Available
        {
            get { return ImmediateValueOrDefault<bool>(AvailableSymbol); }
            set { SetOrReplaceImmediateValue(AvailableSymbol, value); }
        }

        /// <summary>
        /// The system discovered this hardware: it is present, with what the system knows of it.
        /// </summary>
        /// <summary>Whether the hardware is set up for use in the system (each kind of hardware says when).</summary>
        public abstract bool Configured { get; }

        /// <summary>How the hardware is shown: the strategy of the first display-strategy provider that supports it once
        /// it was discovered, else the kind's default.</summary>
        public IHardwareDisplayStrategy DisplayStrategy => _displayStrategy ?? DefaultHardwareDisplayStrategy;

        protected virtual IHardwareDisplayStrategy DefaultHardwareDisplayStrategy => UnknownHardwareDisplayStrategy.Instance;

        /// <summary>The hardware's name, short name and description in the system's views, as its display strategy gives them.</summary>
        public string DisplayName => DisplayStrategy.DisplayName;

        public string ShortDisplayName => DisplayStrategy.ShortDisplayName;

        public string DisplayDescription => DisplayStrategy.DisplayDescription;

        /// <summary>The argument that opens the hardware in the hardware explorer: its device name.</summary>
        public string NiMaxArgument => DeviceName;

        /// <summary>Sets up what the model derives from its saved or default state; nothing at this level.</summary>
        public virtual void InitializeModel()
        {
        }

        public virtual void AddDiscoveredHardware(HardwareInformation hardwareInformation)
        {
            Available = true;
            UpdateHardwareInformation(hardwareInformation);
            var provider = Host?.GetSharedExportedValues<IHardwareDisplayStrategyProvider>().FirstOrDefault(p => p.IsSupported(hardwareInformation));
            if (provider != null)
            {
                _displayStrategy = provider.CreateDisplayStrategy(this);
            }
        }

        /// <summary>
        /// The hardware was renamed in the system: the model takes its new information.
        /// </summary>
        public virtual void RenameDiscoveredHardware(HardwareRenamedInformation hardwareRenamedInformation)
        {
            UpdateHardwareInformation(hardwareRenamedInformation);
        }

        /// <summary>
        /// The hardware left the system: the model stays, with what it last knew, and is no longer available.
        /// </summary>
        public virtual void RemoveDiscoveredHardware(HardwareInformation hardwareInformation)
        {
            Available = false;
        }

        /// <summary>
        /// Copies what the system knows of the hardware into the model (nothing when there is no information).
        /// </summary>
        protected virtual void UpdateHardwareInformation(HardwareInformation hardwareInformation)
        {
            if (hardwareInformation == null)
            {
                return;
            }

            HardwareInformation = hardwareInformation;
            DeviceName = hardwareInformation.UserAlias;
            SerialNumber = hardwareInformation.SerialNumber;
            DeviceFamily = hardwareInformation.DeviceFamily;
            BusType = hardwareInformation.BusType;
            ProductIdentifier = hardwareInformation.ProductIdentifier;
            IsSimulated = hardwareInformation.IsSimulated;
        }

        /// <summary>
        /// Whether this model stands for the hardware <paramref name="other"/> describes.
        /// </summary>
        public bool Equals(HardwareInformation other)
        {
            return other != null && EqualsCore(other);
        }

        /// <summary>
        /// The same product with the same serial number.
        /// </summary>
        protected virtual bool EqualsCore(HardwareInformation other)
        {
            return ProductIdentifier == other.ProductIdentifier && string.Equals(SerialNumber, other.SerialNumber, StringComparison.Ordinal);
        }

        public abstract GroupPathData Path { get; }

        public virtual IReadOnlyCollection<string> PropertiesCausingPathNameChange => Array.Empty<string>();

        public abstract void InvalidatePath();
    }

    /// <summary>
    /// The model of a chassis: the hardware that holds modules in its slots, reached by host name or address.
    /// </summary>
    /// <summary>
    /// How a module is named in the system's group paths: by its device name.
    /// </summary>
    public static class ModuleModelExtensions
    {
        /// <summary>The properties whose change renames the module's path.</summary>
        public static IReadOnlyCollection<string> PropertiesCausingPathNameChange { get; } = new[] { nameof(HardwareModel.DeviceName) };

        public static string GetPathName(this HardwareModel module) => module.DeviceName;
    }

    /// <summary>
    /// How a chassis is named in the system's group paths: by its device name.
    /// </summary>
    public static class ChassisModelExtensions
    {
        /// <summary>The properties whose change renames the chassis's path.</summary>
        public static IReadOnlyCollection<string> PropertiesCausingPathNameChange { get; } = new[] { nameof(HardwareModel.DeviceName) };
    }

    /// <summary>
    /// A chassis of the system (saved in the channel specification's chassis model owner); its modules are those of the
    /// providers' chassis proxies registered with it.
    /// </summary>
    public class ChassisModel : HardwareModel
    {
        private const string LocalName = "ChassisModel";
        private GroupPathData _path;

        protected ChassisModel()
        {
        }

        [XmlParserFactoryMethod(LocalName, Sync.SynchronizationModel.CoreNamespace)]
        public static ChassisModel Create(IElementCreateInfo info)
        {
            var chassis = new ChassisModel();
            chassis.Initialize(info);
            return chassis;
        }

        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(LocalName, Sync.SynchronizationModel.CoreNamespace);

        /// <summary>The providers' proxies of this chassis.</summary>
        internal List<IChassisModel> Proxies { get; } = new List<IChassisModel>();

        /// <summary>The modules in this chassis, as its proxies hold them.</summary>
        public IReadOnlyCollection<HardwareModel> Modules => Proxies.SelectMany(p => p.Modules).OfType<HardwareModel>().ToList();

        private OwnerComponentCollection _components;

        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>How the chassis's modules are synchronized: its synchronization model component, else none.</summary>
        public SynchronizationModel SynchronizationModel => Components.OfType<SynchronizationModel>().FirstOrDefault() ?? NullSynchronizationModel.Instance;

        /// <summary>A chassis is configured when one of its modules is.</summary>
        public override bool Configured => Modules.Any(m => m.Configured);

        public override GroupPathData Path => _path ?? (_path = new GroupPathData(this.GetPathName()));

        public override void InvalidatePath()
        {
            _path = null;
        }

        public static readonly PropertySymbol HostnameSymbol = ExposePropertySymbol<ChassisModel>(nameof(Hostname), string.Empty);

        public static readonly PropertySymbol NumberOfSlotsSymbol = ExposePropertySymbol<ChassisModel>(nameof(NumberOfSlots), 0u);

        public static readonly PropertySymbol IsLocalSystemSymbol = ExposePropertySymbol<ChassisModel>(nameof(IsLocalSystem), false);

        private IReadOnlyList<string> _ipAddresses = Array.Empty<string>();

        public string Hostname
        {
            get { return ImmediateValueOrDefault<string>(HostnameSymbol); }
            set { SetOrReplaceImmediateValue(HostnameSymbol, value); }
        }

        public uint NumberOfSlots
        {
            get { return ImmediateValueOrDefault<uint>(NumberOfSlotsSymbol); }
            set { SetOrReplaceImmediateValue(NumberOfSlotsSymbol, value); }
        }

        public bool IsLocalSystem
        {
            get { return ImmediateValueOrDefault<bool>(IsLocalSystemSymbol); }
            set { SetOrReplaceImmediateValue(IsLocalSystemSymbol, value); }
        }

        public IReadOnlyList<string> IpAddresses
        {
            get { return _ipAddresses; }
            set { _ipAddresses = value ?? Array.Empty<string>(); }
        }

        public static readonly PropertySymbol DirectDaisyChainedPxiChassisNamesSymbol =
            ExposePropertySymbol<ChassisModel>(nameof(DirectDaisyChainedPxiChassisNames), Array.Empty<string>());

        /// <summary>Whether the chassis synchronizes over a time-sensitive network domain, as its hardware says.</summary>
        public bool SupportsSyncDomain => HardwareInformation?.SupportsSyncDomain ?? false;

        /// <summary>The device names of the PXI chassis cabled directly to this one.</summary>
        public IReadOnlyCollection<string> DirectDaisyChainedPxiChassisNames
        {
            get { return ImmediateValueOrDefault<IReadOnlyCollection<string>>(DirectDaisyChainedPxiChassisNamesSymbol) ?? Array.Empty<string>(); }
            set { SetOrReplaceImmediateValue(DirectDaisyChainedPxiChassisNamesSymbol, value); }
        }

        /// <summary>Every chassis of the system reached through daisy-chain cables from this one (itself included where
        /// the chain holds another), found among the owner's chassis by device name; empty where none is cabled.</summary>
        public IReadOnlyCollection<ChassisModel> AllDaisyChainedPxiChassisModels
        {
            get
            {
                var owner = Owner as ChassisModelOwner;
                var all = owner?.ChassisModels.ToList() ?? new List<ChassisModel> { this };
                var chain = new List<ChassisModel> { this };
                for (int i = 0; i < chain.Count; i++)
                {
                    var current = chain[i];
                    foreach (var other in all.Where(c => !chain.Contains(c)
                        && (current.DirectDaisyChainedPxiChassisNames.Contains(c.DeviceName) || c.DirectDaisyChainedPxiChassisNames.Contains(current.DeviceName))).ToList())
                    {
                        chain.Add(other);
                    }
                }

                return chain.Count > 1 ? chain : new List<ChassisModel>();
            }
        }

        /// <summary>Whether the hardware is this chassis's: its ancestor is this chassis.</summary>
        public bool IsAncestorOf(HardwareInformation hardwareInformation) =>
            hardwareInformation != null && string.Equals(hardwareInformation.AncestorUserAlias, DeviceName, StringComparison.Ordinal);
    }
    /// <summary>
    /// The chassis of the system, kept in the channel specification: one chassis model for all the providers' proxies of
    /// the same chassis, added with the first proxy and removed with the last.
    /// </summary>
    public class ChassisModelOwner : UIModel
    {
        private const string LocalName = "ChassisModelOwner";

        protected ChassisModelOwner()
        {
        }

        [XmlParserFactoryMethod(LocalName, Sync.SynchronizationModel.CoreNamespace)]
        public static ChassisModelOwner Create(IElementCreateInfo info)
        {
            var owner = new ChassisModelOwner();
            owner.Initialize(info);
            return owner;
        }

        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(LocalName, Sync.SynchronizationModel.CoreNamespace);

        private OwnerComponentCollection _components;

        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        public IEnumerable<ChassisModel> ChassisModels => Components.OfType<ChassisModel>();

        /// <summary>
        /// The chassis model of the proxy's chassis (by serial number, or by device name when it has none), added when
        /// the system has none yet; the proxy is registered with it.
        /// </summary>
        public ChassisModel RegisterChassisModelProxyAndAddChassisModelIfNeeded(IChassisModel proxy)
        {
            var chassis = FindChassisModel(proxy);
            if (chassis == null)
            {
                chassis = ChassisModel.Create(new ElementCreateInfo(Host));
                chassis.DeviceName = proxy.DeviceName;
                chassis.SerialNumber = proxy.SerialNumber;
                AddComponent(chassis);
            }
            if (!chassis.Proxies.Contains(proxy))
            {
                chassis.Proxies.Add(proxy);
            }
            return chassis;
        }

        /// <summary>The proxy is unregistered; a chassis model no proxy is left for is removed.</summary>
        public void UnregisterChassisModelProxyAndRemoveChassisModelIfNeeded(IChassisModel proxy)
        {
            var chassis = ChassisModels.FirstOrDefault(c => c.Proxies.Contains(proxy));
            if (chassis == null)
            {
                return;
            }
            chassis.Proxies.Remove(proxy);
            if (chassis.Proxies.Count == 0)
            {
                RemoveComponent(chassis);
            }
        }

        private ChassisModel FindChassisModel(IChassisModel proxy) =>
            string.IsNullOrEmpty(proxy.SerialNumber)
                ? ChassisModels.FirstOrDefault(c => string.IsNullOrEmpty(c.SerialNumber) && c.DeviceName == proxy.DeviceName)
                : ChassisModels.FirstOrDefault(c => c.SerialNumber == proxy.SerialNumber);
    }

    public static class ChassisModelOwnerHostExtensions
    {
        /// <summary>The chassis model owner of the channel specification the active system's processing elements are in.</summary>
        public static ChassisModelOwner GetActiveChassisModelOwner(this NationalInstruments.Composition.ICompositionHost host) =>
            ProcessingElementManagerFramework.PefSystemManagerHostExtensions.ActivePefSystemManager(host).ChannelProviders
                .Select(p => p.Definition).OfType<ChannelSpecification.ChannelSpecificationDefinition>()
                .Select(d => d.ChassisModelOwner).FirstOrDefault(o => o != null);
    }
}

namespace NationalInstruments.Lumberjack.Core.HardwareDiscovery
{
    /// <summary>
    /// A change of the host's device discovery status.
    /// </summary>
    public class DiscoveryStatusChangedEventArgs : EventArgs
    {
        public DiscoveryStatusChangedEventArgs(bool discoveryComplete)
        {
            DiscoveryComplete = discoveryComplete;
        }

        public bool DiscoveryComplete { get; }
    }

    /// <summary>
    /// The host's device discovery, one per host. The driver that discovers devices is absent here, so no discovery runs
    /// and the event is not raised.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(HardwareDiscoveryManager))]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public sealed class HardwareDiscoveryManager
    {
#pragma warning disable CS0067 // raised by a discovery, which the absent driver would run
        public event EventHandler<DiscoveryStatusChangedEventArgs> DeviceDiscoveryStatusChangedEvent;
#pragma warning restore CS0067
    }
}

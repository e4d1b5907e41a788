/*
 * Builds system-model catalog items for PXI chassis and controllers. Each helper class collects
 * its settings through properties that only its own Build method reads, so callers must set those
 * properties, and fill any lists, before calling Build. Build then creates a root process through
 * a high-level helper, writes symbol values onto it, and attaches slots, connectors and ports.
 * PxiOneChassisCatalogItemBase shows this flow: it fills a ChassisBuilderHelper with slot data,
 * choosing between a controller slot and an upstream MXI connector, and then calls the helper's
 * Build.
 */
using System.Linq;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    using SystemModel = global::NationalInstruments.SystemModel;

    #region helpers
    /// <summary>
    /// Pairs a slot number with the connector names that slot accepts. The array reference is
    /// stored as passed, so callers share the static definition arrays below rather than copies.
    /// </summary>
    internal class SlotConnectorData { public int SlotNumber { get; } public System.Xml.Linq.XName[] Connectors { get; } public SlotConnectorData(int slotNumber, System.Xml.Linq.XName[] connectors) { this.SlotNumber = slotNumber; this.Connectors = connectors; }}
    /// <summary>
    /// Assembles a chassis catalog item from the settings on this object. Set the properties and
    /// fill SlotData first, then call Build once per builder.
    /// </summary>
    internal class ChassisBuilderHelper
    {
        public static readonly System.Xml.Linq.XName[] PxieControllerSlotDefinitions = new System.Xml.Linq.XName[] { PxieControllerConnectorCatalogItem.Name };
        public static readonly System.Xml.Linq.XName[] Pxi1ControllerSlotDefinitions = new System.Xml.Linq.XName[] { Pxi1ControllerConnectorCatalogItem.Name };
        /// <summary>
        /// A hybrid slot lists both PXI Express and legacy hybrid connector names, plus the generic
        /// peripheral connector.
        /// </summary>
        public static readonly System.Xml.Linq.XName[] PxiHybridSlotDefinitions = new System.Xml.Linq.XName[]{ PxiePeripheralConnectorCatalogItem.Name, CompactPciePeripheralConnectorCatalogItem.Name, CompactPciHybridConnectorCatalogItem.Name, PxiHybridConnectorCatalogItem.Name, PxiGenericPeripheralConnectorCatalogItem.Name };
        public static readonly System.Xml.Linq.XName[] PxieSlotDefinitions = new System.Xml.Linq.XName[]{ PxiePeripheralConnectorCatalogItem.Name, CompactPciePeripheralConnectorCatalogItem.Name, PxiGenericPeripheralConnectorCatalogItem.Name };
        public static readonly System.Xml.Linq.XName[] PxieTimingSlotDefinitions = new System.Xml.Linq.XName[]{ PxiePeripheralConnectorCatalogItem.Name, CompactPciePeripheralConnectorCatalogItem.Name, PxieTimingConnectorCatalogItem.Name, PxiGenericPeripheralConnectorCatalogItem.Name };
        public static readonly System.Xml.Linq.XName[] Pxi1SlotDefinitions = new System.Xml.Linq.XName[] { CompactPciPeripheralConnectorCatalogItem.Name, PxiPeripheralConnectorCatalogItem.Name, CompactPciHybridConnectorCatalogItem.Name, PxiHybridConnectorCatalogItem.Name, PxiGenericPeripheralConnectorCatalogItem.Name };
        /// <summary>
        /// A power-only slot accepts no connectors: AddSlot still creates the slot, but with an
        /// empty connector sequence.
        /// </summary>
        public static readonly System.Xml.Linq.XName[] PxiPowerOnlySlotDefinitions = new System.Xml.Linq.XName[0];
        /// <summary>
        /// The private getters make these settings write-only from outside, so they are meant to be
        /// set in an object initializer and read only by Build.
        /// </summary>
        public string ModelName { private get; set; }
        public SourceModel.KindName Kind { private get; set; }
        /// <summary>
        /// Getter-only list created in the constructor. Callers add to it, and Build adds slots in
        /// the order entries appear here.
        /// </summary>
        public System.Collections.Generic.List<SlotConnectorData> SlotData { get; }
        public int SupportedSelfTestModes { private get; set; }

        /// <summary>
        /// When left null, Build adds no upstream MXI connector.
        /// </summary>
        public MxiConnectorConfigData MxiData { private get; set; }
        public bool SupportsFanControl { private get; set; }

        public ChassisBuilderHelper()
        {
            this.SlotData = new System.Collections.Generic.List<SlotConnectorData>();
        }
        public void Build(SourceModel.ICatalogItemBuilder builder, string catalogItemName)
        {
            var highLevelHelper = builder.GetHighLevelHelper<SystemModel.IChassisHighLevelHelper>();

            // The root process takes the configured Kind and the localized chassis alias, and is
            // named by the catalog item name.
            var root = highLevelHelper.CreateRoot(this.Kind, Resources.LocalizedStrings.ChassisAliasName, catalogItemName, null);

            // Chassis aliases are always marked read-only here, unlike the controller, where this
            // depends on IsRealTime.
            builder.SetValue(root, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, this.SupportedSelfTestModes);
            builder.SetValue(root, SystemModel.Symbols.ModelName, this.ModelName);
            builder.SetValue(root, PxiSymbols.PxiChassisSupportsFanControl, this.SupportsFanControl);

            // Deferred LINQ query: slot and connector names are computed as the foreach below
            // enumerates it. For slot 3 with a connector whose local name is Foo, the results are
            // "Slot3" and "Slot3ConnectorFoo". The inner Connectors sequence is also lazy and is
            // evaluated only when AddSlot enumerates it.
            var slots = from item in this.SlotData select new { SlotName = GetSlotName(item.SlotNumber), SlotNumber = item.SlotNumber, Connectors = from connector in item.Connectors select new SystemModel.SlotConnectorInfo(GetSlotConnectorName(item.SlotNumber, connector.LocalName), connector) };
            foreach (var slot in slots) highLevelHelper.AddSlot(root, slot.SlotName, slot.SlotNumber, slot.Connectors);

            if (MxiData != null)
            {
                var upstreamMxi = builder.GetHighLevelHelper<IMxiConnectorHighLevelHelper>();
                // CreateMxiPorts takes a collection, so the single config is wrapped in an array.
                // First() throws InvalidOperationException if no port comes back.
                var upstreamMxiConnector = upstreamMxi.CreateMxiPorts(new[] { MxiData }).First();
                highLevelHelper.AddConnector(root, upstreamMxiConnector);
            }
        }
        /// <summary>
        /// Invariant formatting keeps the slot number culture-independent, so the generated names
        /// stay stable across locales. For example, (12, "Foo") gives "Slot12ConnectorFoo".
        /// </summary>
        public static string GetSlotConnectorName(int slotNumber, string connectorName)
            => System.FormattableString.Invariant($"Slot{slotNumber}Connector{connectorName}");

        public static string GetSlotName(int slotNumber)
            => System.FormattableString.Invariant($"Slot{slotNumber}");
    }
    /// <summary>
    /// Assembles an embedded controller catalog item. IsRealTime decides the target type, the alias
    /// editability, Ethernet configurability and whether GPIB shows in the diagram.
    /// </summary>
    internal class ControllerBuilderHelper
    {
        public string ModelName { private get; set; }
        public System.Xml.Linq.XName ConnectorName { private get; set; }
        public bool IsRealTime { private get; set; }
        public bool HasUsbPort { private get; set; }
        public int EthernetPortCount { private get; set; }
        public bool HasGpibPort { private get; set; }
        public bool HasThunderboltPort { private get; set; }
        public int SupportedSelfTestModes { private get; set; }

        public void Build(SourceModel.ICatalogItemBuilder builder, string catalogItemName)
        {
            var chassisHighLevelHelper = builder.GetHighLevelHelper<SystemModel.IModuleHighLevelHelper>();

            var aliasName = Resources.LocalizedStrings.ControllerAliasName;

            var rootProcess = chassisHighLevelHelper.CreateRoot(Pxi.SystemModel.PxiEmbeddedControllerKind.Name, aliasName, catalogItemName, null);
            // Real-time controllers keep an editable hardware alias, while non-real-time ones get
            // a read-only alias.
            builder.SetValue(rootProcess, DiscoverySymbols.IsHardwareAliasReadOnly, !IsRealTime);
            builder.SetValue(rootProcess, DiscoverySymbols.IsSystemController, true);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, this.SupportedSelfTestModes);
            builder.SetValue(rootProcess, SystemModel.Symbols.ModelName, this.ModelName);
            // ConnectorName must be set before Build, because it defines which slot connector type
            // this controller plugs into.
            chassisHighLevelHelper.AddModuleConnector(rootProcess, new SystemModel.SlotConnectorInfo("ModuleConnector.Process", this.ConnectorName));

            // The real-time branch clears the user comment and adds a Linux x64 real-time target
            // under the root. The else branch instead attaches an orphaned Windows host process.
            if ( this.IsRealTime )
            {
                builder.SetValue(rootProcess, DiscoverySymbols.SystemUserComment, string.Empty);
                var iRealtimeHighLevelHelper = builder.GetHighLevelHelper<RealTime.SystemModel.IRealTimeTargetHighLevelHelper>();

                iRealtimeHighLevelHelper.AddRealTimeLinuxX64Target(rootProcess, builder.GetKind<RealTime.SystemModel.RealTimeTargetKind>(), aliasName, "PxiRealTimeTarget");
            }
            else
            {
                // The host process is created detached and configured (single top-level instance,
                // alias, host platform type) before AddInternalsProcess links it under the
                // controller root.
                var hostProces = builder.CreateOrphanedProcess<Desktop.SystemModel.HostTargetKind>("PxiWindowsHost.Process");
                builder.SetValue(hostProces, SystemModel.Symbols.TopLevelCardinality, Cardinality.One);
                builder.SetValue(hostProces, SystemModel.Symbols.AliasName, aliasName);
                builder.SetValue(hostProces, SystemModel.PlatformSymbols.PlatformType, SystemModel.PlatformTypeConstants.HostPlatformXName);
                chassisHighLevelHelper.AddInternalsProcess(rootProcess, hostProces);
            }

            // Adds one network interface per count. A zero or negative count adds none.
            for (int i = 0; i < this.EthernetPortCount; i++)
            {
                var port = builder.GetHighLevelHelper<SystemModel.INetworkInterfaceHighLevelHelper>().AddNetworkInterface(rootProcess, null, SystemModel.ConnectorDirection.InOut);
                // Ethernet ports on non-real-time controllers are marked as not configurable.
                // Real-time ports leave the symbol unset.
                if (!this.IsRealTime)
                {
                    builder.SetValue(port, SystemModel.NetworkConfigurationSymbols.SupportsConfiguration, false);
                }
            }
            
            // Each optional port flag adds exactly one connector of that kind.
            if (this.HasUsbPort) AddUsbPort(rootProcess, builder);
            if (this.HasGpibPort) AddGpibPort(rootProcess, builder);
            if (this.HasThunderboltPort) AddThunderboltPort(rootProcess, builder);
        }
        private void AddUsbPort(SourceModel.IProcess rootProcess, SourceModel.ICatalogItemBuilder builder)
        {
            var modulehelper = builder.GetHighLevelHelper<SystemModel.IModuleHighLevelHelper>();
            var connectorhelper = builder.GetHighLevelHelper<SystemModel.IConnectorHighLevelHelper>();

            // The instantiated catalog item is cast to IProcess, so a catalog item of another type
            // would throw InvalidCastException here.
            var usbProcess = (SourceModel.IProcess)builder.InstantiateCatalogItem(SystemModel.UsbConnectorCatalogItem.Name, SystemModel.UsbConnectorCatalogItem.DisplayName);
            // The port is marked optional and non-communications, with bidirectional direction,
            // before it is attached to the controller.
            connectorhelper.SetRequired(usbProcess, false);
            connectorhelper.SetIsCommunicationsConnector(usbProcess, false);
            connectorhelper.SetConnectorDirection(usbProcess, SystemModel.ConnectorDirection.Bidirectional);
            modulehelper.AddConnector(rootProcess, usbProcess);
        }

        private void AddGpibPort(SourceModel.IProcess rootProcess, SourceModel.ICatalogItemBuilder builder)
        {
            var modulehelper = builder.GetHighLevelHelper<SystemModel.IModuleHighLevelHelper>();
            var connectorhelper = builder.GetHighLevelHelper<SystemModel.IConnectorHighLevelHelper>();

            var gpibProcess = (SourceModel.IProcess)builder.InstantiateCatalogItem(SystemModel.GpibConnectorCatalogItem.Name, SystemModel.GpibConnectorCatalogItem.DisplayName);
            connectorhelper.SetRequired(gpibProcess, false);
            connectorhelper.SetIsCommunicationsConnector(gpibProcess, false);
            connectorhelper.SetConnectorDirection(gpibProcess, SystemModel.ConnectorDirection.Bidirectional);

            // Besides the settings shared with USB, the built-in GPIB connector gets a fixed
            // hardware identifier, its display name as alias, and fixed reset and self-test mode
            // values.
            var hardwareIdentifier = new SystemModel.HardwareIdentifier("National Instruments", "Built-in GPIB");
            builder.SetValue(gpibProcess, SystemModel.Symbols.HardwareIdentifier, hardwareIdentifier);
            builder.SetValue(gpibProcess, SystemModel.Symbols.AliasName, SystemModel.GpibConnectorCatalogItem.DisplayName);
            builder.SetValue(gpibProcess, DiscoverySymbols.SupportedResetModes, 3);
            builder.SetValue(gpibProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            // On real-time controllers the GPIB connector is kept in the model but hidden from the
            // diagram.
            if (this.IsRealTime)
            {
                builder.SetValue(gpibProcess, MetaDiagram.SourceModel.SystemDocumentSymbols.ShowInDiagram, false);
            }

            modulehelper.AddConnector(rootProcess, gpibProcess);
        }
        private void AddThunderboltPort(SourceModel.IProcess rootProcess, SourceModel.ICatalogItemBuilder builder)
        {
            var connectorhelper = builder.GetHighLevelHelper<SystemModel.IConnectorHighLevelHelper>();
            // Thunderbolt is added through the connector helper in one call as Bidirectional,
            // whereas PxiModuleBuilderHelper adds it as Upstream.
            connectorhelper.AddConnector(rootProcess, SystemModel.ThunderboltConnectorCatalogItem.Name, SystemModel.ThunderboltConnectorCatalogItem.DisplayName, SystemModel.ConnectorDirection.Bidirectional);
        }
    }
    #endregion

    #region CATALOG Items
    #region One Slot Chassis
    /// <summary>
    /// Catalog item for PXI One slot chassis 
    /// </summary>
    public abstract class PxiOneChassisCatalogItemBase : SourceModel.ICatalogItemExport<Pxi1ChassisKind>
    {
        readonly string _localName;
        readonly string _displayName;
        readonly int _peripheralSlotCount;
        readonly Mxi.SystemModel.UpstreamMxiConnectorConfigData _mxiData;
        /// <summary>
        /// mxiData is optional, and its presence changes the slot layout that Build produces.
        /// </summary>
        protected PxiOneChassisCatalogItemBase(string localName, string displayName, int peripheralSlotCount, Mxi.SystemModel.UpstreamMxiConnectorConfigData mxiData = null)
        {
            _localName = localName;
            _displayName = displayName;
            _peripheralSlotCount = peripheralSlotCount;
            _mxiData = mxiData;
        }
        #region ICatalogItemExport<Pxi1ChassisKind> Members

        public void Build(SourceModel.ICatalogItemBuilder builder)
        {
            var helper = new ChassisBuilderHelper
            {
                ModelName = _displayName,
                Kind = Pxi1ChassisKind.Name,
                SupportedSelfTestModes = 0,
                MxiData = _mxiData
            };
            // Without MXI data, slot 1 is the controller slot. With MXI data there is no
            // controller slot, and the chassis gets an upstream MXI connector instead.
            if (_mxiData == null)
            {
                helper.SlotData.Add(new SlotConnectorData(1, ChassisBuilderHelper.Pxi1ControllerSlotDefinitions));
            }
            // Peripheral slots are numbered from 2 whether or not slot 1 exists. A peripheral
            // count of 3 gives slots 2, 3 and 4.
            for (int slot = 0; slot < _peripheralSlotCount; slot++)
            {
                helper.SlotData.Add(new SlotConnectorData(slot + 2, ChassisBuilderHelper.Pxi1SlotDefinitions));
            }
            helper.Build(builder, _localName);

        }

        #endregion
    }
    #endregion
    #region PXI Controller
    /// <summary>
    /// Assembles a PXI module catalog item of a configurable kind. It can carry several MXI ports,
    /// an optional Thunderbolt port and non-configurable Ethernet ports.
    /// </summary>
    internal class PxiModuleBuilderHelper
    {
        internal string DisplayName { private get; set; }
        internal string ModelName { private get; set; }
        internal bool IsHardwareAliasReadonly { private get; set; }
        public int SupportedSelfTestModes { private get; set; }
        internal SourceModel.KindName ModuleKind { private get; set; }
        /// <summary>
        /// Getter-only list. Every entry is passed to CreateMxiPorts in a single call during Build.
        /// </summary>
        internal System.Collections.Generic.List<MxiConnectorConfigData> MxiData { get; }
        public bool HasThunderboltPort { private get; set; }
        public int EthernetPortCount { private get; set; }

        internal PxiModuleBuilderHelper()
        {
            this.MxiData = new System.Collections.Generic.List<MxiConnectorConfigData>();
        }

        internal System.Xml.Linq.XName ConnectorName { private get; set; }

        internal void Build(SourceModel.ICatalogItemBuilder builder, string catalogItemName)
        {
            var chassisHighLevelHelper = builder.GetHighLevelHelper<SystemModel.IModuleHighLevelHelper>();

            var rootProcess = chassisHighLevelHelper.CreateRoot(this.ModuleKind, this.DisplayName, catalogItemName, null);
            // The read-only alias symbol is written only when the flag is true. Otherwise it stays
            // unset instead of being set to false.
            if (this.IsHardwareAliasReadonly) builder.SetValue(rootProcess, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, this.SupportedSelfTestModes);
            builder.SetValue(rootProcess, SystemModel.Symbols.ModelName, this.ModelName);
            chassisHighLevelHelper.AddModuleConnector(rootProcess, new SystemModel.SlotConnectorInfo("ModuleConnector.Process", this.ConnectorName));

            var upstreamMxi = builder.GetHighLevelHelper<IMxiConnectorHighLevelHelper>();
            var upstreamMxiConnector = upstreamMxi.CreateMxiPorts(this.MxiData);
            // Each connector returned by CreateMxiPorts is attached to the root, so an empty
            // MxiData list adds no MXI connectors.
            foreach (var connector in upstreamMxiConnector)
            {
                chassisHighLevelHelper.AddConnector(rootProcess, connector);
            }

            if (this.HasThunderboltPort)
            {
                var connectorhelper = builder.GetHighLevelHelper<SystemModel.IConnectorHighLevelHelper>();
                connectorhelper.AddConnector(rootProcess, SystemModel.ThunderboltConnectorCatalogItem.Name, SystemModel.ThunderboltConnectorCatalogItem.DisplayName, SystemModel.ConnectorDirection.Upstream);
            }

            for (int i = 0; i < this.EthernetPortCount; i++)
            {
                var port = builder.GetHighLevelHelper<SystemModel.INetworkInterfaceHighLevelHelper>().AddNetworkInterface(rootProcess, null, SystemModel.ConnectorDirection.InOut);
                // Module Ethernet ports are always marked non-configurable, regardless of any
                // other setting.
                builder.SetValue(port, SystemModel.NetworkConfigurationSymbols.SupportsConfiguration, false);
            }
        }
    }

    /// <summary>
    /// Exported module kind whose Name hides the base PxiModuleKind.Name.
    /// </summary>
    [SourceModel.ExportKind(typeof(PxiEnetModuleKind))]
    public class PxiEnetModuleKind : PxiModuleKind
    {
        /// <summary>
        /// nameof(Pxi) yields "Pxi", so the local name is "PxiModule.PxiEnetModule".
        /// </summary>
        public static new readonly SourceModel.KindName Name = SourceModel.KindName.Get(nameof(Pxi)+"Module."+"PxiEnetModule", "http://www.vendor.example/Pxi.Platform.LabVIEW.Extensions/SystemModel");
    }
    #endregion //Pxi Controller
    #endregion
}

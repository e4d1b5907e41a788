/*
 * Registers catalog entries for an MXI switchbox and several PCI and PCIe MXI modules, along with
 * the three kinds they are exported under. Each catalog item's Build turns a list of connector
 * configuration entries into ports through IMxiConnectorHighLevelHelper.CreateMxiPorts and
 * attaches each port to a root element created for its kind. Most modules hand this to
 * MxiDeviceBuilderHelper.Build, which creates the root, marks the hardware alias read-only, sets
 * the model name and adds the ports. The switchbox and the SFF-8644 item repeat these steps
 * inline, with a different helper or fewer values. In every path the root is created first,
 * because each connector is added to it.
 */
using NationalInstruments;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Mxi.Devices.Resources;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Mxi.Devices.SystemModel
{
    #region Kinds

    /// <summary>
    /// Define the Mxi switchbox device kind.
    /// </summary>
    [ExportKind(typeof(SwitchboxKind))]
    public class SwitchboxKind : DeviceKind
    {
        /// <summary>
        /// Physical definition
        /// </summary>
        public static readonly KindName Name = KindName.Get("Mxi.Switchbox", MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);
    }


    /// <summary>
    /// Define the Mxi module kind.
    /// </summary>
    [ExportKind(typeof(PciMxiModuleKind))]
    public class PciMxiModuleKind : DesktopModuleKind
    {
        /// <summary>
        /// Physical definition
        /// </summary>
        public static readonly KindName Name = KindName.Get("Mxi.PciMxiModule", MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Define the Mxi module kind.
    /// </summary>
    [ExportKind(typeof(PciReconfigurableMxiModuleKind))]
    public class PciReconfigurableMxiModuleKind : PciMxiModuleKind
    {
        /// <summary>
        /// Physical definition
        /// </summary>
        public static new readonly KindName Name = KindName.Get("Mxi.PciReconfigurableMxiModule", MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    #endregion


    #region Devices

    /// <summary>
    /// Catalog Item for National Instruments CPS-8910
    /// </summary>
    [ExportItemToCatalog(typeof(Cps8910DeviceCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI CPS-8910")]
    [WithContextHelpMetadata(ContextHelpDomain, "Model")]
    public class Cps8910DeviceCatalogItem : ICatalogItemExport<SwitchboxKind>
    {
        /// <summary>
        /// Physical definition
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// LocalName is a constant, so the static Name field above can read it regardless of
        /// declaration order; the same string is passed to CreateRoot as the catalog item name, so
        /// Name and the built root share one local name.
        /// </summary>
        const string LocalName = "Cps8910";
        /// <summary>
        /// Attribute arguments must be compile-time constants, which is why the help domain used by
        /// WithContextHelpMetadata is a const rather than a field.
        /// </summary>
        const string ContextHelpDomain = "CPS-8910";

        /// <summary>
        /// Builds the switchbox inline instead of through MxiDeviceBuilderHelper, because that
        /// helper always uses IModuleHighLevelHelper and the PCI MXI alias, while a switchbox needs
        /// the device helper and its own alias.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper creates the root and attaches connectors; the MXI connector helper
            // fetched below only produces the port objects.
            var builderHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is created under SwitchboxKind.Name with the switchbox alias, and every
            // later SetValue and AddConnector call targets it.
            var root = builderHelper.CreateRoot(SwitchboxKind.Name, LocalizedStrings.MxiSwitchboxAliasName, LocalName);

            // Flags the root's hardware alias as read-only, the same value MxiDeviceBuilderHelper
            // sets for modules.
            builder.SetValue(root, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(root, Symbols.ModelName, LocalizedStrings.NICps8910);

            var mxiPortBuilderHelper = builder.GetHighLevelHelper<IMxiConnectorHighLevelHelper>();

            // ToEnumerable wraps the single upstream entry in a sequence so it can be concatenated
            // with the downstream entries below.
            var upstreamPort = EnumerableHelper.ToEnumerable<UpstreamMxiConnectorConfigData>(new UpstreamMxiConnectorConfigData(CopperG1X4X8ConnectorCatalogItem.Name));

            // ConstructMultiple is called with a count argument of 8, all using the copper x4
            // connector, unlike the upstream entry, which uses the x4/x8 connector.
            var downstreamPorts = DownstreamMxiConnectorConfigData.ConstructMultiple(CopperG1X4ConnectorCatalogItem.Name, 8);

            // Concat puts the upstream entry first, so its port is created and attached before any
            // downstream port, and CreateMxiPorts is given the whole combined list in one call.
            foreach (var mxiPort in mxiPortBuilderHelper.CreateMxiPorts(upstreamPort.Concat(downstreamPorts)))
            {
                // Each port returned by CreateMxiPorts is added to the same root, in the order the
                // helper yields them.
                builderHelper.AddConnector(root, mxiPort);
            }
        }
    }

    /// <summary>
    /// Catalog Item for National Instruments PCIe-8361
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8361ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-8361")]
    [WithContextHelpMetadata(ContextHelpDomain, "Model")]
    public class Pcie8361ModuleCatalogItem : ICatalogItemExport<PciMxiModuleKind>
    {

        /// <summary>
        /// Describes a module with one downstream copper x1 connector entry, built with the
        /// argument 0.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The sequence is typed as IEnumerable of DownstreamMxiConnectorConfigData; it is
            // accepted by MxiDeviceBuilderHelper.Build's IEnumerable of MxiConnectorConfigData
            // through IEnumerable covariance.
            var mxiPortConfigurationData = EnumerableHelper.ToEnumerable<DownstreamMxiConnectorConfigData>(new DownstreamMxiConnectorConfigData(CopperG1X1ConnectorCatalogItem.Name, 0));
            // The kind name, local name and localized model string are the only per-model values;
            // root creation and port attachment are shared.
            MxiDeviceBuilderHelper.Build(builder, PciMxiModuleKind.Name, LocalName, LocalizedStrings.NIPcie8361, mxiPortConfigurationData);
        }

        /// <summary>
        /// Physical definition
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);

        const string LocalName = "Pcie8361";
        const string ContextHelpDomain = "PCIe-8361";
    }

    /// <summary>
    /// Catalog Item for National Instruments PCIe-8362
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8362ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-8362")]
    [WithContextHelpMetadata(ContextHelpDomain, "Model")]
    public class Pcie8362ModuleCatalogItem : ICatalogItemExport<PciMxiModuleKind>
    {

        /// <summary>
        /// Differs from the PCIe-8361 item only in building its connector entries with
        /// ConstructMultiple instead of a single entry.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // A count argument of 2 is given for the copper x1 connector, where the PCIe-8361 item
            // creates one entry.
            var mxiPortConfigurationData = DownstreamMxiConnectorConfigData.ConstructMultiple(CopperG1X1ConnectorCatalogItem.Name, 2);                                        
            MxiDeviceBuilderHelper.Build(builder, PciMxiModuleKind.Name, LocalName, LocalizedStrings.NIPcie8362, mxiPortConfigurationData);
            
        }

        /// <summary>
        /// Physical definition
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);

        const string LocalName = "Pcie8362";
        const string ContextHelpDomain = "PCIe-8362";
    }

    /// <summary>
    /// Catalog Item for National Instruments PCIe-8371
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8371ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-8371")]
    [WithContextHelpMetadata(ContextHelpDomain, "Model")]
    public class Pcie8371ModuleCatalogItem : ICatalogItemExport<PciMxiModuleKind>
    {
        /// <summary>
        /// Same single-entry pattern as the PCIe-8361 item, with the copper x4 connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var mxiPortConfigurationData = EnumerableHelper.ToEnumerable<DownstreamMxiConnectorConfigData>(new DownstreamMxiConnectorConfigData(CopperG1X4ConnectorCatalogItem.Name, 0));
            MxiDeviceBuilderHelper.Build(builder, PciMxiModuleKind.Name, LocalName, LocalizedStrings.NIPcie8371, mxiPortConfigurationData);
        }

        /// <summary>
        /// Physical definition
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);

        const string LocalName = "Pcie8371";
        const string ContextHelpDomain = "PCIe-8371";
    }

    /// <summary>
    /// Catalog Item for National Instruments PCIe-8375
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8375ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-8375")]
    [WithContextHelpMetadata(ContextHelpDomain, "Model")]
    public class Pcie8375ModuleCatalogItem : ICatalogItemExport<PciMxiModuleKind>
    {
        /// <summary>
        /// Same single-entry pattern, with the fiber CX4 connector instead of copper.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var mxiPortConfigurationData = EnumerableHelper.ToEnumerable<DownstreamMxiConnectorConfigData>(new DownstreamMxiConnectorConfigData(FiberCX4ConnectorCatalogItem.Name, 0));
            MxiDeviceBuilderHelper.Build(builder, PciMxiModuleKind.Name, LocalName, LocalizedStrings.NIPcie8375, mxiPortConfigurationData);
        }

        /// <summary>
        /// Physical definition
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);

        const string LocalName = "Pcie8375";
        const string ContextHelpDomain = "PCIe-8375";
    }

    /// <summary>
    /// Catalog Item for National Instruments PCIe-8381
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8381ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-8381")]
    [WithContextHelpMetadata(ContextHelpDomain, "Model")]
    public class Pcie8381ModuleCatalogItem : ICatalogItemExport<PciMxiModuleKind>
    {

        /// <summary>
        /// Same single-entry pattern, with the copper x8 connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var mxiPortConfigurationData = EnumerableHelper.ToEnumerable<DownstreamMxiConnectorConfigData>(new DownstreamMxiConnectorConfigData(CopperG1X8ConnectorCatalogItem.Name, 0));
            MxiDeviceBuilderHelper.Build(builder, PciMxiModuleKind.Name, LocalName, LocalizedStrings.NIPcie8381, mxiPortConfigurationData);
        }

        /// <summary>
        /// Physical definition
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);

        const string LocalName = "Pcie8381";
        const string ContextHelpDomain = "PCIe-8381";
    }

    /// <summary>
    /// Catalog Item for National Instruments PCIe-8388
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8388ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-8388")]
    [WithContextHelpMetadata(ContextHelpDomain, "Model")]
    public class Pcie8388ModuleCatalogItem : ICatalogItemExport<PciMxiModuleKind>
    {
        /// <summary>
        /// Same single-entry pattern, with the copper x16 connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var mxiPortConfigurationData = EnumerableHelper.ToEnumerable<DownstreamMxiConnectorConfigData>(new DownstreamMxiConnectorConfigData(CopperG1X16ConnectorCatalogItem.Name, 0));
            MxiDeviceBuilderHelper.Build(builder, PciMxiModuleKind.Name, LocalName, LocalizedStrings.NIPcie8388, mxiPortConfigurationData);
        }

        /// <summary>
        /// Physical definition
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);

        const string LocalName = "Pcie8388";
        const string ContextHelpDomain = "PCIe-8388";
    }

    /// <summary>
    /// Catalog Item for National Instruments PCIe-8398
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8398ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-8398", 1, 0x1093, 0x7831)]
    [WithContextHelpMetadata(ContextHelpDomain, "Model")]
    public class Pcie8398ModuleCatalogItem : ICatalogItemExport<PciReconfigurableMxiModuleKind>
    {
        /// <summary>
        /// Exported under the reconfigurable kind, so the root is created with
        /// PciReconfigurableMxiModuleKind.Name rather than the plain MXI module kind.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {            
            // A ReconfigurableMxiBankConfigurationData entry replaces the downstream connector
            // entry; it still fits the helper's MxiConnectorConfigData sequence, so both entry
            // types must share that base.
            var mxiPortConfigurationData = EnumerableHelper.ToEnumerable<ReconfigurableMxiBankConfigurationData>(new ReconfigurableMxiBankConfigurationData(0, false));
            MxiDeviceBuilderHelper.Build(builder, PciReconfigurableMxiModuleKind.Name, LocalName, LocalizedStrings.NIPcie8398, mxiPortConfigurationData);
        }

        /// <summary>
        /// Physical definition
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);

        const string LocalName = "Pcie8398";
        const string ContextHelpDomain = "PCIe-8398";
    }

    /// <summary>
    /// Catalog Item for National Instruments PCI-8361
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8361ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-8361")]
    [WithContextHelpMetadata(ContextHelpDomain, "Model")]
    public class Pci8361ModuleCatalogItem : ICatalogItemExport<PciMxiModuleKind>
    {
        /// <summary>
        /// Builds the same connector entry as the PCIe-8361 item; only the local name and model
        /// string differ.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var mxiPortConfigurationData = EnumerableHelper.ToEnumerable<DownstreamMxiConnectorConfigData>(new DownstreamMxiConnectorConfigData(CopperG1X1ConnectorCatalogItem.Name, 0));
            MxiDeviceBuilderHelper.Build(builder, PciMxiModuleKind.Name, LocalName, LocalizedStrings.NIPci8361, mxiPortConfigurationData);
        }

        /// <summary>
        /// Physical definition
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);

        const string LocalName = "Pci8361";
        const string ContextHelpDomain = "PCI-8361";
    }

    /// <summary>
    /// Catalog Item for National Instruments PCI-8366
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8366ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-8366")]
    [WithContextHelpMetadata(ContextHelpDomain, "Model")]
    public class Pci8366ModuleCatalogItem : ICatalogItemExport<PciMxiModuleKind>
    {
        /// <summary>
        /// Same single-entry pattern, with the fiber LC duplex connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var mxiPortConfigurationData = EnumerableHelper.ToEnumerable<DownstreamMxiConnectorConfigData>(new DownstreamMxiConnectorConfigData(FiberLCDuplexConnectorCatalogItem.Name, 0));
            MxiDeviceBuilderHelper.Build(builder, PciMxiModuleKind.Name, LocalName, LocalizedStrings.NIPci8366, mxiPortConfigurationData);
        }

        /// <summary>
        /// Physical definition
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);

        const string LocalName = "Pci8366";
        const string ContextHelpDomain = "PCI-8366";
   }


    /// <summary>
    /// Customer Reconfigurable MXI Module Catalog Item for NI SFF-8644
    /// </summary>
    [ExportItemToCatalog(typeof(Sff8644MxiModuleCatalogItem), AccessModifier = CatalogAccessModifier.Restricted)]
    public class Sff8644MxiModuleCatalogItem : ICatalogItemExport<PciReconfigurableMxiModuleKind>
    {
        /// <summary>
        /// Builds inline through the module helper; unlike MxiDeviceBuilderHelper.Build, it sets
        /// neither the read-only alias flag nor a model name on the root.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var builderHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Uses the reconfigurable kind and the PCI MXI alias, the same values as the PCIe-8398
            // item.
            var root = builderHelper.CreateRoot(PciReconfigurableMxiModuleKind.Name, LocalizedStrings.PciMxiAliasName, LocalName);

            var mxiConnectorBuilderHelper = builder.GetHighLevelHelper<IMxiConnectorHighLevelHelper>();

            // ConstructMultiple is called with 2 and true, whereas the PCIe-8398 item passes a
            // single bank entry built with 0 and false.
            var mxiPortConfigurationData = ReconfigurableMxiBankConfigurationData.ConstructMultiple(2, true);

            // Each port is attached to the root in the order CreateMxiPorts yields them.
            foreach (var mxiPort in mxiConnectorBuilderHelper.CreateMxiPorts(mxiPortConfigurationData))
            {
                builderHelper.AddConnector(root, mxiPort);
            }
        }

        /// <summary>
        /// Physical definition
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiDevicesSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// No help domain constant is declared because this class has no context help attribute.
        /// </summary>
        const string LocalName = "Sff8644";
    }
    #endregion

    /// <summary>
    /// Holds the build sequence shared by the MXI module catalog items, so each item only supplies
    /// its kind, names and connector entries.
    /// </summary>
    static class MxiDeviceBuilderHelper
    {
        /// <summary>
        /// catalogItemName becomes the root's local name and modelName the ModelName value; the
        /// connector sequence may hold downstream connector entries or reconfigurable bank entries.
        /// </summary>
        internal static void Build(ICatalogItemBuilder builder, KindName kindName, string catalogItemName, string modelName, IEnumerable<MxiConnectorConfigData> mxiPortConfigurationData)
        {
            var builderHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The alias is always the PCI MXI alias, whatever kindName is passed.
            var root = builderHelper.CreateRoot(kindName, LocalizedStrings.PciMxiAliasName, catalogItemName);

            // Both values are set after the root exists and before any connector is attached.
            builder.SetValue(root, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(root, Symbols.ModelName, modelName);

            var mxiPortBuilderHelper = builder.GetHighLevelHelper<IMxiConnectorHighLevelHelper>();

            // CreateMxiPorts runs over the caller's sequence once, so a lazily built sequence is
            // enumerated here.
            foreach (var mxiPort in mxiPortBuilderHelper.CreateMxiPorts(mxiPortConfigurationData))
            {
                // Ports go to the module helper, which created the root, rather than to the
                // connector helper that built them.
                builderHelper.AddConnector(root, mxiPort);
            }
        }
    }

}

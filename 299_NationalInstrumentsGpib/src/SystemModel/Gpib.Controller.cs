/*
 * Builds the system-model catalog entries for the GPIB controller hardware. Each exported catalog
 * item's Build creates that item's hardware-info object, hands it to a builder helper chosen by
 * how the hardware attaches (desktop module, Ethernet device, ExpressCard module or PXI module),
 * and calls BuildGpibItem with the kind name that matches the item's ICatalogItemExport type
 * argument. Every helper override runs the same order: create the root process, add any connector,
 * call BuildGpibController from the GpibCatalogItemBuilderHelper base on that root, and return the
 * root. Only the Ethernet helper adds an Ethernet connector, only the PXI helper adds a slot
 * connector, and only GpibEnet100CatalogItem marks its built root as end of life.
 */
using NationalInstruments.Gpib.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using System.Xml.Linq;

namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>
    /// Registers this type in the catalog under a vendor-and-name hardware identifier with no
    /// numeric values; the same vendor and name strings also appear as a key in
    /// GpibConstants.GpibHardwareByNameInfo, mapped to GpibPciInfo.
    /// </summary>
    [ExportItemToCatalog(typeof(GpibPciCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-GPIB")]
    [WithHardwareDetectionMetadata(HardwareDetection.CanBeAudited)]
    public class GpibPciCatalogItem : ICatalogItemExport<GpibDesktopModuleKind>
    {
        /// <summary>
        /// XName.Get atomizes the name, so every item's Name compares by identity; all items here
        /// share one namespace and differ only in local name, so each new item needs its own local
        /// name.
        /// </summary>
        public static readonly XName Name = XName.Get("GpibPci", "http://www.ni.com/Gpib/SystemModel");

        /// <summary>
        /// The root that BuildGpibItem returns is not used here, so this item gets only what the
        /// desktop helper builds.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            GpibDesktopModuleCatalogItemBuilderHelper helper = new GpibDesktopModuleCatalogItemBuilderHelper(new GpibPciInfo());
            // The kind passed here must be the Name of the same kind type given to
            // ICatalogItemExport, GpibDesktopModuleKind in this case.
            helper.BuildGpibItem(builder, GpibDesktopModuleKind.Name);
        }
    }

    /// <summary>
    /// Uses the same desktop helper as the PCI item; only the hardware info and the kind,
    /// GpibPlusDesktopModuleKind, differ.
    /// </summary>
    [ExportItemToCatalog(typeof(GpibPciPlusCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-GPIB+")]
    [WithHardwareDetectionMetadata(HardwareDetection.CanBeAudited)]
    public class GpibPciPlusCatalogItem : ICatalogItemExport<GpibPlusDesktopModuleKind>
    {
        public static readonly XName Name = XName.Get("GpibPciPlus", "http://www.ni.com/Gpib/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            GpibDesktopModuleCatalogItemBuilderHelper helper = new GpibDesktopModuleCatalogItemBuilderHelper(new GpibPciPlusInfo());
            helper.BuildGpibItem(builder, GpibPlusDesktopModuleKind.Name);
        }
    }

    /// <summary>
    /// Uses the desktop helper and GpibDesktopModuleKind like the PCI item, with GpibPcieInfo as
    /// its hardware info.
    /// </summary>
    [ExportItemToCatalog(typeof(GpibPcieCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-GPIB")]
    [WithHardwareDetectionMetadata(HardwareDetection.CanBeAudited)]
    public class GpibPcieCatalogItem : ICatalogItemExport<GpibDesktopModuleKind>
    {
        public static readonly XName Name = XName.Get("GpibPcie", "http://www.ni.com/Gpib/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            GpibDesktopModuleCatalogItemBuilderHelper helper = new GpibDesktopModuleCatalogItemBuilderHelper(new GpibPcieInfo());
            helper.BuildGpibItem(builder, GpibDesktopModuleKind.Name);
        }
    }

    /// <summary>
    /// Pairs GpibPlusDesktopModuleKind with GpibPciePlusInfo, following the same pattern as
    /// GpibPciPlusCatalogItem.
    /// </summary>
    [ExportItemToCatalog(typeof(GpibPciePlusCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-GPIB+")]
    [WithHardwareDetectionMetadata(HardwareDetection.CanBeAudited)]
    public class GpibPciePlusCatalogItem : ICatalogItemExport<GpibPlusDesktopModuleKind>
    {
        public static readonly XName Name = XName.Get("GpibPciePlus", "http://www.ni.com/Gpib/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            GpibDesktopModuleCatalogItemBuilderHelper helper = new GpibDesktopModuleCatalogItemBuilderHelper(new GpibPciePlusInfo());
            helper.BuildGpibItem(builder, GpibPlusDesktopModuleKind.Name);
        }
    }

    /// <summary>
    /// The numeric identifier values 1, 0x1093 and 0xC831 are the same three values as the key that
    /// maps to GpibPmcInfo in GpibConstants.GpibHardwareByNumericInfo.
    /// </summary>
    [ExportItemToCatalog(typeof(GpibPmcCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PMC-GPIB", 1, 0x1093, 0xC831)]
    [WithHardwareDetectionMetadata(HardwareDetection.CanBeAudited)]
    public class GpibPmcCatalogItem : ICatalogItemExport<GpibDesktopModuleKind>
    {
        public static readonly XName Name = XName.Get("GpibPmc", "http://www.ni.com/Gpib/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            GpibDesktopModuleCatalogItemBuilderHelper helper = new GpibDesktopModuleCatalogItemBuilderHelper(new GpibPmcInfo());
            helper.BuildGpibItem(builder, GpibDesktopModuleKind.Name);
        }
    }

    /// <summary>
    /// The numeric values match the key that maps to GpibPxiInfo in GpibHardwareByNumericInfo, and
    /// the module metadata names CompactPciHybridConnectorCatalogItem, the same type whose Name the
    /// PXI helper uses as its slot connector type.
    /// </summary>
    [ExportItemToCatalog(typeof(GpibPxiCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-GPIB", 1, 0x1093, 0xC821)]
    [WithHardwareDetectionMetadata(HardwareDetection.CanBeAudited)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.CompactPciHybridConnectorCatalogItem))]
    public class GpibPxiCatalogItem : ICatalogItemExport<GpibPxiModuleKind>
    {
        public static readonly XName Name = XName.Get("GpibPxi", "http://www.ni.com/Gpib/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            GpibPxiModuleCatalogItemBuilderHelper helper = new GpibPxiModuleCatalogItemBuilderHelper(new GpibPxiInfo());
            helper.BuildGpibItem(builder, GpibPxiModuleKind.Name);
        }
    }

    /// <summary>Represents the desktop GPIB.</summary>
    internal class GpibDesktopModuleCatalogItemBuilderHelper : GpibCatalogItemBuilderHelper
    {
        /// <summary>
        /// Keeps no state of its own; the hardware info goes to the base class, which supplies
        /// ProductFamilyName, GpibCatalogItemName and BuildGpibController.
        /// </summary>
        public GpibDesktopModuleCatalogItemBuilderHelper(IGpibHardwareInfo hardwareInfo)
            : base(hardwareInfo)
        {
        }

        /// <summary>
        /// Creates the root as a module and adds no connector before BuildGpibController, so a
        /// desktop board has no modelled upstream link.
        /// </summary>
        public override IProcess BuildGpibItem(ICatalogItemBuilder builder, KindName kind)
        {
            // Add module.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess gpibModule = moduleHelper.CreateRoot(kind, ProductFamilyName, GpibCatalogItemName);

            BuildGpibController(gpibModule, builder);

            return gpibModule;
        }
    }

    #region GPIB-ENET/100
    /// <summary>The class for the NI GPIB-ENET/100 Catalog item.</summary>
    [ExportItemToCatalog(typeof(GpibEnet100CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI GPIB-ENET/100")]
    [WithHardwareDetectionMetadata(HardwareDetection.MonitorUsage)]
    [EndOfLifeMetadata]
    public class GpibEnet100CatalogItem : ICatalogItemExport<GpibEnet100DeviceKind>
    {
        public static readonly XName Name = XName.Get("GpibEnet100", "http://www.ni.com/Gpib/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            GpibEnetCatalogItemBuilderHelper helper = new GpibEnetCatalogItemBuilderHelper(new GpibEnet100Info());
            // The returned root is kept because MarkAsEndOfLife needs the built process, so that
            // call can only run after BuildGpibItem finishes.
            IProcess gpibController = helper.BuildGpibItem(builder, GpibEnet100DeviceKind.Name);

            // Goes with the EndOfLifeMetadata attribute and the Private access modifier on this
            // item; GpibEnet1000CatalogItem has neither the attribute nor this call.
            GpibCatalogItemBuilderHelper.MarkAsEndOfLife(builder, gpibController);
        }
    }
    #endregion

    #region GPIB-ENET/1000
    /// <summary>The class for the GPIB-ENET/1000 Catalog Item.</summary>
    [ExportItemToCatalog(typeof(GpibEnet1000CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI GPIB-ENET/1000")]
    [WithHardwareDetectionMetadata(HardwareDetection.MonitorUsage)]
    public class GpibEnet1000CatalogItem : ICatalogItemExport<GpibEnet1000DeviceKind>
    {
        public static readonly XName Name = XName.Get("GpibEnet1000", "http://www.ni.com/Gpib/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The same Ethernet helper serves both ENET items; they differ only in hardware info
            // and kind.
            GpibEnetCatalogItemBuilderHelper helper = new GpibEnetCatalogItemBuilderHelper(new GpibEnet1000Info());
            helper.BuildGpibItem(builder, GpibEnet1000DeviceKind.Name);
        }
    }
    #endregion

    #region GpibEnetCatalogItemBuilderHelper
    /// <summary>Helper class to build the GPIB-ENET/1000 and the NI GPIB-ENET/100 catalog items.</summary>
    internal class GpibEnetCatalogItemBuilderHelper : GpibCatalogItemBuilderHelper
    {
        public GpibEnetCatalogItemBuilderHelper(IGpibHardwareInfo hardwareInfo)
            : base(hardwareInfo)
        {
        }

        /// <summary>
        /// Unlike the module helpers, this one creates the root as a device through
        /// IDeviceHighLevelHelper.
        /// </summary>
        public override IProcess BuildGpibItem(ICatalogItemBuilder builder, KindName kind)
        {
            // Add device.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            IProcess gpibController = deviceHighLevelHelper.CreateRoot(kind, ProductFamilyName, GpibCatalogItemName);

            // Add Ethernet connector.
            IProcess ethernetConnector = GetEthernetPort(builder);
            // The Ethernet port is created, made required, set upstream and has network
            // configuration turned off before it is attached, and BuildGpibController runs only
            // after the connector is in place.
            deviceHighLevelHelper.AddConnector(gpibController, ethernetConnector);

            BuildGpibController(gpibController, builder);

            return gpibController;
        }

        /// <summary>Returns the Ethernet Port catalog item.</summary>
        /// <param name="builder">The catalog item builder.</param>
        /// <returns>The Ethernet Port catalog item.</returns>
        private static IProcess GetEthernetPort(ICatalogItemBuilder builder)
        {
            // Create a connector with a resource.
            var connectors = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The instance name is GpibConstants.GpibEthernetConnectorName, which is
            // "GPIBEnetDeviceDefinition." followed by the Ethernet connector item's local name, so
            // both ENET items get the same connector name.
            IProcess ethernetConnector = connectors.CreateInstance(EthernetConnectorCatalogItem.Name, EthernetConnectorCatalogItem.DisplayName, GpibConstants.GpibEthernetConnectorName);

            // This makes the connector required and sets its direction to Upstream, so the device is
            // expected to receive a network link.
            connectors.SetRequired(ethernetConnector, true);
            connectors.SetConnectorDirection(ethernetConnector, ConnectorDirection.Upstream);

            // manual config done through other dialog option (MAX), so don't let the project intent creator worry about this
            builder.SetValue(ethernetConnector, NetworkConfigurationSymbols.SupportsConfiguration, false);

            // Returns a connector that is not yet attached; the caller must pass it to
            // AddConnector.
            return ethernetConnector;
        }
    }
    #endregion GpibEnetCatalogItemBuilderHelper

    #region GPIB-ExpressCard/1
    /// <summary>The class for the NI ExpressCard-GPIB Catalog item.</summary>
    [ExportItemToCatalog(typeof(GpibExpressCardCatalogItem), AccessModifier = CatalogAccessModifier.Unlisted)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI ExpressCard-GPIB", 2, 0x3923, GpibExpressCardInfo.ProductId0)]
    [WithHardwareDetectionMetadata(HardwareDetection.CanBeAudited)]
    public class GpibExpressCardCatalogItem : ICatalogItemExport<GpibExpressCardModuleKind>
    {
        public static readonly XName Name = XName.Get("GpibExpressCard", "http://www.ni.com/Gpib/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The ExpressCard item is exported as Unlisted and identified by family 2, the value
            // 0x3923 and GpibExpressCardInfo.ProductId0, the same values as its
            // GpibHardwareByNumericInfo key.
            GpibExpressCardCatalogItemBuilderHelper helper = new GpibExpressCardCatalogItemBuilderHelper(new GpibExpressCardInfo());
            helper.BuildGpibItem(builder, GpibExpressCardModuleKind.Name);
        }
    }
    #endregion

    #region GpibExpressCardCatalogItemBuilderHelper
    /// <summary>Helper class to build the GPIB-ExpressCard/1 catalog item.</summary>
    internal class GpibExpressCardCatalogItemBuilderHelper : GpibCatalogItemBuilderHelper
    {
        public GpibExpressCardCatalogItemBuilderHelper(IGpibHardwareInfo hardwareInfo)
            : base(hardwareInfo)
        {
        }

        /// <summary>
        /// Runs the same steps as the desktop helper: create the module root, then
        /// BuildGpibController, with no connector.
        /// </summary>
        public override IProcess BuildGpibItem(ICatalogItemBuilder builder, KindName kind)
        {
            // Add module.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess gpibModule = moduleHighLevelHelper.CreateRoot(kind, ProductFamilyName, GpibCatalogItemName);

            BuildGpibController(gpibModule, builder);

            return gpibModule;
        }
    }
    #endregion

    #region GpibPxiCatalogItemBuilderHelper
    /// <summary>Represents the module GPIB provided through the PXI chassis.</summary>
    internal class GpibPxiModuleCatalogItemBuilderHelper : GpibCatalogItemBuilderHelper
    {
        public GpibPxiModuleCatalogItemBuilderHelper(IGpibHardwareInfo hardwareInfo)
            : base(hardwareInfo)
        {
        }

        public override IProcess BuildGpibItem(ICatalogItemBuilder builder, KindName kind)
        {
            // Add module with a slot connector.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess gpibModule = moduleHighLevelHelper.CreateRoot(kind, ProductFamilyName, GpibCatalogItemName);

            // Pairs the connector id "GPIB.PXIConnector" with the hybrid slot connector type named
            // in GpibPxiCatalogItem's module metadata.
            var slotInfo = new SlotConnectorInfo(GpibConstants.GpibPxiConnectorName, Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name);
            moduleHighLevelHelper.AddModuleConnector(gpibModule, slotInfo);

            // The slot connector is added before the controller is built, following the same
            // connector-first order as the Ethernet helper.
            BuildGpibController(gpibModule, builder);

            return gpibModule;
        }
    }
    #endregion GpibPxiCatalogItemBuilderHelper
}

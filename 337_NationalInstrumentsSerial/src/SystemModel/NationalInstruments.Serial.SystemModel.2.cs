/*
 * Describes PXI and PXIe serial interface modules for the hardware catalog, one exported class per
 * board variant, all built through one shared helper. Each class's Build passes a local name, a
 * numeric identifier, a localized model name, a backplane connector name and a port count to
 * SerialPxiModuleBuilderHelper.Build. The helper creates the module root, marks its alias
 * read-only, sets the model name and attaches one slot connector of the given kind. It then calls
 * CreateSerialConnectorIfNeeded and adds one serial interface per port, with slot numbers starting
 * at 1. In every class, the numbers in the hardware-identifier attribute match the identifier the
 * helper puts on the module.
 */
using System.Xml.Linq;
using NationalInstruments.Serial.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Persistence.Schemas;
using NationalInstruments.SourceModel.Validation;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemModel
{
    /// <summary>
    /// Two-port PXI board for the CompactPCI hybrid connector. The attribute's last number, 28801,
    /// is the value Build passes as the discovery identifier, and its first two numbers, 1 and
    /// 4243, are the ones the helper hard-codes, so the attribute and the built module carry the
    /// same identifier.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8431Port2ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXI-8431/2 (RS-485) Interface", 1, 4243, 28801)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.CompactPciHybridConnectorCatalogItem))]
    public class Pxi8431Port2ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        /// <summary>
        /// Hands the whole catalog entry to the shared helper. The connector name passed here
        /// matches the type named in WithModuleMetadata, and the count 2 gives serial interfaces
        /// with slot numbers 1 and 2.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
             SerialPxiModuleBuilderHelper.Build(builder, Pxi8431Port2ModuleCatalogItem.DeviceLocalName, 28801, LocalizedStrings.Pxi8431Port2, Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name, 2);
        }

        /// <summary>
        /// Local catalog item name, passed to the helper as catalogItemName; it is the same string
        /// as the local part of Name below.
        /// </summary>
        private const string DeviceLocalName = "Pxi8431Port2";
        private const int DevicePortCount = 2;
        /// <summary>
        /// Qualified name of this catalog entry in the system model namespace, built from the same
        /// string as DeviceLocalName.
        /// </summary>
        public static readonly XName Name = XName.Get("Pxi8431Port2", Globals.SystemModelNamespace);
    }

    /// <summary>
    /// Four-port variant of the same board. Only the identifier 28894, the localized model name and
    /// DevicePortCount of 4 differ from the two-port class.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8431Port4ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXI-8431/4 (RS-485) Interface", 1, 4243, 28894)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.CompactPciHybridConnectorCatalogItem))]
    public class Pxi8431Port4ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
             SerialPxiModuleBuilderHelper.Build(builder, Pxi8431Port4ModuleCatalogItem.DeviceLocalName, 28894, LocalizedStrings.Pxi8431Port4, Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name, DevicePortCount);

        }

        private const string DeviceLocalName = "Pxi8431Port4";
        private const int DevicePortCount = 4;
        public static readonly XName Name = XName.Get("Pxi8431Port4", Globals.SystemModelNamespace);
    }
    
    /// <summary>
    /// Eight-port variant; Build yields serial interfaces with slot numbers 1 through 8.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8431Port8ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXI-8431/8 (RS-485) Interface", 1, 4243, 28899)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.CompactPciHybridConnectorCatalogItem))]    
    public class Pxi8431Port8ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
              SerialPxiModuleBuilderHelper.Build(builder, Pxi8431Port8ModuleCatalogItem.DeviceLocalName, 28899, LocalizedStrings.Pxi8431Port8, Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name, DevicePortCount);
        }

        private const string DeviceLocalName = "Pxi8431Port8";
        private const int DevicePortCount = 8;
        public static readonly XName Name = XName.Get("Pxi8431Port8", Globals.SystemModelNamespace);
    }

    /// <summary>
    /// Two-port isolated RS-232 board. It follows the same connector and helper path as the 8431
    /// classes and differs only in identifier 28904 and model name.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8432Port2ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXI-8432/2 (Isolated RS-232) Interface", 1, 4243, 28904)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.CompactPciHybridConnectorCatalogItem))]
    public class Pxi8432Port2ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
              SerialPxiModuleBuilderHelper.Build(builder, Pxi8432Port2ModuleCatalogItem.DeviceLocalName, 28904, LocalizedStrings.Pxi8432Port2, Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name, 2);

        }

        private const string DeviceLocalName = "Pxi8432Port2";
        private const int DevicePortCount = 2;
        public static readonly XName Name = XName.Get("Pxi8432Port2", Globals.SystemModelNamespace);
    }

    [ExportItemToCatalog(typeof(Pxi8432Port4ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXI-8432/4 (Isolated RS-232) Interface", 1, 4243, 28908)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.CompactPciHybridConnectorCatalogItem))]
    public class Pxi8432Port4ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
              SerialPxiModuleBuilderHelper.Build(builder, Pxi8432Port4ModuleCatalogItem.DeviceLocalName, 28908, LocalizedStrings.Pxi8432Port4, Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name, DevicePortCount);

        }

        private const string DeviceLocalName = "Pxi8432Port4";
        private const int DevicePortCount = 4;
        public static readonly XName Name = XName.Get("Pxi8432Port4", Globals.SystemModelNamespace);
    }

    /// <summary>
    /// Isolated RS-485 entries repeat the same pattern, with identifiers 28905 and 28909 matching
    /// their attributes.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8433Port2ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXI-8433/2 (Isolated RS-485) Interface", 1, 4243, 28905)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.CompactPciHybridConnectorCatalogItem))]
    public class Pxi8433Port2ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
              SerialPxiModuleBuilderHelper.Build(builder, Pxi8433Port2ModuleCatalogItem.DeviceLocalName, 28905, LocalizedStrings.Pxi8433Port2, Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name, 2);

        }

        private const string DeviceLocalName = "Pxi8433Port2";
        private const int DevicePortCount = 2;
        public static readonly XName Name = XName.Get("Pxi8433Port2", Globals.SystemModelNamespace);   
    }

    [ExportItemToCatalog(typeof(Pxi8433Port4ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXI-8433/4 (Isolated RS-485) Interface", 1, 4243, 28909)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.CompactPciHybridConnectorCatalogItem))]
    public class Pxi8433Port4ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
              SerialPxiModuleBuilderHelper.Build(builder, Pxi8433Port4ModuleCatalogItem.DeviceLocalName, 28909, LocalizedStrings.Pxi8433Port4, Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name, DevicePortCount);

        }

        private const string DeviceLocalName = "Pxi8433Port4";
        private const int DevicePortCount = 4;
        public static readonly XName Name = XName.Get("Pxi8433Port4", Globals.SystemModelNamespace);        
    }
    /// <summary>
    /// First of the PXIe classes. These pass PxiePeripheralConnectorCatalogItem.Name instead of the
    /// CompactPCI hybrid connector, matching their WithModuleMetadata type, so the module's slot
    /// connector is of that kind.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8430Port8ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXIe-8430/8 (RS-232) Interface", 1, 4243, 29890)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiePeripheralConnectorCatalogItem))]
    public class Pxie8430Port8ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
             SerialPxiModuleBuilderHelper.Build(builder, Pxie8430Port8ModuleCatalogItem.DeviceLocalName, 29890, LocalizedStrings.Pxie8430Port8, Pxi.SystemModel.PxiePeripheralConnectorCatalogItem.Name, DevicePortCount);
        }

        private const string DeviceLocalName = "Pxie8430Port8";
        private const int DevicePortCount = 8;
        public static readonly XName Name = XName.Get("Pxie8430Port8", Globals.SystemModelNamespace);
    }

    /// <summary>
    /// Sixteen-port PXIe variant; the helper's loop runs 16 times, giving slot numbers 1 through
    /// 16.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8430Port16ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXIe-8430/16 (RS-232) Interface", 1, 4243, 29889)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiePeripheralConnectorCatalogItem))]
    public class Pxie8430Port16ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
             SerialPxiModuleBuilderHelper.Build(builder, Pxie8430Port16ModuleCatalogItem.DeviceLocalName, 29889, LocalizedStrings.Pxie8430Port16, Pxi.SystemModel.PxiePeripheralConnectorCatalogItem.Name, DevicePortCount);
        }

        private const string DeviceLocalName = "Pxie8430Port16";
        private const int DevicePortCount = 16;
        public static readonly XName Name = XName.Get("Pxie8430Port16", Globals.SystemModelNamespace);
    }

    [ExportItemToCatalog(typeof(Pxie8431Port8ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXIe-8431/8 (RS-485) Interface", 1, 4243, 29892)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiePeripheralConnectorCatalogItem))]
    public class       Pxie8431Port8ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
           SerialPxiModuleBuilderHelper.Build(builder, Pxie8431Port8ModuleCatalogItem.DeviceLocalName, 29892, LocalizedStrings.Pxie8431Port8, Pxi.SystemModel.PxiePeripheralConnectorCatalogItem.Name, DevicePortCount);
        }

        private const string DeviceLocalName = "Pxie8431Port8";
        private const int DevicePortCount = 8;
        public static readonly XName Name = XName.Get("Pxie8431Port8", Globals.SystemModelNamespace);
    }

    [ExportItemToCatalog(typeof(Pxie8431Port16ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXIe-8431/16 (RS-485) Interface", 1, 4243, 29891)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiePeripheralConnectorCatalogItem))]
    public class Pxie8431Port16ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
              SerialPxiModuleBuilderHelper.Build(builder, Pxie8431Port16ModuleCatalogItem.DeviceLocalName, 29891, LocalizedStrings.Pxie8431Port16, Pxi.SystemModel.PxiePeripheralConnectorCatalogItem.Name, DevicePortCount);            
        }

        private const string DeviceLocalName = "Pxie8431Port16";
        private const int DevicePortCount = 16;
        public static readonly XName Name = XName.Get("Pxie8431Port16", Globals.SystemModelNamespace);
    }

       /// <summary>
       /// Single construction path for every PXI and PXIe serial module entry in this file, so the
       /// connector, symbol and port layout are defined once.
       /// </summary>
       internal static class SerialPxiModuleBuilderHelper
    {
        /// <summary>
        /// Builds in a fixed order: root module, discovery and model symbols, slot connector,
        /// serial connector, then ports. discoveryName becomes the third part of
        /// HardwareIdentifier(1, 4243, discoveryName). A serialPortCount of zero or less still
        /// reaches CreateSerialConnectorIfNeeded but adds no serial interfaces.
        /// </summary>
        public static void Build(ICatalogItemBuilder builder, string catalogItemName, int discoveryName, string modelName, XName connector, int serialPortCount)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every module created here is of PxiSerialModuleKind with the same localized type
            // name; variants are told apart by catalogItemName, the identifier and the model name
            // set below.
            var module = moduleHelper.CreateRoot(PxiSerialModuleKind.Name, LocalizedStrings.PxiSerialModule, catalogItemName, new HardwareIdentifier(1, 4243, discoveryName));
            builder.SetValue(module, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);

            builder.SetValue(module, Symbols.ModelName, modelName);

            // The connector is registered under the fixed name "ModuleConnector.Process" with the
            // caller's connector type, so the slot kind a module fits comes from the argument, not
            // from this helper.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("ModuleConnector.Process", connector));

            var serialHelper = builder.GetHighLevelHelper<ISerialInterfaceHighLevelHelper>();
            // Called once, before the port loop, so every AddSerialInterface call runs on a module
            // that has already been through this step.
            serialHelper.CreateSerialConnectorIfNeeded(module, null);

            // Ports are numbered from 1, not 0. For serialPortCount 4, i runs 0 to 3 and
            // SlotNumber is set to 1, 2, 3 and 4, in creation order.
            for (var i = 0; i < serialPortCount; i++)
            {
                var port = serialHelper.AddSerialInterface(module);
                builder.SetValue(port, Symbols.SlotNumber, i + 1);
            }
        }
    }
}

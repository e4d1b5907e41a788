/*
 * Declares three PXI serial catalog items that differ only in their constants: the local name, the
 * discovery number and the port count of 2, 4 or 8. Each class is exported to the catalog with
 * hardware identifier metadata and with module metadata naming
 * CompactPciHybridConnectorCatalogItem. Its Build passes its values, the matching localized model
 * name and that connector item's Name to SerialPxiModuleBuilderHelper.Build. No class keeps state;
 * Build only forwards constants.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Serial.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.Serial.SystemModel
{
    /// <summary>
    /// Defines the catalog item for the PXI-8430/2 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8430Port2ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXI-8430/2 (RS-232) Interface", 1, 4243, 28800)]
    [WithModuleMetadata(typeof(CompactPciHybridConnectorCatalogItem))]
    public class Pxi8430Port2ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pxi8430Port2ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pxi8430Port2", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Passed as the catalog item name and equal to the local part of Name, so a rename should
        /// change both strings.
        /// </summary>
        private const string DeviceLocalName = "Pxi8430Port2";
        private const int DevicePortCount = 2;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The 28800 literal repeats the last argument of the WithHardwareIdentifierMetadata
            // attribute on this class; the two are kept equal by hand, so edit them together.
            SerialPxiModuleBuilderHelper.Build(builder, DeviceLocalName, 28800, LocalizedStrings.Pxi8430Port2, CompactPciHybridConnectorCatalogItem.Name, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PXI-8430/4 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8430Port4ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXI-8430/4 (RS-232) Interface", 1, 4243, 28893)]
    [WithModuleMetadata(typeof(CompactPciHybridConnectorCatalogItem))]
    public class Pxi8430Port4ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pxi8430Port4ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pxi8430Port4", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        private const string DeviceLocalName = "Pxi8430Port4";
        private const int DevicePortCount = 4;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same forwarding as the two-port item; here 28893 matches this class's attribute and
            // DevicePortCount is 4.
            SerialPxiModuleBuilderHelper.Build(builder, DeviceLocalName, 28893, LocalizedStrings.Pxi8430Port4, CompactPciHybridConnectorCatalogItem.Name, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PXI-8430/8 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8430Port8ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXI-8430/8 (RS-232) Interface", 1, 4243, 28898)]
    [WithModuleMetadata(typeof(CompactPciHybridConnectorCatalogItem))]
    public class Pxi8430Port8ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pxi8430Port8ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pxi8430Port8", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        private const string DeviceLocalName = "Pxi8430Port8";
        private const int DevicePortCount = 8;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same pattern with 28898 and 8 ports; the connector name comes from
            // CompactPciHybridConnectorCatalogItem, the same type given to WithModuleMetadata
            // above.
            SerialPxiModuleBuilderHelper.Build(builder, DeviceLocalName, 28898, LocalizedStrings.Pxi8430Port8, CompactPciHybridConnectorCatalogItem.Name, DevicePortCount);
        }
    }
}

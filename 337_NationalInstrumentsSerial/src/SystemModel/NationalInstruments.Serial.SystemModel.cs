/*
 * Adds the sixteen-port PXI RS-232 module to the hardware catalog through
 * SerialPxiModuleBuilderHelper.Build, using the CompactPCI hybrid connector that matches its
 * WithModuleMetadata type.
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
    [ExportItemToCatalog(typeof(Pxi8430Port16ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXI-8430/16 (RS-232) Interface", 1, 4243, 28902)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.CompactPciHybridConnectorCatalogItem))]
    public class Pxi8430Port16ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // Identifier 28902 matches the attribute's last number, and DevicePortCount of 16
            // makes the helper add serial interfaces with slot numbers 1 through 16.
            SerialPxiModuleBuilderHelper.Build(builder, Pxi8430Port16ModuleCatalogItem.DeviceLocalName, 28902, LocalizedStrings.Pxi8430Port16, Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name, DevicePortCount);

        }

        private const string DeviceLocalName = "Pxi8430Port16";
        private const int DevicePortCount = 16;
        public static readonly XName Name = XName.Get("Pxi8430Port16", Globals.SystemModelNamespace);
    }
}

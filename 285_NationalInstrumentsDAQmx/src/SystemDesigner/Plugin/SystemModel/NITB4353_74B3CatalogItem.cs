/*
 * Builds the catalog entry for a DAQ accessory. The class attributes export it and attach hardware
 * identifier, detection and accessory metadata. Build creates the accessory root through the
 * accessory helper and declares zero reset modes, zero self-test modes and no self-calibration on
 * it. Unlike the module and chassis items, it adds no channels, connectors or slots.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Only two license identifiers are listed here, whereas the module and USB chassis items list
    /// three.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [ExportItemToCatalog(typeof(NITB4353_74B3CatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 29875)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithAccessoryMetadata("PXIe SC 32-chan thermocouple")]
    public class NITB4353_74B3CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Local part matches the string given to CreateRoot below.
        public static readonly XName Name = XName.Get("NITB4353_74B3",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        //Catalog item build method

        public void Build(ICatalogItemBuilder builder)
        {
            // The accessory helper is used only to create the root; everything after it goes
            // through the builder directly.
            var accessoryHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            var accessory =
                accessoryHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4353_74B3", null);



            // Zero reset and self-test modes, where the module and chassis items set 1.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}

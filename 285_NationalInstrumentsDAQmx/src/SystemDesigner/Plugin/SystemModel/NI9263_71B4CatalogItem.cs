/*
 * Registers a C Series voltage output module in the catalog. Build creates its root process and
 * sets the analog output front panel, four output channels and the discovery values, then adds the
 * chassis connector. It follows the same call order as the voltage input item, but it sets no
 * input or internal channels, adds no accessory slot and reports no self-calibration.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;

    /// <summary>
    /// The attributes match the voltage input item except for the type and the last identifier
    /// argument, so both are exported privately and tied to CompactDAQDefinitionCatalogItem.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }), ExportItemToCatalog(typeof(NI9263_71B4CatalogItem), AccessModifier=CatalogAccessModifier.Private), WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0), WithHardwareDetectionMetadata(HardwareDetection.ServiceRequestOnly), WithHardwareIdentifierMetadata(9, 0x1093, 0x71b4)]
    public class NI9263_71B4CatalogItem : ICatalogItemExport<CompactDAQModuleKind>, ICatalogItemExport
    {
        public static readonly XName Name = XName.Get("NI9263_71B4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess process = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageOutputModule, "NI9263_71B4", null, 1);
            builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogOutput" });
            // Only the four output channels, ao0 to ao3, are stored; this item sets neither
            // AIChannels nor an internal channel list.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            // False here, where the voltage input module sets true.
            builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, false);
            // The connector name and definition string are identical to those of the voltage input
            // module item.
            highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
    }
}

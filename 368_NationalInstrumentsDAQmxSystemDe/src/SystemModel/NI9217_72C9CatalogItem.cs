/*
 * Adds a C Series temperature input module with four analog input channels to the catalog. Build
 * gets the module helper from the builder and creates the module root. Each SetValue call, the
 * connector and the FPGA helper then act on that one node, so the root must exist before any of
 * them.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using static NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings;
using static NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The export metadata turns off hardware detection and ties the item to the CompactDAQ
    /// definition item. That is the same type whose Name is later used for the slot connector.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9217_72C9CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 29385)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9217_72C9CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly XName Name = XName.Get("NI9217_72C9", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper comes from the builder passed in, so the root it creates belongs
            // to this build.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesTemperatureInputModule, "NI9217_72C9", null, 1);
            builder.SetValue<IEnumerable<string>>(module, SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Four channels, ai0 to ai3, are listed in order; the array is passed where a
            // read-only list is expected.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
            CSeriesFpgaSdHelper cSeriesFpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            // The part key NI_9217 differs from the catalog identifier NI9217_72C9 that was passed
            // to CreateRoot.
            cSeriesFpgaSdHelper.ConditionalAddFpgaContent(module, "NI_9217", CSeriesTemperatureInputModule);
        }
    }
}

/*
 * Adds a C Series universal analog input module to the catalog. Unlike the other input items here,
 * it stores two channel lists: four user-visible inputs and four internal channels. Build creates
 * the module root first, since every later SetValue call, the connector and the FPGA helper attach
 * to it.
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
    /// These attributes match the other module items except for the third hardware identifier
    /// value.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9219_72CACatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 29386)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9219_72CACatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly XName Name = XName.Get("NI9219_72CA", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesUniversalAnalogInputModule, "NI9219_72CA", null, 1);
            builder.SetValue<IEnumerable<string>>(module, SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
            // Both lists hold four entries, so each internal name lines up by index with an input;
            // for example, _cjtemp2 sits at the same position as ai2.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIInternalChannels, new string[] { "_cjtemp0", "_cjtemp1", "_cjtemp2", "_cjtemp3" });
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Reset and self-test modes are both set to 1, and self-calibration is stored as
            // false.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
            CSeriesFpgaSdHelper cSeriesFpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            // CSeriesUniversalAnalogInputModule here is the same resource used in CreateRoot,
            // reached unqualified through the static using of LocalizedStrings.
            cSeriesFpgaSdHelper.ConditionalAddFpgaContent(module, "NI_9219", CSeriesUniversalAnalogInputModule);
        }
    }
}

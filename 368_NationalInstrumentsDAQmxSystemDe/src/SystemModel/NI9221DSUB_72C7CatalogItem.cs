/*
 * Adds an eight-channel C Series voltage input module to the catalog. Build creates the module
 * root through the module helper and writes the soft front panel, channel and discovery values
 * onto it. It then adds the slot connector and FPGA content, all against that same root node.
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
    /// Only the third hardware identifier value, 29383 here, separates this item's metadata from
    /// the other module items.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9221DSUB_72C7CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 29383)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9221DSUB_72C7CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // The DSUB suffix appears both in this name and in the identifier string given to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NI9221DSUB_72C7", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9221DSUB_72C7", null, 1);
            builder.SetValue<IEnumerable<string>>(module, SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
            // SlotConnectorInfo pairs the connector type cSeries with the definition item's name.
            // That is the same type named in WithModuleMetadata.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
            CSeriesFpgaSdHelper cSeriesFpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            // The FPGA key NI_9221 drops the DSUB suffix that the catalog identifier carries.
            cSeriesFpgaSdHelper.ConditionalAddFpgaContent(module, "NI_9221", CSeriesVoltageInputModule);
        }
    }
}

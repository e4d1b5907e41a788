/*
 * Adds a four-channel C Series voltage input module to the catalog. Build gets the module helper
 * from the builder and creates the root with the shared voltage input description. It then sets
 * the soft front panel, channel and discovery values, adds the cSeries slot connector, and passes
 * the root to the FPGA helper last.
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
    /// The export attributes register the class as its own catalog item and set hardware detection
    /// to None. The two license identifiers match those of the other module items.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9239_72CBCatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 29387)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9239_72CBCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // Being static and read-only, one XName instance serves every reference; its local name
        // matches the CreateRoot identifier.
        public static readonly XName Name = XName.Get("NI9239_72CB", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The voltage input description is shared with the eight-channel voltage module item.
            // The two items differ in identifier and channel list.
            var module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9239_72CB", null, 1);
            builder.SetValue<IEnumerable<string>>(module, SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
            CSeriesFpgaSdHelper cSeriesFpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            // The helper was built from the same builder, so its content joins this module's
            // build.
            cSeriesFpgaSdHelper.ConditionalAddFpgaContent(module, "NI_9239", CSeriesVoltageInputModule);
        }
    }
}

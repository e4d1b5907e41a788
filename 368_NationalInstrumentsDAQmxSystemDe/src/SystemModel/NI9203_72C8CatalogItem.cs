/*
 * Registers one C Series current input module in the catalog. Build creates a CompactDAQ module
 * root, then stores its channel list, soft front panel and discovery settings on it, adds a slot
 * connector and passes the module to the FPGA helper. Every later call targets the node returned
 * by CreateRoot, so that call must come first.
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
    /// Only the third hardware identifier value sets this item's metadata apart from the other
    /// module items here. The detection, module and license metadata are the same for all of them.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9203_72C8CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 29384)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9203_72C8CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // Its local name equals the identifier string passed to CreateRoot below.
        public static readonly XName Name = XName.Get("NI9203_72C8", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesCurrentInputModule, "NI9203_72C8", null, 1);
            builder.SetValue<IEnumerable<string>>(module, SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            // SetValue infers its type argument from the value here: an int for the two mode
            // settings and a bool for self-calibration.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
            CSeriesFpgaSdHelper cSeriesFpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            // The FPGA key uses the underscore form NI_9203 rather than the catalog identifier.
            // CSeriesCurrentInputModule is the same localized resource given to CreateRoot,
            // reached through the static using.
            cSeriesFpgaSdHelper.ConditionalAddFpgaContent(module, "NI_9203", CSeriesCurrentInputModule);
        }
    }
}

/*
 * Registers a catalog entry for a CompactDAQ digital module and builds a model that offers both
 * counter inputs and digital input lines. Build creates the root through the module helper and
 * sets soft front panels, four counter channels, eight lines on one port and the discovery modes.
 * It then adds the chassis connector and, if the helper allows it, FPGA content. Every call after
 * CreateRoot writes onto that root, so CreateRoot must come first.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", })]
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9437_778DCatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.NI)]
    [WithHardwareIdentifierMetadata((ushort)0x0009, (ushort)0x1093, (ushort)0x778D)]
    [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9437_778DCatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<CompactDAQModuleKind>
    {
        // Qualified XML name of this item; its local part matches the model name passed to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NI9437_778D", PluginModel.Namespace);

        public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {

            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9437_778D", null, 1);
            
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.DigitalInput" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // Line names are port/line paths, and all eight lie on port0, the only port listed
            // next. Keep the line paths and the port list in step when either one changes.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0" });

            // The discovery modes are stored as int casts of the enum values.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetModes.Software);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.Software);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", PluginModel.Namespace)));

            // FPGA Support

            var fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // The FPGA content is keyed by the NI_9437 identifier and uses the same localized
            // label as the root. The helper decides whether it is added.
            fpgaHelper.ConditionalAddFpgaContent(root, "NI_9437", LocalizedStrings.CSeriesDigitalModule);
        }
    }
}

/*
 * Registers a catalog entry for a CompactDAQ module with two analog input channels and builds its
 * model when the catalog asks for it. Build gets the module helper, creates the root node, and
 * then attaches values, a chassis connector, two accessory slots and optional FPGA content to that
 * root, so CreateRoot must run before any other call. The class attributes carry the license
 * identifiers, the hardware identifier triple, automatic detection and the chassis definition the
 * module fits; that data lives in metadata, not in Build.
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
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9218_777ACatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.NI)]
    [WithHardwareIdentifierMetadata((ushort)0x0009, (ushort)0x1093, (ushort)0x777A)]
    [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9218_777ACatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<CompactDAQModuleKind>
    {
        // Qualified name of this item in the plugin's XML namespace; its local part matches the
        // model name passed to CreateRoot.
        public static readonly XName Name = XName.Get("NI9218_777A", PluginModel.Namespace);

        public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {

            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesUniversalAnalogInputModule, "NI9218_777A", null, 1);
            
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

            // These channel names decide which analog input channels the model offers.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1" });

            // The discovery modes are stored as int casts of the enum values, so readers of these
            // symbols get integers.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetModes.Software);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.Software);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // The cSeries connector ties the module to slots of the chassis definition named here.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", PluginModel.Namespace)));

            // Accessories
            helper.AddAccessorySlot(root, "Connector0", 0, new[] { "10-Pin Screw Terminal", "10-Pin 20mA Current", "10-Pin 120 Ohm Quarter Bridge Completion", "10-Pin 350 Ohm Quarter Bridge Completion", "10-Pin Half Bridge", "10-Pin 60V Attenuator" }, LocalizedStrings.Connector0);
            // Both slots accept the same six accessory names, and the third argument gives the
            // slot index, 0 or 1. Accessory items whose metadata string matches one of these
            // names, such as "10-Pin Screw Terminal", are the ones that can fill the slot.
            helper.AddAccessorySlot(root, "Connector1", 1, new[] { "10-Pin Screw Terminal", "10-Pin 20mA Current", "10-Pin 120 Ohm Quarter Bridge Completion", "10-Pin 350 Ohm Quarter Bridge Completion", "10-Pin Half Bridge", "10-Pin 60V Attenuator" }, LocalizedStrings.Connector1);

            // FPGA Support

            var fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // This runs last, so the FPGA content is attached to a root that already has its
            // channels and connectors. The helper decides whether anything is added, keyed by the
            // NI_9218 identifier.
            fpgaHelper.ConditionalAddFpgaContent(root, "NI_9218", LocalizedStrings.CSeriesUniversalAnalogInputModule);
        }
    }
}

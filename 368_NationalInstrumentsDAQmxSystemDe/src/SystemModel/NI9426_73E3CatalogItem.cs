/*
 * Describes a CompactDAQ digital input module. Build creates a CompactDAQModuleKind root via the
 * module helper and sets a digital input front panel on it. It then stores thirty-two lines and
 * the one port that holds them, followed by reset, self-test and calibration capabilities. It adds
 * a cSeries slot connector, then passes the root to a C Series FPGA helper that uses the same
 * builder.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// CatalogItem representation of <see cref="!:NI9426_73E3_CompactDAQModule"/>.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9426_73E3CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(vendorId: 4243, hardwareModelId: 29667, productFamilyId: 9)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(moduleKindType: typeof(CompactDAQDefinitionCatalogItem), bayCount: 1)]
    public class NI9426_73E3CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // XML name of this item; the local name is the same literal handed to CreateRoot, so
        // renaming needs both edits.
        public static readonly XName Name = XName.Get("NI9426_73E3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The display string chosen here is reused as the last argument to
            // ConditionalAddFpgaContent, keeping both views of the module under one name.
            var root = moduleHelper.CreateRoot(
                                    CompactDAQModuleKind.Name,
                                    Resources.LocalizedStrings.CSeriesDigitalModule,
                                    "NI9426_73E3",
                                    null,
                                    1);

            // Only the digital input front panel is listed, matching the DILines and DIPorts
            // values set next.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.DigitalInput" });
            // Thirty-two lines, port0/line0 to port0/line31, in ordinal string order, so "line19"
            // precedes "line2" and "line29" precedes "line3". Every entry carries the port0 prefix
            // that DIPorts declares on the next line.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9" });
            // A single port is listed, and it is the prefix of every line above; adding a line on
            // another port would need that port here too.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int) ResetModes.Modern);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int) SelfTestModes.Full);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // Add module connectors

            moduleHelper.AddModuleConnector(root,
                                            new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Runs after the slot connector is added, with the same builder and root, an "NI_9426"
            // identifier and the display string given to CreateRoot.
            var cSeriesFpgaSdHelper = new CSeriesFpgaSdHelper(builder);
			cSeriesFpgaSdHelper.ConditionalAddFpgaContent(root, "NI_9426", Resources.LocalizedStrings.CSeriesDigitalModule);
		}
    }
}

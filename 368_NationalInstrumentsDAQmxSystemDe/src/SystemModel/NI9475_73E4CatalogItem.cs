/*
 * Describes a CompactDAQ module offering counter output and digital output. Build creates a
 * CompactDAQModuleKind root through the module helper and stores two front panels on it. It then
 * writes five counter output channels, eight output lines on one port and the reset, self-test and
 * calibration capabilities. It adds a cSeries slot connector and finally passes the root to a C
 * Series FPGA helper built on the same builder.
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
    /// CatalogItem representation of <see cref="!:NI9475_73E4_CompactDAQModule"/>.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9475_73E4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(vendorId: 4243, hardwareModelId: 29668, productFamilyId: 9)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(moduleKindType: typeof(CompactDAQDefinitionCatalogItem), bayCount: 1)]
    public class NI9475_73E4CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // XML name of this item; its local name equals the identifier literal passed to CreateRoot
        // in Build.
        public static readonly XName Name = XName.Get("NI9475_73E4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var root = moduleHelper.CreateRoot(
                                    CompactDAQModuleKind.Name,
                                    Resources.LocalizedStrings.CSeriesDigitalModule,
                                    "NI9475_73E4",
                                    null,
                                    1);

            // Two front panels are listed, counter output then digital output, one for each kind
            // of resource set in the next three calls.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Five entries: counters ctr0 to ctr3 plus "freqout", which sits in the same counter
            // output list.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Eight lines with single-digit numbers, so ordinal and numeric order coincide here,
            // line0 to line7, all on the port0 named in DOPorts.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int) ResetModes.Modern);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int) SelfTestModes.Full);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // Add module connectors

            moduleHelper.AddModuleConnector(root,
                                            new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Called last, after the slot connector, with an "NI_9475" identifier and the same
            // display string used for the root.
            var cSeriesFpgaSdHelper = new CSeriesFpgaSdHelper(builder);
			cSeriesFpgaSdHelper.ConditionalAddFpgaContent(root, "NI_9475", Resources.LocalizedStrings.CSeriesDigitalModule);
        }
    }
}

/*
 * Describes a CompactDAQ digital output module. Build uses the module helper to create a
 * CompactDAQModuleKind root, then stores a digital output front panel, sixteen output lines and
 * their single port on it. It also records reset, self-test and calibration capabilities and
 * attaches a cSeries slot connector. It closes by giving the same builder and root to a C Series
 * FPGA helper, which therefore sees the finished root.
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
    /// CatalogItem representation of <see cref="!:NI9478_73E5_CompactDAQModule"/>.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9478_73E5CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(vendorId: 4243, hardwareModelId: 29669, productFamilyId: 9)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(moduleKindType: typeof(CompactDAQDefinitionCatalogItem), bayCount: 1)]
    public class NI9478_73E5CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // XML name of this item; the local name matches the third argument to CreateRoot, so both
        // should be edited together.
        public static readonly XName Name = XName.Get("NI9478_73E5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var root = moduleHelper.CreateRoot(
                                    CompactDAQModuleKind.Name,
                                    Resources.LocalizedStrings.CSeriesDigitalModule,
                                    "NI9478_73E5",
                                    null,
                                    1);

            // Only the digital output front panel is listed, paired with the DOLines and DOPorts
            // values that follow.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Sixteen lines, port0/line0 to port0/line15, in ordinal string order, so "line10" to
            // "line15" come between "line1" and "line2". Each entry starts with the port0 named in
            // DOPorts.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int) ResetModes.Modern);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int) SelfTestModes.Full);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // Add module connectors

            moduleHelper.AddModuleConnector(root,
                                            new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Built from the same builder and invoked last with an "NI_9478" identifier and the
            // display string already passed to CreateRoot.
            var cSeriesFpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            cSeriesFpgaSdHelper.ConditionalAddFpgaContent(root, "NI_9478", Resources.LocalizedStrings.CSeriesDigitalModule);
        }
    }
}

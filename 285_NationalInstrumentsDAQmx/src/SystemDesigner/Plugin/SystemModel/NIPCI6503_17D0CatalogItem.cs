/*
 * Describes one digital I/O PCI device model as a catalog entry. Build creates the root process
 * through the module helper, then sets only digital input and output line and port names plus
 * discovery capabilities on it. Unlike the multifunction entry, it lists no analog or counter
 * channels and adds no accessory slot or module connector.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Description for Catalog Item NIPCI6503_17D0
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6503_17D0CatalogItem),AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1,0x1093, 0x17D0)]
    [WithHardwareDetectionMetadata(HardwareDetection.ConnectionDependent)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIPCI6503_17D0CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        /// <summary>
        /// The xml element name of the Catalog item
        /// </summary>
        public static readonly XName Name = XName.Get(DigitalIOPCIModuleKind.NIPCI6503_17D0, "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the Catalog item
        /// </summary>
        /// <param name="builder">Catalog builder helper</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper and the SetValue calls share one builder, so everything set here belongs
            // to the same catalog item.
            var hardware = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The process returned here is the target of every following SetValue, so it has to
            // exist first.
            IProcess process = hardware.CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, DigitalIOPCIModuleKind.NIPCI6503_17D0);
            // Only the digital input and output front panels are offered, in line with the absence
            // of analog and counter channel lists.
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{ "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Lists 24 lines, eight each for port0, port1 and port2. The output list below repeats
            // exactly the same names in the same order.
            builder.SetValue(process, DAQmxSymbols.DILines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7","port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7","port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // The five port names include port0_16 and port0_24, which have no per-line entries in
            // the line lists. Only port0, port1 and port2 appear there.
            builder.SetValue(process, DAQmxSymbols.DIPorts, new[] {"port0", "port0_16", "port0_24", "port1", "port2"});
            builder.SetValue(process, DAQmxSymbols.DOLines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7","port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7","port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue(process, DAQmxSymbols.DOPorts, new[] {"port0", "port0_16", "port0_24", "port1", "port2"});
            // Reset and self-test modes are each set to 1, the same values the other two entries
            // use.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is declared unsupported for this model, unlike the multifunction
            // PCI entry.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}

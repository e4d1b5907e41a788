/*
 * Describes one PCI digital I/O device for the catalog. Attributes export it with its license and
 * hardware identifier. Build creates a DigitalIOPCIModuleKind root and sets a single digital input
 * soft front panel, the digital input lines and ports, and discovery capabilities. No output
 * lines, ports, connectors or accessory slots are added, so the item describes input only.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Build does not read these attribute values; they govern export, licensing and matching only.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6510_7124CatalogItem), AccessModifier = CatalogAccessModifier.CatalogOnly)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x7124)]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
    public class NIPCI6510_7124CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        /// <summary>
        /// Gets the name of the system model root node.
        /// </summary>
        public static readonly XName Name = XName.Get(@"NIPCI6510_7124", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
     
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The root must exist before any SetValue, since each call targets it; the literal
            // repeats the local name of Name.
            var root = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCI6510_7124");
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalInput" });
            // Thirty-two lines, port0 through port3 with eight lines each, listed in port order
            // and then line order.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7"});
            // Besides the four physical ports, port0_32 appears as its own entry, so five port
            // names are listed.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] {"port0", "port0_32", "port1", "port2", "port3"});
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // Self-calibration is declared unsupported, while reset and self-test use the same
            // values as the other items.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}

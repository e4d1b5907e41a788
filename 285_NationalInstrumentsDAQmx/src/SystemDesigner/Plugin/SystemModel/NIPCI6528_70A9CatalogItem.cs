/*
 * Describes a second digital-only PCI module to the catalog, with the same attributes and Build
 * sequence as the 0x7088 item but 24 input and 24 output lines. Build creates a
 * DigitalIOPCIModuleKind root. It then sets soft front panels, input lines on port0 to port2,
 * output lines on port3 to port5, the port names for each side, and one Low power-up state per
 * output line. All data is literal, the root is the only state the calls share, and no connector
 * slots are added.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// 0x70a9 matches the class-name suffix; the other attributes match the other two items.
    /// </summary>
    [WithHardwareIdentifierMetadata(1,4243,0x70a9)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof (NIPCI6528_70A9CatalogItem), AccessModifier=CatalogAccessModifier.Abstract)]
    public class NIPCI6528_70A9CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>, ICatalogItemExport
    {
        // Same local name as the CreateRoot literal; Build does not read this field.
        public static readonly XName Name = XName.Get("NIPCI6528_70A9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var builderHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Same module kind and display string as the 0x7088 item; only the identifier string
            // differs.
            var root = builderHelper.CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCI6528_70A9");
            // Digital input and output panels only, since this item sets no analog or counter
            // lists.
            IEnumerable<string> values = new string[]
            {
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            };
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, values);
            // 24 input lines, line0 to line7 on each of port0, port1 and port2, in numeric order.
            IReadOnlyList<string> value = new string[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7",
                "port2/line0",
                "port2/line1",
                "port2/line2",
                "port2/line3",
                "port2/line4",
                "port2/line5",
                "port2/line6",
                "port2/line7"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, value);
            // Four input port names: the three line ports plus the extra entry port0_24.
            IReadOnlyList<string> value2 = new string[]
            {
                "port0",
                "port0_24",
                "port1",
                "port2"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, value2);
            // 24 output lines on port3 to port5, so input and output ports do not overlap.
            IReadOnlyList<string> value3 = new string[]
            {
                "port3/line0",
                "port3/line1",
                "port3/line2",
                "port3/line3",
                "port3/line4",
                "port3/line5",
                "port3/line6",
                "port3/line7",
                "port4/line0",
                "port4/line1",
                "port4/line2",
                "port4/line3",
                "port4/line4",
                "port4/line5",
                "port4/line6",
                "port4/line7",
                "port5/line0",
                "port5/line1",
                "port5/line2",
                "port5/line3",
                "port5/line4",
                "port5/line5",
                "port5/line6",
                "port5/line7"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, value3);
            // Mirrors the input port list, with port3_24 alongside the three output ports.
            IReadOnlyList<string> value4 = new string[]
            {
                "port3",
                "port3_24",
                "port4",
                "port5"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, value4);
            // The same 24 names in the same order as DOLines, so each index names the same line in
            // both lists.
            IReadOnlyList<string> value5 = new string[]
            {
                "port3/line0",
                "port3/line1",
                "port3/line2",
                "port3/line3",
                "port3/line4",
                "port3/line5",
                "port3/line6",
                "port3/line7",
                "port4/line0",
                "port4/line1",
                "port4/line2",
                "port4/line3",
                "port4/line4",
                "port4/line5",
                "port4/line6",
                "port4/line7",
                "port5/line0",
                "port5/line1",
                "port5/line2",
                "port5/line3",
                "port5/line4",
                "port5/line5",
                "port5/line6",
                "port5/line7"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, value5);
            // 24 entries, one for each power-up line, all Low.
            IReadOnlyList<DigitalPowerUpStatesEnum> value6 = new DigitalPowerUpStatesEnum[]
            {
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low
            };
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, value6);
            // Set true together with the two power-up lists above.
            builder.SetValue<bool>(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test values are both 1, as in the other two items.
            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is false, and Build ends without adding connector slots.
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}

/*
 * Describes a digital-only PCI module to the catalog with literal capability data, filled in by
 * one Build call on the catalog's builder. Build creates a DigitalIOPCIModuleKind root through the
 * module helper. It then sets soft front panels, input lines and ports, output lines and ports,
 * and power-up lines and states, all against that root. Inputs and outputs use separate ports:
 * port0 to port3 for input and port4 to port7 for output, eight lines each. The item adds no
 * connector slots and reports self-calibration as unsupported.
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
    /// 0x7088 matches the class-name suffix; the detection, license and export attributes are the
    /// same as on the other two items.
    /// </summary>
    [WithHardwareIdentifierMetadata(1,4243,0x7088)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof (NIPCI6514_7088CatalogItem), AccessModifier=CatalogAccessModifier.Abstract)]
    public class NIPCI6514_7088CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>, ICatalogItemExport
    {
        // The local name is the same literal passed to CreateRoot; Build does not read this field.
        public static readonly XName Name = XName.Get("NIPCI6514_7088", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is used only for CreateRoot here, since this item adds no accessory
            // slots.
            var builderHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is tied to DigitalIOPCIModuleKind with the localized digital I/O display
            // string and is the target of every SetValue below.
            var root = builderHelper.CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCI6514_7088");
            // Only digital input and output panels are listed, matching the absence of any analog
            // or counter channel lists in this item.
            IEnumerable<string> values = new string[]
            {
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            };
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, values);
            // 32 input lines, line0 to line7 on each of port0 to port3. All indexes are single
            // digits, so the string order is also numeric.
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
                "port2/line7",
                "port3/line0",
                "port3/line1",
                "port3/line2",
                "port3/line3",
                "port3/line4",
                "port3/line5",
                "port3/line6",
                "port3/line7"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, value);
            // Five input port names: the four ports used in the line list plus the extra entry
            // port0_32.
            IReadOnlyList<string> value2 = new string[]
            {
                "port0",
                "port0_32",
                "port1",
                "port2",
                "port3"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, value2);
            // 32 output lines on port4 to port7. No port appears in both this list and the input
            // list, unlike the multifunction item, where inputs and outputs share every line.
            IReadOnlyList<string> value3 = new string[]
            {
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
                "port5/line7",
                "port6/line0",
                "port6/line1",
                "port6/line2",
                "port6/line3",
                "port6/line4",
                "port6/line5",
                "port6/line6",
                "port6/line7",
                "port7/line0",
                "port7/line1",
                "port7/line2",
                "port7/line3",
                "port7/line4",
                "port7/line5",
                "port7/line6",
                "port7/line7"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, value3);
            // Mirrors the input port list, with port4_32 in the place of port0_32.
            IReadOnlyList<string> value4 = new string[]
            {
                "port4",
                "port4_32",
                "port5",
                "port6",
                "port7"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, value4);
            // The same 32 names in the same order as DOLines, so a given index names the same line
            // in both lists. Only output lines get power-up entries.
            IReadOnlyList<string> value5 = new string[]
            {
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
                "port5/line7",
                "port6/line0",
                "port6/line1",
                "port6/line2",
                "port6/line3",
                "port6/line4",
                "port6/line5",
                "port6/line6",
                "port6/line7",
                "port7/line0",
                "port7/line1",
                "port7/line2",
                "port7/line3",
                "port7/line4",
                "port7/line5",
                "port7/line6",
                "port7/line7"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, value5);
            // 32 entries, one for each power-up line above, all Low rather than the Tristate used
            // by the multifunction item.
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
            // Set true together with the two power-up lists just stored.
            builder.SetValue<bool>(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test values are both the integer 1, the same as in the other two
            // items.
            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is false. Build ends here without any AddAccessorySlot call, so
            // this entry has no connector slots.
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}

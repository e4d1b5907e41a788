/*
 * Describes one PXI Express multifunction I/O module to the system model catalog. The class
 * attributes export the item privately under two license identifiers, tie it to a vendor and
 * device hardware identifier, and link it to the PXIe peripheral connector item. Build asks the
 * builder for a module helper and creates the root node through it. It then stores the channel,
 * line, port and power-up lists and the reset, self-test and calibration settings on that root
 * through builder.SetValue, each keyed by a symbol. Finally it uses the helper again to add the
 * chassis connector and two accessory slots. Every later call targets the root returned by
 * CreateRoot, so that call has to come first.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The attributes carry the item's catalog metadata: two license identifiers in this array,
    /// private catalog access, module metadata pointing at the PXIe peripheral connector item whose
    /// connector Build also adds, the vendor and device numbers as the hardware identifier, and no
    /// hardware detection.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [ExportItemToCatalog(typeof(JalmeTec6323_7428C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(genericDeviceClass: 1, vendor: 0x1093, device: 0x7428C4C4)]
    [WithHardwareDetectionMetadata(hardwareDetection: HardwareDetection.None)]
    public class JalmeTec6323_7428C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        // The local part of this name is the same string that Build passes to CreateRoot as the
        // item identifier, so a rename has to touch both places to keep them matching.
        public static readonly XName Name = XName.Get("JalmeTec6323_7428C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Nothing is returned; all results go through the builder, and every value is written onto
        // the single root node made at the start.
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper object creates the root here and adds the connector and accessory
            // slots at the end of the method.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root takes the X Series PXIe module kind and a localized display string, and the
            // remaining arguments are passed through as given.
            var root = helper.CreateRoot(XSeriesPXIeModuleKind.Name, Resources.LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6323_7428C4C4", null, 1);

            // The explicit generic argument stores this list as IEnumerable of string, while the
            // channel and line lists below are stored as IReadOnlyList of string.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // Thirty-two analog input channels, ai0 to ai31, in string sort order rather than
            // numeric order, so ai10 through ai19 sit between ai1 and ai2.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, new string[]
            {
                "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19",
                "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29",
                "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"
            });
            // Sixteen internal channels, each named as one signal versus another, also listed in
            // string order.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIInternalChannels, new string[]
            {
                "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2",
                "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd",
                "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcMid_vs_aignd",
                "_calref_vs_aignd", "_calref_vs_calSrcHi"
            });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // The counter output list repeats the four counters of the input list and adds
            // freqout, for five entries.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // There are 48 input lines: 32 on port0 and 8 each on port1 and port2. The port0 lines
            // are in string order (line10 follows line1), while port1 and port2 stop at line7, so
            // their string and numeric orders coincide.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new string[]
            {
                "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13",
                "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19",
                "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24",
                "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3",
                "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                "port0/line8", "port0/line9",
                "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            // These three port names match the prefixes used in the line lists.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            // The output lines are the same 48 entries, in the same order, as the input lines.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new string[]
            {
                "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13",
                "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19",
                "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24",
                "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3",
                "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                "port0/line8", "port0/line9",
                "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
            // The power-up line list covers the same 48 lines in numeric order instead: port0
            // line0 to line31, then port1 and port2.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15",
                "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23",
                "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31",
                "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            // There are 48 states, all Tristate, in twelve rows of four. The count equals the
            // length of the power-up line list above, so every line index also has a state entry.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
            {
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
            });
            // Marks power-up state as supported, to go with the two lists just set.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The discovery settings give the reset and self-test modes the integer 1 and turn on
            // self-calibration.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Adds the PXIe chassis connector. Its type string names the PxiePeripheralConnector
            // element in brace-qualified XName form, which matches the connector item named in the
            // class's module metadata attribute.
            helper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
            // Accessory slot at index 0 accepts five 68-pin accessory types and has a localized
            // label.
            helper.AddAccessorySlot(root, "Connector0", 0, new[]
            {
                "68-Pin TB",
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16",
            }, Resources.LocalizedStrings.Connector0);
            // Slot index 1 offers the same five accessory types as slot 0, with its own localized
            // label.
            helper.AddAccessorySlot(root, "Connector1", 1, new[]
            {
                "68-Pin TB",
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16"
            }, Resources.LocalizedStrings.Connector1);
        }
    }
}

/*
 * Defines two catalog entries whose Build methods describe a USB multifunction I/O device to the
 * system model. Each Build asks the builder for a device helper and creates a root process of kind
 * MSeriesUSBDeviceKind. It then stores every property on that process through builder.SetValue:
 * soft front panels, channel names, digital lines and ports, per-line power-up states and
 * discovery flags. Last, a second helper creates a USB connector, sets its direction to InOut, and
 * the device helper attaches it to the root. The two classes run the same sequence and differ in
 * channel and line counts and in the device name.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The attributes export the type to the catalog with system access, attach the hardware
    /// identifier values (2, 14627, 29266), and mark detection as configuration-only. The license
    /// GUID is attached as MEF part metadata. Only the third identifier value differs from the one
    /// on GALTAVO6259_7253CatalogItem below, which uses 29267.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6251_7252CatalogItem), AccessModifier = CatalogAccessModifier.System), WithHardwareIdentifierMetadata(2, 14627, 29266), WithHardwareDetectionMetadata(HardwareDetection.ConfigurationOnly), PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class GALTAVO6251_7252CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>, ICatalogItemExport
    {
        /// <summary>
        /// Every SetValue call below targets the process returned by CreateRoot, so the root has to
        /// be created first.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper1 = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The third argument is the same string as the local part of the static Name field,
            // "GALTAVO6251_7252".
            IProcess process = highLevelHelper1.CreateRoot(MSeriesUSBDeviceKind.Name,LocalizedStrings.MultifunctionIODevice, "GALTAVO6251_7252") ;
            // This list is typed as IEnumerable<string> while the channel lists use
            // IReadOnlyList<string>; the generic argument fixes the value type stored under each
            // symbol.
            builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>) new string[7]
            {
        "NationalInstruments.InstrumentFramework.AnalogInput",
        "NationalInstruments.InstrumentFramework.AnalogOutput",
        "NationalInstruments.InstrumentFramework.CounterInput",
        "NationalInstruments.InstrumentFramework.CounterInput",
        "NationalInstruments.InstrumentFramework.CounterOutput",
        "NationalInstruments.InstrumentFramework.DigitalInput",
        "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
                        // The 16 names ai0 to ai15 are in string order, so ai10 to ai15 come
                        // before ai2. A sized initializer fails to compile when its element count
                        // differs from the size, so adding a channel means changing both the list
                        // and the number 16.
                        builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, (IReadOnlyList<string>) new string[16]
            {
        "ai0",
        "ai1",
        "ai10",
        "ai11",
        "ai12",
        "ai13",
        "ai14",
        "ai15",
        "ai2",
        "ai3",
        "ai4",
        "ai5",
        "ai6",
        "ai7",
        "ai8",
        "ai9"
            });
            // Holds 15 internal channel names, each an underscore-prefixed pair joined by "_vs_".
            // The _ao0 and _ao1 entries name the same outputs as AOChannels below; the four-output
            // device adds _ao2 and _ao3 for its extra outputs.
            builder.SetValue<IReadOnlyList<string>>(process,DAQmxSymbols.AIInternalChannels, (IReadOnlyList<string>)new string[15]
            {
        "_ai0_vs_calSrcHi",
        "_ai8_vs_calSrcHi",
        "_aignd_vs_aignd",
        "_aignd_vs_aisense",
        "_aignd_vs_aisense2",
        "_aignd_vs_calSrcHi",
        "_ao0_vs_aognd",
        "_ao1_vs_aognd",
        "_boardTempSensor_vs_aignd",
        "_calSrcHi_vs_aignd",
        "_calSrcHi_vs_calSrcHi",
        "_calSrcLo_vs_aignd",
        "_calSrcMid_vs_aignd",
        "_calref_vs_aignd",
        "_calref_vs_calSrcHi"
            });
            // Lists two analog outputs, matching the _ao0/_ao1 internal channels above.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, (IReadOnlyList<string>) new string[2]
            {
        "ao0",
        "ao1"
            });
            // Counters ctr0 and ctr1 serve as counter inputs.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, (IReadOnlyList<string>) new string[2]
            {
        "ctr0",
        "ctr1"
            });
            // The same two counters are listed as outputs, plus freqout, so this list has 3
            // entries against 2 for counter input.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, (IReadOnlyList<string>) new string[3]
            {
        "ctr0",
        "ctr1",
        "freqout"
            });
            // Lists three ports of eight lines each, 3 × 8 = 24, in port-then-line order. Each
            // name's port prefix must appear in DIPorts.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, (IReadOnlyList<string>) new string[24]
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
            });
            // These are the three port prefixes used by the DILines names.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, (IReadOnlyList<string>) new string[3]
            {
        "port0",
        "port1",
        "port2"
            });
                        // Output lines are the same 24 names as the input lines.
                        builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, (IReadOnlyList<string>)new string[24]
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
                        });
                        builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, (IReadOnlyList<string>)new string[3]
                        {
                "port0",
                "port1",
                "port2"
                        });
                        // Power-up states are declared for the same 24 lines, in the same order as
                        // DILines.
                        builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DigitalPowerUpStateLines, (IReadOnlyList<string>)new string[24]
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
                    });
            // The 24 states equal the 24 entries of DigitalPowerUpStateLines in count. Every state
            // is Tristate, so which line each value sits beside makes no difference here.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(process, DAQmxSymbols.DigitalPowerUpStates, (IReadOnlyList<DigitalPowerUpStatesEnum>) new DigitalPowerUpStatesEnum[24]
            {
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate
            });
            // The power-up flag is set to true, alongside the line and state lists stored above.
            builder.SetValue<bool>(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as the integer 1. Self-calibration is enabled
            // here, unlike the NI9234_7263 module, which sets it to false.
            builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector helper is separate from the device helper. It only builds and
            // configures the connector, and the device helper attaches it.
            var highLevelHelper2 = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector kind is UsbConnector in the common system model namespace, not the
            // plugin namespace used by Name. Its display name comes from UsbConnectorCatalogItem,
            // and its instance name is "USB".
            IProcess connector = highLevelHelper2.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            highLevelHelper2.SetConnectorDirection(connector, ConnectorDirection.InOut);
            // Without this call the connector created above stays detached from the device root.
            highLevelHelper1.AddConnector(process, connector);
        }

        /// <summary>
        /// This static XName lives in the plugin's system model namespace and has the same local
        /// name as the string passed to CreateRoot. It is set when the type initializes, not by
        /// Build.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6251_7252", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// These attributes match the class above, with the same license GUID, except that the third
    /// hardware identifier value is 29267.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6259_7253CatalogItem), AccessModifier = CatalogAccessModifier.System), WithHardwareIdentifierMetadata(2, 14627, 29267), WithHardwareDetectionMetadata(HardwareDetection.ConfigurationOnly), PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class GALTAVO6259_7253CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>, ICatalogItemExport
    {
        /// <summary>
        /// Runs the same sequence as the other Build, but with 32 analog inputs, 4 analog outputs
        /// and 48 digital lines.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper1 = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            IProcess process = highLevelHelper1.CreateRoot(MSeriesUSBDeviceKind.Name,LocalizedStrings.MultifunctionIODevice, "GALTAVO6259_7253");
            // Holds the same seven panel names as the other entry, written on one line. Because no
            // size is given, the count is taken from the initializer.
            builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>) new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // The 32 names ai0 to ai31 are in string order, for example ai2 follows ai19 and
            // precedes ai20.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, (IReadOnlyList<string>) new string[32]
            {
        "ai0",
        "ai1",
        "ai10",
        "ai11",
        "ai12",
        "ai13",
        "ai14",
        "ai15",
        "ai16",
        "ai17",
        "ai18",
        "ai19",
        "ai2",
        "ai20",
        "ai21",
        "ai22",
        "ai23",
        "ai24",
        "ai25",
        "ai26",
        "ai27",
        "ai28",
        "ai29",
        "ai3",
        "ai30",
        "ai31",
        "ai4",
        "ai5",
        "ai6",
        "ai7",
        "ai8",
        "ai9"
            });
            // Holds 17 internal channels: the same 15 as the other device plus _ao2 and _ao3, one
            // for each extra analog output.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIInternalChannels, (IReadOnlyList<string>) new string[17]
            {
        "_ai0_vs_calSrcHi",
        "_ai8_vs_calSrcHi",
        "_aignd_vs_aignd",
        "_aignd_vs_aisense",
        "_aignd_vs_aisense2",
        "_aignd_vs_calSrcHi",
        "_ao0_vs_aognd",
        "_ao1_vs_aognd",
        "_ao2_vs_aognd",
        "_ao3_vs_aognd",
        "_boardTempSensor_vs_aignd",
        "_calSrcHi_vs_aignd",
        "_calSrcHi_vs_calSrcHi",
        "_calSrcLo_vs_aignd",
        "_calSrcMid_vs_aignd",
        "_calref_vs_aignd",
        "_calref_vs_calSrcHi"
            });
            // Lists four analog outputs, each with a matching _aoN_vs_aognd internal channel.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, (IReadOnlyList<string>) new string[4]
            {
        "ao0",
        "ao1",
        "ao2",
        "ao3"
            });
            // The counter inputs are the same two as on the other device.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, (IReadOnlyList<string>) new string[2]
            {
        "ctr0",
        "ctr1"
            });
            // As on the other device, the counter outputs add freqout to the two counters.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, (IReadOnlyList<string>) new string[3]
            {
        "ctr0",
        "ctr1",
        "freqout"
            });
            // Lists 48 lines: port0 has 32 lines (line0 to line31, in string order) and ports 1
            // and 2 have 8 each, so 32 + 8 + 8 = 48.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, (IReadOnlyList<string>) new string[48]
            {
        "port0/line0",
        "port0/line1",
        "port0/line10",
        "port0/line11",
        "port0/line12",
        "port0/line13",
        "port0/line14",
        "port0/line15",
        "port0/line16",
        "port0/line17",
        "port0/line18",
        "port0/line19",
        "port0/line2",
        "port0/line20",
        "port0/line21",
        "port0/line22",
        "port0/line23",
        "port0/line24",
        "port0/line25",
        "port0/line26",
        "port0/line27",
        "port0/line28",
        "port0/line29",
        "port0/line3",
        "port0/line30",
        "port0/line31",
        "port0/line4",
        "port0/line5",
        "port0/line6",
        "port0/line7",
        "port0/line8",
        "port0/line9",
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
            });
            // All three ports appear here, although port0 is wider than the other two.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, (IReadOnlyList<string>) new string[3]
            {
        "port0",
        "port1",
        "port2"
            });
              // Output lines are the same 48 names, in the same order as DILines.
              builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, (IReadOnlyList<string>)new string[48]
                        {
                "port0/line0",
                "port0/line1",
                "port0/line10",
                "port0/line11",
                "port0/line12",
                "port0/line13",
                "port0/line14",
                "port0/line15",
                "port0/line16",
                "port0/line17",
                "port0/line18",
                "port0/line19",
                "port0/line2",
                "port0/line20",
                "port0/line21",
                "port0/line22",
                "port0/line23",
                "port0/line24",
                "port0/line25",
                "port0/line26",
                "port0/line27",
                "port0/line28",
                "port0/line29",
                "port0/line3",
                "port0/line30",
                "port0/line31",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port0/line8",
                "port0/line9",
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
                        });
                        builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, (IReadOnlyList<string>)new string[3]
                        {
                "port0",
                "port1",
                "port2"
                        });
                        // Has the same 48 names as DILines, but port0 runs in numeric order.
                        // Positions therefore don't match DILines: index 2 here is port0/line2,
                        // while in DILines it is port0/line10.
                        builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DigitalPowerUpStateLines, (IReadOnlyList<string>)new string[48]
                {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port0/line8",
                "port0/line9",
                "port0/line10",
                "port0/line11",
                "port0/line12",
                "port0/line13",
                "port0/line14",
                "port0/line15",
                "port0/line16",
                "port0/line17",
                "port0/line18",
                "port0/line19",
                "port0/line20",
                "port0/line21",
                "port0/line22",
                "port0/line23",
                "port0/line24",
                "port0/line25",
                "port0/line26",
                "port0/line27",
                "port0/line28",
                "port0/line29",
                "port0/line30",
                "port0/line31",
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
                        });
            // The 48 Tristate values equal DigitalPowerUpStateLines in count. Because every state
            // is the same, the ordering difference above doesn't change any line's state.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(process, DAQmxSymbols.DigitalPowerUpStates, (IReadOnlyList<DigitalPowerUpStatesEnum>) new DigitalPowerUpStatesEnum[48]
            {
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate
            });
            // The flags and discovery values match the first device.
            builder.SetValue<bool>(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
            var highLevelHelper2 = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector's kind, display name and instance name are identical to the first
            // device.
            IProcess connector = highLevelHelper2.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            highLevelHelper2.SetConnectorDirection(connector, ConnectorDirection.InOut);
            // Attaching the connector completes the device; nothing in Build runs after this call.
            highLevelHelper1.AddConnector(process, connector);
        }

        /// <summary>
        /// The local name equals the string passed to CreateRoot in this class's Build.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6259_7253", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}

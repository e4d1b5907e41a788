/*
 * Declares the default catalog entry for a USB multifunction I/O device, and its Build method
 * describes the device in a builder. Build starts by creating a root node of the
 * XSeriesUSBDeviceKind kind. It then sets fixed arrays of analog, counter and digital channel
 * names, port names, 48 High power-up states and capability values on that root. It finishes by
 * attaching a single upstream USB connector. All stored values are literals. The attributes give
 * the entry two license identifiers, a hardware identifier ending in 0x74FB that matches the
 * suffix of Name, and a Default catalog access modifier.
 */
using NationalInstruments.PlatformFramework;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Uses the same pair of license identifier strings as the 0x74FC entry.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO6353_74FBCatalogItem), AccessModifier = CatalogAccessModifier.Default)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x74FB)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    public class GALTAVO6353_74FBCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // The local name is the same string passed to CreateRoot, so the two have to be kept in
        // step by hand.
        public static readonly XName Name = XName.Get("GALTAVO6353_74FB", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Fills the builder with the device root, its channel lists, digital power-up defaults,
        // reset, self-test and self-calibration support, and one upstream USB connector.
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is stored because Build uses it at the start for the root and
            // again at the end for the connector.
            IDeviceHighLevelHelper deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Everything set afterwards is keyed to rootProcess, so this call has to come first.
            var rootProcess = deviceHighLevelHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6353_74FB");

            // Lists seven panel type names across analog, counter and digital input and output.
            builder.SetValue(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                 "NationalInstruments.InstrumentFramework.AnalogInput"
                ,"NationalInstruments.InstrumentFramework.AnalogOutput"
                ,"NationalInstruments.InstrumentFramework.CounterInput"
                ,"NationalInstruments.InstrumentFramework.CounterInput"
                ,"NationalInstruments.InstrumentFramework.CounterOutput"
                ,"NationalInstruments.InstrumentFramework.DigitalInput"
                ,"NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // Holds 32 analog input names, ai0 to ai31, sorted as strings, so ai2 only appears
            // after ai19.
            builder.SetValue(rootProcess, DAQmxSymbols.AIChannels, new string[]
            {
                 "ai0"
                ,"ai1"
                ,"ai10"
                ,"ai11"
                ,"ai12"
                ,"ai13"
                ,"ai14"
                ,"ai15"
                ,"ai16"
                ,"ai17"
                ,"ai18"
                ,"ai19"
                ,"ai2"
                ,"ai20"
                ,"ai21"
                ,"ai22"
                ,"ai23"
                ,"ai24"
                ,"ai25"
                ,"ai26"
                ,"ai27"
                ,"ai28"
                ,"ai29"
                ,"ai3"
                ,"ai30"
                ,"ai31"
                ,"ai4"
                ,"ai5"
                ,"ai6"
                ,"ai7"
                ,"ai8"
                ,"ai9"
            });
            // Holds 17 internal channel names, each joining two signals with _vs_, in alphabetical
            // order.
            builder.SetValue(rootProcess, DAQmxSymbols.AIInternalChannels, new string[]
            {
                 "_ai0_vs_calSrcHi"
                ,"_ai8_vs_calSrcHi"
                ,"_aignd_vs_aignd"
                ,"_aignd_vs_aisense"
                ,"_aignd_vs_aisense2"
                ,"_aignd_vs_calSrcHi"
                ,"_ao0_vs_aognd"
                ,"_ao1_vs_aognd"
                ,"_ao2_vs_aognd"
                ,"_ao3_vs_aognd"
                ,"_boardTempSensor_vs_aignd"
                ,"_calSrcHi_vs_aignd"
                ,"_calSrcHi_vs_calSrcHi"
                ,"_calSrcLo_vs_aignd"
                ,"_calSrcMid_vs_aignd"
                ,"_calref_vs_aignd"
                ,"_calref_vs_calSrcHi"
            });
            // The four output names correspond to the ao0 to ao3 entries paired with aognd in the
            // internal list.
            builder.SetValue(rootProcess, DAQmxSymbols.AOChannels, new string[]
            {
                 "ao0"
                ,"ao1"
                ,"ao2"
                ,"ao3"
            });
            // Counter input names ctr0 to ctr3, which reappear as the first four counter output
            // names.
            builder.SetValue(rootProcess, DAQmxSymbols.CIChannels, new string[]
            {
                 "ctr0"
                ,"ctr1"
                ,"ctr2"
                ,"ctr3"
            });
            // The output side adds freqout to the four counters, making five names.
            builder.SetValue(rootProcess, DAQmxSymbols.COChannels, new string[]
            {
                 "ctr0"
                ,"ctr1"
                ,"ctr2"
                ,"ctr3"
                ,"freqout"
            });
            // Of the 48 line names, 32 sit on port0 in string order and 8 each sit on port1 and
            // port2 in numeric order.
            builder.SetValue(rootProcess, DAQmxSymbols.DILines, new string[]
            {
                 "port0/line0"
                ,"port0/line1"
                ,"port0/line10"
                ,"port0/line11"
                ,"port0/line12"
                ,"port0/line13"
                ,"port0/line14"
                ,"port0/line15"
                ,"port0/line16"
                ,"port0/line17"
                ,"port0/line18"
                ,"port0/line19"
                ,"port0/line2"
                ,"port0/line20"
                ,"port0/line21"
                ,"port0/line22"
                ,"port0/line23"
                ,"port0/line24"
                ,"port0/line25"
                ,"port0/line26"
                ,"port0/line27"
                ,"port0/line28"
                ,"port0/line29"
                ,"port0/line3"
                ,"port0/line30"
                ,"port0/line31"
                ,"port0/line4"
                ,"port0/line5"
                ,"port0/line6"
                ,"port0/line7"
                ,"port0/line8"
                ,"port0/line9"
                ,"port1/line0"
                ,"port1/line1"
                ,"port1/line2"
                ,"port1/line3"
                ,"port1/line4"
                ,"port1/line5"
                ,"port1/line6"
                ,"port1/line7"
                ,"port2/line0"
                ,"port2/line1"
                ,"port2/line2"
                ,"port2/line3"
                ,"port2/line4"
                ,"port2/line5"
                ,"port2/line6"
                ,"port2/line7"
            });
            // Every line name above begins with one of these three port names.
            builder.SetValue(rootProcess, DAQmxSymbols.DIPorts, new string[]
            {
                 "port0"
                ,"port1"
                ,"port2"
            });
            // The digital output lines repeat the input line list entry for entry.
            builder.SetValue(rootProcess, DAQmxSymbols.DOLines, new string[]
            {
                 "port0/line0"
                ,"port0/line1"
                ,"port0/line10"
                ,"port0/line11"
                ,"port0/line12"
                ,"port0/line13"
                ,"port0/line14"
                ,"port0/line15"
                ,"port0/line16"
                ,"port0/line17"
                ,"port0/line18"
                ,"port0/line19"
                ,"port0/line2"
                ,"port0/line20"
                ,"port0/line21"
                ,"port0/line22"
                ,"port0/line23"
                ,"port0/line24"
                ,"port0/line25"
                ,"port0/line26"
                ,"port0/line27"
                ,"port0/line28"
                ,"port0/line29"
                ,"port0/line3"
                ,"port0/line30"
                ,"port0/line31"
                ,"port0/line4"
                ,"port0/line5"
                ,"port0/line6"
                ,"port0/line7"
                ,"port0/line8"
                ,"port0/line9"
                ,"port1/line0"
                ,"port1/line1"
                ,"port1/line2"
                ,"port1/line3"
                ,"port1/line4"
                ,"port1/line5"
                ,"port1/line6"
                ,"port1/line7"
                ,"port2/line0"
                ,"port2/line1"
                ,"port2/line2"
                ,"port2/line3"
                ,"port2/line4"
                ,"port2/line5"
                ,"port2/line6"
                ,"port2/line7"
            });
            builder.SetValue(rootProcess, DAQmxSymbols.DOPorts, new string[]
            {
                 "port0"
                ,"port1"
                ,"port2"
            });
            // The same 48 lines again, but port0 runs in numeric order, line0 to line31, unlike
            // the string order of DOLines.
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
            {
                 "port0/line0"
                ,"port0/line1"
                ,"port0/line2"
                ,"port0/line3"
                ,"port0/line4"
                ,"port0/line5"
                ,"port0/line6"
                ,"port0/line7"
                ,"port0/line8"
                ,"port0/line9"
                ,"port0/line10"
                ,"port0/line11"
                ,"port0/line12"
                ,"port0/line13"
                ,"port0/line14"
                ,"port0/line15"
                ,"port0/line16"
                ,"port0/line17"
                ,"port0/line18"
                ,"port0/line19"
                ,"port0/line20"
                ,"port0/line21"
                ,"port0/line22"
                ,"port0/line23"
                ,"port0/line24"
                ,"port0/line25"
                ,"port0/line26"
                ,"port0/line27"
                ,"port0/line28"
                ,"port0/line29"
                ,"port0/line30"
                ,"port0/line31"
                ,"port1/line0"
                ,"port1/line1"
                ,"port1/line2"
                ,"port1/line3"
                ,"port1/line4"
                ,"port1/line5"
                ,"port1/line6"
                ,"port1/line7"
                ,"port2/line0"
                ,"port2/line1"
                ,"port2/line2"
                ,"port2/line3"
                ,"port2/line4"
                ,"port2/line5"
                ,"port2/line6"
                ,"port2/line7"
            });
            // Contains 48 entries, matching the length of the preceding line list, all set to
            // High.
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
            {
                 DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
                ,DigitalPowerUpStatesEnum.High
            });
            // Turns on power-up state support to go with the line and state arrays.
            builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Both the reset-mode and self-test-mode values are the integer 1.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration support is a boolean flag, set to true.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector helper is a second helper obtained from the same builder and is used
            // only for the steps below.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Creates the connector from a brace-qualified type name. It takes its display name
            // from UsbConnectorCatalogItem and its instance name from the literal "USB".
            var connector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // Sets the direction to upstream before the connector is attached to the root.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            // The device helper, not the connector helper, links the connector to the root, which
            // completes Build.
            deviceHighLevelHelper.AddConnector(rootProcess, connector);
        }
    }
}

/*
 * Declares a catalog entry for a USB multifunction I/O device and, when Build runs, describes that
 * device in the given builder. Build first creates a root node of the XSeriesUSBDeviceKind kind.
 * It then attaches fixed lists of analog, counter and digital channel and port names, 48 digital
 * power-up states and several capability values to that root. Last, it adds one upstream USB
 * connector. Every value is a literal, and the builder is used only to get two helpers and to
 * store values. The class attributes carry two license identifiers, a hardware identifier whose
 * last value, 0x74FC, matches the suffix of Name, and an Embedded catalog access modifier.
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
    /// The two license identifier strings are identical to those on the 0x74FB entry, so both
    /// entries sit under the same license identifiers.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO6353RTSI_74FCCatalogItem), AccessModifier = CatalogAccessModifier.Embedded)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x74FC)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    public class GALTAVO6353RTSI_74FCCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // The local name repeats the literal given to CreateRoot as the third argument, so a
        // rename has to change both places together.
        public static readonly XName Name = XName.Get("GALTAVO6353RTSI_74FC", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Builds the same structure as the 0x74FB entry: root, channel lists, digital power-up
        // defaults, capability flags and an upstream USB connector.
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is kept in a local because it is needed twice: once here to create
            // the root and again at the end to attach the connector.
            IDeviceHighLevelHelper deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Every later SetValue call and the connector attachment target this root, so it has
            // to be created before anything else in Build.
            var rootProcess = deviceHighLevelHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6353RTSI_74FC");

            // Seven panel type names cover analog input and output, counter input and output, and
            // digital input and output.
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

            // There are 32 names, ai0 through ai31, stored in string sort order rather than
            // numeric order, so ai10 through ai19 come between ai1 and ai2.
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
            // Each of the 17 internal names has the form _first_vs_second, pairing two signals,
            // and the list is sorted alphabetically.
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
            // Four analog output names, ao0 through ao3, which match the ao0_vs_aognd through
            // ao3_vs_aognd pairs in the internal list above.
            builder.SetValue(rootProcess, DAQmxSymbols.AOChannels, new string[]
            {
                 "ao0"
                ,"ao1"
                ,"ao2"
                ,"ao3"
            });
            // Counter inputs use the same four names, ctr0 through ctr3, as the first four counter
            // outputs below.
            builder.SetValue(rootProcess, DAQmxSymbols.CIChannels, new string[]
            {
                 "ctr0"
                ,"ctr1"
                ,"ctr2"
                ,"ctr3"
            });
            // The output list holds five entries: the four counters plus freqout, which has no
            // counterpart in the input list.
            builder.SetValue(rootProcess, DAQmxSymbols.COChannels, new string[]
            {
                 "ctr0"
                ,"ctr1"
                ,"ctr2"
                ,"ctr3"
                ,"freqout"
            });
            // The 48 line names break down as 32 on port0, 8 on port1 and 8 on port2. The port0
            // names are in string sort order, for example line1, line10, …, line19, line2.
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
            // These three port names are the prefixes used by every entry in the line lists.
            builder.SetValue(rootProcess, DAQmxSymbols.DIPorts, new string[]
            {
                 "port0"
                ,"port1"
                ,"port2"
            });
            // The output line list has the same 48 entries, in the same order, as the input line
            // list above.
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
            // This holds the same 48 lines as the input and output lists, but in numeric order.
            // Here port0/line2 follows port0/line1 directly, whereas DILines puts port0/line10 in
            // that place.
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
            // Holds 48 values, the same count as the preceding power-up line list, and every one
            // is High.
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
            // Marks power-up state configuration as supported, alongside the two lists just set.
            builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset modes and self-test modes are each stored as the integer 1.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration support is stored as a plain boolean, unlike the two integer mode
            // values above.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);

            // Connector creation goes through a separate helper from the device helper, also
            // obtained from the builder.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is named by a qualified string, with its namespace in braces
            // before the local name. Its display name comes from UsbConnectorCatalogItem, and its
            // instance name is "USB".
            var connector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set before attachment, so the connector is already marked upstream
            // when it joins the root.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            // Attaching goes through the device helper rather than the connector helper; after
            // this call the root holds its only connector.
            deviceHighLevelHelper.AddConnector(rootProcess, connector);
        }
    }
}

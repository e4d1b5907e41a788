/*
 * Describes one multifunction I/O device for the catalog, exported with Protected access. Build
 * creates a root of kind MSeriesUSBDeviceKind through the device helper and then stores fixed
 * lists on it with builder.SetValue: soft front panels, 32 analog inputs, four analog outputs,
 * counters, 48 digital lines over three ports, and a Tristate power-up state for each of those
 * lines. All SetValue calls need the root from CreateRoot, so it is made first. A USB connector is
 * then created, set upstream and attached, and an accessory slot Connector0 is added whose only
 * accepted entry is "_Unsupported".
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents a GALTAVO-6259 OEM device in the catalog.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6259OEM_729FCatalogItem), AccessModifier = CatalogAccessModifier.Protected)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x729F)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class GALTAVO6259OEM_729FCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// This catalog item's qualified name.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("GALTAVO6259OEM_729F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper instance is used again at the end of Build for AddConnector and
            // AddAccessorySlot on this root.
            var deviceBuilder = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The last argument repeats the local part of the static Name field, linking the root
            // to this catalog item.
            var root = deviceBuilder.CreateRoot(
                MSeriesUSBDeviceKind.Name, 
               LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6259OEM_729F"
                );
             
            // Seven soft front panel identifiers reported as supported by the root.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });

            // Thirty-two analog input names, ai0 through ai31, sorted as strings, so for example
            // ai10 to ai19 come right after ai1 and ai30 and ai31 come right after ai3.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[]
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
            // Seventeen internal analog channel names, each a pair joined by "_vs_"; there is one
            // "_aoN_vs_aognd" entry for each of the four analog outputs listed next.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[]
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
            // Four analog output names, ao0 to ao3.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[]
            {
            "ao0",
            "ao1",
            "ao2",
            "ao3"
            });
            // Counter inputs are ctr0 and ctr1; the output list below reuses both names and adds
            // freqout.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[]
            {
            "ctr0",
            "ctr1"
            });
            // Three counter output names: two counters plus freqout.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[]
            {
            "ctr0",
            "ctr1",
            "freqout"
            });
            // Forty-eight digital input lines: 32 on port0 and eight each on port1 and port2.
            // Within port0 the names are in string sort order, so port0/line10 through
            // port0/line19 come right after port0/line1.
            builder.SetValue(root, DAQmxSymbols.DILines, new[]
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
            // Port names match the prefixes used in the line lists, port0 to port2.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
                {
                "port0",
                "port1",
                "port2"
                });
            // Digital output lines repeat the input list name for name and in the same order, 48
            // entries in all.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[]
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
            // Output ports repeat the input port list.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[]
                {
                "port0",
                "port1",
                "port2"
                });

            // The same 48 line names as DILines, but in numeric order: port0/line0 to
            // port0/line31, then port1/line0 to line7 and port2/line0 to line7.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[]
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
            // Exactly 48 entries, one for each line in the list above, and every one is Tristate;
            // adding or removing a line there means changing this count to match.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[]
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
            // Marks the power-up state values above as applying to this device.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // None is cast to int before storing, so the reset-mode value is held as an integer.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);
            // Self-test modes are stored the same way, as the int of None.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);
            // Self-calibration is a plain boolean, set to true here.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Add the USB connector
            var connectorCreator = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Builds the connector from a qualified name in "{namespace}local" form, the shared
            // display name and the text "USB".
            var connector = connectorCreator.CreateInstance(
                "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName,
                "USB");

            // Configure the new physical connector
            connectorCreator.SetConnectorDirection(connector, ConnectorDirection.Upstream);

            // Add it to the device
            deviceBuilder.AddConnector(root, connector);

            // The slot is Connector0 at index default(int), which is 0; its list of accepted names
            // holds only the one entry "_Unsupported", where the other catalog item lists five
            // accessory names.
            deviceBuilder.AddAccessorySlot(
                root, 
                "Connector0", 
                default(int), 
                new[]
                {
                    "_Unsupported"
                },
                LocalizedStrings.Connector0
                );
        }
    }
}

/*
 * Registers a catalog entry for a USB multifunction I/O device and fills in its capabilities when
 * the catalog calls Build. Build gets a device helper from the builder and creates the root device
 * element with it. It then sets values on that element one after another through builder.SetValue:
 * front panels, analog and counter channel names, digital lines and ports, per-line power-up
 * states and discovery flags. It ends by attaching an upstream USB connector and two accessory
 * slots, all through the same helper. Every value is a literal written in this code, and nothing
 * is read from hardware here.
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
    /// The attributes export the class to the catalog as public and attach license, hardware
    /// identifier and hardware detection metadata. Build itself never reads these numbers or GUIDs.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(GALTAVO6259MassTermination_72A1CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 29345)]
    [WithHardwareDetectionMetadata(HardwareDetection.NISpecificDetection)]
    public class GALTAVO6259MassTermination_72A1CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// The XName of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6259MassTermination_72A1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the catalog item describing the GALTAVO-6259 Mass Termination Multifunction I/O Device.
        /// </summary>
        /// <param name="builder">
        /// An <see cref="T:NationalInstruments.SourceModel.ICatalogItemBuilder" /> passed to this catalog item to support building
        /// </param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This one helper creates the root, adds the USB connector and, through its accessory
            // interface, adds the accessory slots, so every later step depends on the element it
            // returns.
            IDeviceHighLevelHelper deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // CreateRoot ties the new element to MSeriesUSBDeviceKind and the localized
            // multifunction I/O display name. Every SetValue call below targets the returned
            // element, so this call has to come first.
            var device = deviceHighLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6259MassTermination_72A1", null);

            // The soft front panel names are stored as an IEnumerable<string>, unlike the
            // IReadOnlyList<string> used for the channel lists below. The list covers analog,
            // counter and digital panels, both input and output.
            builder.SetValue<IEnumerable<string>>(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] 
            {
              "NationalInstruments.InstrumentFramework.AnalogInput",
              "NationalInstruments.InstrumentFramework.AnalogOutput",
              "NationalInstruments.InstrumentFramework.CounterInput",
              "NationalInstruments.InstrumentFramework.CounterInput",
              "NationalInstruments.InstrumentFramework.CounterOutput",
              "NationalInstruments.InstrumentFramework.DigitalInput",
              "NationalInstruments.InstrumentFramework.DigitalOutput",
            });

            // The 32 analog input names ai0 to ai31 are in string sort order, so ai10 comes before
            // ai2. The digital line lists use the same ordering, but the power-up line list does
            // not.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.AIChannels, new string[]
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

            // These 17 internal channel names are kept apart from the ai names above. Each pairs
            // two signals in a name of the form _x_vs_y, and the list is also in string sort
            // order.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.AIInternalChannels, new string[]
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

            // There are four analog output channels, ao0 to ao3, and the internal list above holds
            // one _aoN_vs_aognd name for each of them.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.AOChannels, new string[]
            {
                "ao0",
                "ao1",
                "ao2",
                "ao3"
            });

            // The names ctr0 and ctr1 appear both here and in the counter output list below.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.CIChannels, new string[]
            {
                "ctr0",
                "ctr1"
            });

            // The output list adds freqout, which has no match in the input list.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.COChannels, new string[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            });

            // There are 48 input lines: 32 on port0 and eight each on port1 and port2, sorted as
            // strings within port0. Each line's prefix is one of the three names in DIPorts.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DILines, new string[]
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

            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DIPorts, new string[]
            {
                "port0",
                "port1",
                "port2"
            });

            // The output lines repeat the input line list entry for entry, so all 48 lines are
            // listed as both input and output.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOLines, new string[]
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

            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOPorts, new string[]
            {
                "port0",
                "port1",
                "port2"
            });

            // The power-up lines cover the same 48 lines as the input and output lists, but in
            // numeric order: port0/line0 to port0/line31, then port1 and port2.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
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

            // There is one Tristate value for each of the 48 power-up lines, matching that list's
            // length. Adding or removing a line above needs the same change here to keep the two
            // lengths equal.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(device, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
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

            // This turns on the power-up state setting for the device. Unlike the PCIe digital
            // device, this device sets no logic family.
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset, self-test and self-calibration settings are fixed catalog values rather
            // than results of a query.
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);

            // The USB connector is created as its own instance, set to Upstream and only then
            // attached to the device. That way the device receives it already configured.
            var connectors = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is given as an expanded name string of the form {namespace}local,
            // the form XName.ToString produces, and the connector is labelled USB.
            var usbConnector = connectors.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            connectors.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            deviceHighLevelHelper.AddConnector(device, usbConnector);

            // Assigning the device helper to this interface variable needs no cast, so the same
            // helper object also serves as the accessory connector helper.
            IAccessoryConnectorHighLevelHelper accessories = deviceHighLevelHelper;
            // Both slots share this one array, so the two connectors accept the same five
            // accessory types, and editing it changes both.
            var accessoryTypes = new[]
            {
                "68-Pin TB",
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16"
            };
            // The two slots differ only in name, in index (0 or 1) and in localized label.
            accessories.AddAccessorySlot(device, "Connector0", 0, accessoryTypes, LocalizedStrings.Connector0);
            accessories.AddAccessorySlot(device, "Connector1", 1, accessoryTypes, LocalizedStrings.Connector1);
        }
    }
}

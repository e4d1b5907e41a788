/*
 * Describes a larger USB multifunction I/O device model to the system catalog. The export
 * attributes register the class with its hardware identifier and hardware detection support, and
 * Build fills in the model when the catalog calls it. Build creates the root process through the
 * device helper, then sets each property on that root through the builder: soft front panels, 32
 * analog input and 4 analog output channels, counters, 48 digital lines with their power-up
 * states, and reset, self-test and self-calibration support. It ends with a USB connector set to
 * Input and two accessory slots. The class keeps no instance state, so each Build works only from
 * the builder it is given.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for NI USB 6229 Mass Termination.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6229MassTermination_72E6CatalogItem), AccessModifier = CatalogAccessModifier.Local)]
    [WithHardwareIdentifierMetadata(2, 14627, 29414)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class GALTAVO6229MassTermination_72E6CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Qualified name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6229MassTermination_72E6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is fetched first because CreateRoot, AddConnector and
            // AddAccessorySlot all go through it; the last works because the helper is also an
            // IAccessoryConnectorHighLevelHelper. The root process from CreateRoot is the target
            // of every SetValue call below, so those calls must follow it. The analog input list
            // just after the panels is in string sort order, so ai10 to ai19 come before ai2.
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // Create the device using the high-level helper.
            IProcess rootProcess = deviceHelper.CreateRoot(
                MSeriesUSBDeviceKind.Name,
                LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6229MassTermination_72E6",
                null);
        
            // List the soft front panels supported by this device.
            builder.SetValue(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{
            "NationalInstruments.InstrumentFramework.AnalogInput",
            "NationalInstruments.InstrumentFramework.AnalogOutput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterOutput",
            "NationalInstruments.InstrumentFramework.DigitalInput",
            "NationalInstruments.InstrumentFramework.DigitalOutput"});

            #region Set Property Values

            // Set property values for this device.
            builder.SetValue(rootProcess, DAQmxSymbols.AIChannels, new[] {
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
            "ai9"});

            // 17 internal channels, each named as one signal versus another. The analog output
            // entries run from ao0 to ao3, which line up with the four channels in AOChannels
            // below.
            builder.SetValue(rootProcess, DAQmxSymbols.AIInternalChannels, new[] {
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
            "_calref_vs_calSrcHi"});

            // Four analog output channels, matching the _aoN_vs_aognd entries in the internal list
            // above.
            builder.SetValue(rootProcess, DAQmxSymbols.AOChannels, new[] {
            "ao0",
            "ao1",
            "ao2",
            "ao3"});

            // Counter input uses ctr0 and ctr1, two entries.
            builder.SetValue(rootProcess, DAQmxSymbols.CIChannels, new[] {
            "ctr0",
            "ctr1"});

            // Counter output lists the same two counters plus freqout, giving three entries.
            builder.SetValue(rootProcess, DAQmxSymbols.COChannels, new[] {
            "ctr0",
            "ctr1",
            "freqout"});

            // 48 input lines: port0 has 32 (line0 to line31), and port1 and port2 have 8 each. The
            // names are in string sort order, so port0/line10 to port0/line19 come before
            // port0/line2. Code that reads this list should not assume numeric order.
            builder.SetValue(rootProcess, DAQmxSymbols.DILines, new[] {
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
            "port2/line7"});

            // Three ports, the prefixes used by every entry in DILines.
            builder.SetValue(rootProcess, DAQmxSymbols.DIPorts, new[] {
            "port0",
            "port1",
            "port2"});

            // The same 48 entries in the same string-sorted order as DILines, so every input line
            // is also listed as an output line.
            builder.SetValue(rootProcess, DAQmxSymbols.DOLines, new[] {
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
            "port2/line7"});

            // Output ports match DIPorts one for one.
            builder.SetValue(rootProcess, DAQmxSymbols.DOPorts, new[] {
            "port0",
            "port1",
            "port2"});

            // This list holds the same 48 lines, but in numeric order, with line8 and line9
            // following line7. Its positions therefore differ from DILines and DOLines: index 2 is
            // port0/line2 here but port0/line10 in DILines. Don't pair entries across these lists
            // by index.
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStateLines, new[] {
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
            "port2/line7"});

            // One state per entry in DigitalPowerUpStateLines: 48 values, all Tristate. The two
            // arrays have equal length, so adding or removing a line there means adding or
            // removing a state here.
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStates, new[] {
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
            DigitalPowerUpStatesEnum.Tristate});

            // Declares power-up state support, which the two lists above describe.
            builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset mode is passed as the int value of a ResetModes enum member, not as the
            // enum itself.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.DaqmxResetDevice));
            // The self-test mode is also passed as an int, here from SelfTestModes.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.DaqmxSelfTestDevice));
            // Self-calibration is set as a plain bool, unlike the two mode values above.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            #endregion Set Property Values

            #region Create Connectors
            // The connector helper creates and configures the connector, but the device helper
            // attaches it to the root at the end of this region.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // Add a host interface connector to the device.            
            var connector0 = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The USB connector's direction is set to Input before it is attached, so it is fully
            // configured when AddConnector receives it.
            connectorHelper.SetConnectorDirection(connector0, ConnectorDirection.Input);
            // Attaches the configured USB connector to the root process created at the start of
            // Build.
            deviceHelper.AddConnector(rootProcess, connector0);
            #endregion Create Connectors

            #region Create Accessory Connector

            // Add the accessory connectors to the device.
            IAccessoryConnectorHighLevelHelper slotHelper = deviceHelper;
            // First accessory slot, named Connector0 at index 0, accepting any of five 68-pin
            // accessory types. The slot name and accessory names are fixed strings, while the
            // display text comes from the localized resources.
            slotHelper.AddAccessorySlot(
                rootProcess,
                "Connector0",
                0,
                new List<string>
                {
            "68-Pin TB",
            "68-Pin SC",
            "Base 68-Pin BNC",
            "Extended 68-Pin BNC",
            "68-Pin MIO16"
                },
                LocalizedStrings.Connector0);
            // Second slot, named Connector1 at index 1, with the same five accessory types. Each
            // slot has its own name, index and localized display string, so a third slot would
            // need all three to be distinct.
            slotHelper.AddAccessorySlot(
                rootProcess,
                "Connector1",
                1,
                new List<string>
                {
            "68-Pin TB",
            "68-Pin SC",
            "Base 68-Pin BNC",
            "Extended 68-Pin BNC",
            "68-Pin MIO16"
                },
                LocalizedStrings.Connector1);
            #endregion Create Accessory Connector
        }
    }
}

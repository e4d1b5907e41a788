/*
 * Describes one USB multifunction I/O device model to the system catalog. The export attributes
 * register the class with its hardware identifier and hardware detection support, and Build fills
 * in the model when the catalog calls it. Build creates the root process through the device
 * helper, then sets each property on that root through the builder: the supported soft front
 * panels, the analog, counter and digital channel names, the digital power-up states, and reset,
 * self-test and self-calibration support. It ends by adding a USB connector set to Upstream and a
 * single accessory slot. The class keeps no instance state, so each Build works only from the
 * builder it is given.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for NI USB 6221 Mass Termination.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6221MassTermination_72E4CatalogItem), AccessModifier = CatalogAccessModifier.Local)]
    [WithHardwareIdentifierMetadata(2, 14627, 29412)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class GALTAVO6221MassTermination_72E4CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Qualified name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6221MassTermination_72E4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is fetched first because CreateRoot, AddConnector and
            // AddAccessorySlot all go through it; the last works because the helper is also an
            // IAccessoryConnectorHighLevelHelper. The root process that CreateRoot returns is the
            // target of every SetValue call below, so those calls must come after it.
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // Create the device using the high-level helper.
            IProcess rootProcess = deviceHelper.CreateRoot(
                MSeriesUSBDeviceKind.Name,
                LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6221MassTermination_72E4",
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
            "ai2",
            "ai3",
            "ai4",
            "ai5",
            "ai6",
            "ai7",
            "ai8",
            "ai9"});

            // Each internal channel is named as one signal versus another, such as _ao0_vs_aognd;
            // 15 entries. The analog output entries cover ao0 and ao1, which line up with the two
            // channels in AOChannels just below.
            builder.SetValue(rootProcess, DAQmxSymbols.AIInternalChannels, new[] {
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
            "_calref_vs_calSrcHi"});

            // Two analog output channels, the same names used in the internal channel list above.
            builder.SetValue(rootProcess, DAQmxSymbols.AOChannels, new[] {
            "ao0",
            "ao1"});

            // Counter input uses ctr0 and ctr1, two entries.
            builder.SetValue(rootProcess, DAQmxSymbols.CIChannels, new[] {
            "ctr0",
            "ctr1"});

            // Counter output lists the same two counters as counter input plus freqout, giving
            // three entries.
            builder.SetValue(rootProcess, DAQmxSymbols.COChannels, new[] {
            "ctr0",
            "ctr1",
            "freqout"});

            // 24 digital input lines, eight per port for port0 to port2. Each name is a port from
            // DIPorts followed by /lineN, so the port names here and in DIPorts must agree.
            builder.SetValue(rootProcess, DAQmxSymbols.DILines, new[] {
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
            "port2/line7"});

            // Three ports, the prefixes used by every entry in DILines.
            builder.SetValue(rootProcess, DAQmxSymbols.DIPorts, new[] {
            "port0",
            "port1",
            "port2"});

            // The same 24 entries in the same order as DILines, so every input line is also listed
            // as an output line.
            builder.SetValue(rootProcess, DAQmxSymbols.DOLines, new[] {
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
            "port2/line7"});

            // Output ports match DIPorts one for one.
            builder.SetValue(rootProcess, DAQmxSymbols.DOPorts, new[] {
            "port0",
            "port1",
            "port2"});

            // Power-up states are given for the same 24 lines, in the same order, as the input and
            // output line lists.
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStateLines, new[] {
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
            "port2/line7"});

            // One state per entry in DigitalPowerUpStateLines: 24 values, all Tristate. The two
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
            DigitalPowerUpStatesEnum.Tristate});

            // Declares power-up state support, which the two lists above describe.
            builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset mode is passed as the int value of the enum rather than as the enum
            // itself; hardware reinitialization is the only mode named.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, (int)(SupportedDeviceResetModes.ReinitializeHardware));
            // Basic is the only self-test mode given, passed as an int in the same way as the
            // reset mode.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, (int)(SupportedDeviceSelfTestModes.Basic));
            // Self-calibration is set as a plain bool, unlike the two mode values above.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            #endregion Set Property Values

            #region Create Connectors
            // The connector helper creates and configures the connector, but the device helper
            // attaches it to the root at the end of this region.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // Add a host interface connector to the device.            
            var connector0 = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The host interface connector gets its direction before it is attached, so it is
            // fully configured when AddConnector receives it.
            connectorHelper.SetConnectorDirection(connector0, ConnectorDirection.Upstream);
            deviceHelper.AddConnector(rootProcess, connector0);
            #endregion Create Connectors

            #region Create Accessory Connector

            // Add the accessory connector to the device.
            IAccessoryConnectorHighLevelHelper slotHelper = deviceHelper;
            // One accessory slot, named Connector0 at index 0, accepts any of five 68-pin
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

            #endregion Create Accessory Connector
        }
    }
}

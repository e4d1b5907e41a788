/*
 * Describes one USB multifunction I/O device for the catalog. Build gets the device high-level
 * helper and creates the device root with it. It then attaches fixed property values to that root
 * by symbol, one SetValue call per property. Finally it adds a USB input connector and two
 * accessory slots. Every value is a literal, so the item depends only on the builder and its
 * helpers. The static Name field holds the same local name that is passed to CreateRoot, qualified
 * by the plugin's system-model namespace.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// These attributes are metadata read by the catalog export machinery, not by Build; the export
    /// is declared with Internal catalog access, and the item is flagged as detectable by plug and
    /// play under the hardware identifier values given here.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6229RTSI_72E7CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(2, 14627, 29415)]
    [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.DetectableByPlugAndPlay)]
    public class GALTAVO6229RTSI_72E7CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Build runs its steps in a fixed order. The root must exist before any SetValue call,
        /// because every value is keyed to it. The connector is created and given its direction
        /// before it is attached to the root.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The same device helper instance creates the root here and later attaches the
            // connector and both accessory slots.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is typed by MSeriesUSBDeviceKind.Name and given a localized category label;
            // the third argument is the same string as the local part of the static Name field,
            // and the last argument is passed as null.
            var root = deviceHighLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "GALTAVO6229RTSI_72E7", null);

            // Lists the soft front panel types offered for this device as fully qualified
            // identifiers, covering analog input and output, counter input and output, and digital
            // input and output.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[]
                {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"
                });

            // The 32 analog input names ai0 to ai31 are in ordinal string order, not numeric
            // order, so ai10 through ai19 come before ai2; a new name fits the list's pattern only
            // if it is inserted by the same ordering.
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

            // Internal analog input channels carry a leading underscore and name two signals
            // joined by _vs_; like the public list, they are in ordinal string order, so _calSrc
            // entries precede _calref because uppercase S sorts before lowercase r.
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

            // Four analog output channels; the internal list above has one _aoN_vs_aognd entry for
            // each of them.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[]
            {
                "ao0",
                "ao1",
                "ao2",
                "ao3"
            });

            // Counters ctr0 and ctr1 appear in both the counter input list and the counter output
            // list.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
                "ctr1"
            });

            // Counter output adds freqout, which has no counter input entry.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            });

            // There are 48 input lines, 32 on port0 and 8 each on port1 and port2. Port0's lines
            // are in ordinal string order, so line10 comes before line2. Port1 and port2 use only
            // single-digit line numbers, so their ordinal and numeric orders coincide.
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

            // Each port named here is the prefix of the input lines above.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });

            // The output lines repeat the same 48 names in the same order as the input lines.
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

            // The output port list is identical to the input port list.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });

            // The same 48 lines appear here in numeric order rather than ordinal order:
            // port0/line0 through port0/line31, then port1 and port2.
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

            // There are 48 states, the same count as the power-up state lines above, and every one
            // is Tristate.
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

            // The power-up support flag is set to true alongside the two power-up arrays above.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // The reset and self-test modes are stored as int casts of the enum values, not as the
            // enum types themselves.
            builder.SetValue(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, (int)DiscoveryResetModes.Default);
            builder.SetValue(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, (int)DiscoverySelfTestModes.Default);
            // Self-calibration support is stored as a plain boolean.
            builder.SetValue(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector helper creates and configures the connector, while the device helper
            // fetched earlier attaches it to the root.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // The connector type is given as an expanded XML name string in {namespace}local form,
            // together with the USB connector catalog item's display name and the short label USB.
            var connector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set on the connector before it is added to the root.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Input);
            deviceHighLevelHelper.AddConnector(root, connector);

            // Accessory slot Connector0 at index 0 accepts the five listed 68-pin accessory names
            // and uses a localized label.
            deviceHighLevelHelper.AddAccessorySlot(root, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
            // Connector1 at index 1 repeats the same five accessory names; only the slot name,
            // index and localized label differ from Connector0.
            deviceHighLevelHelper.AddAccessorySlot(root, "Connector1", 1, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector1);
        }

        /// <summary>
        /// The standard xml name for this device.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6229RTSI_72E7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}

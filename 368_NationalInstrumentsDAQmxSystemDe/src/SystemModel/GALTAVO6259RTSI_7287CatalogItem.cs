/*
 * Registers a USB multifunction device model in the system designer catalog, using the same
 * attribute and Build pattern as the GALTAVO6251OEM_729E item. The two share the first two
 * hardware identifier values and differ in the third. When the catalog calls Build, a device root
 * is created first and then filled with channel, line, port, power-up and discovery values. A USB
 * connector and two accessory slots are added last. Compared with the 6251 item, this model
 * declares 32 analog inputs, 4 analog outputs and 48 digital lines, and adds a second connector
 * slot.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.License;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

// Add SystemModel at the namespace to make it shorter for the file of catalogitem
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// This class exports the configuration for procuring the device.
    /// It is marked 'internal' since it is only used within this library.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6259RTSI_7287CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(2, 14627, 29319)]
    [WithHardwareDetectionMetadata(HardwareDetection.Installable)]
    public class GALTAVO6259RTSI_7287CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>, ICatalogItemExport
    {
        /// <summary> The model definition </summary>
        public static readonly XName Name = XName.Get("GALTAVO6259RTSI_7287", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// This method builds device contents property values needed for device
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is kept because it creates the root here and later attaches the
            // USB connector and both accessory slots.
            var helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The model literal must match the local name of the static Name field. The cast to
            // IProcess throws InvalidCastException if the helper returns another type. Every later
            // call uses this root, so it must be created before any SetValue.
            IProcess task = (IProcess)helper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6259RTSI_7287");

            // Setting Models.
            builder.SetValue(task, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string> {
                 "NationalInstruments.InstrumentFramework.AnalogInput",
                 "NationalInstruments.InstrumentFramework.AnalogOutput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterOutput",
                 "NationalInstruments.InstrumentFramework.DigitalInput",
                 "NationalInstruments.InstrumentFramework.DigitalOutput",
                                          });
            // 32 analog input channels, ai0 through ai31, in ordinal string order. For example,
            // ai2 comes after ai19 and ai3 after ai29, so the position of an entry is not its
            // channel number.
            builder.SetValue(task, DAQmxSymbols.AIChannels, new List<string> {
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
                 "ai9",
                                          });
            // Seventeen internal channels in source_vs_reference form. Compared with the 6251
            // list, the additions are _ao2_vs_aognd and _ao3_vs_aognd, matching the two extra
            // analog outputs declared next.
            builder.SetValue(task, DAQmxSymbols.AIInternalChannels, new List<string> {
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
                 "_calref_vs_calSrcHi",
                                          });
            // Four analog output channels, ao0 to ao3. Each one has an _aoN_vs_aognd entry in the
            // internal list above, so adding an output here means adding its internal entry too.
            builder.SetValue(task, DAQmxSymbols.AOChannels, new List<string> {
                 "ao0",
                 "ao1",
                 "ao2",
                 "ao3",
                                          });
            // Counter input takes the two counters. Counter output below reuses both and adds
            // freqout.
            builder.SetValue(task, DAQmxSymbols.CIChannels, new List<string> {
                 "ctr0",
                 "ctr1",
                                          });
            // Three counter output channels. The freqout entry appears only on the output side.
            builder.SetValue(task, DAQmxSymbols.COChannels, new List<string> {
                 "ctr0",
                 "ctr1",
                 "freqout",
                                          });
            // 48 digital input lines: port0 has 32 lines, and port1 and port2 have eight each. The
            // port0 names are in ordinal string order, so port0/line10 to port0/line19 come before
            // port0/line2.
            builder.SetValue(task, DAQmxSymbols.DILines, new List<string> {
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
                 "port2/line7",
                                          });
            // The three port names must match the prefixes used in the line lists around them.
            builder.SetValue(task, DAQmxSymbols.DIPorts, new List<string> {
                 "port0",
                 "port1",
                 "port2",
                                          });
            // The output lines repeat the input list exactly, in the same ordinal order, so each
            // of the 48 lines is declared for both directions.
            builder.SetValue(task, DAQmxSymbols.DOLines, new List<string> {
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
                 "port2/line7",
                                          });
            // Output ports mirror the input ports: port0, port1 and port2.
            builder.SetValue(task, DAQmxSymbols.DOPorts, new List<string> {
                 "port0",
                 "port1",
                 "port2",
                                          });
            // These are the same 48 lines as DILines, but port0 is listed in numeric order. As a
            // result, positions differ between the lists: port0/line10 is the 11th entry here and
            // the 3rd entry in DILines.
            builder.SetValue(task, DAQmxSymbols.DigitalPowerUpStateLines, new List<string> {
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
                 "port2/line7",
                                          });
            // 48 Tristate entries, one for each of the 48 power-up lines above. Changing the line
            // list without changing this count leaves the two lists unequal.
            builder.SetValue(task, DAQmxSymbols.DigitalPowerUpStates, new List<DigitalPowerUpStatesEnum> {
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
                 DigitalPowerUpStatesEnum.Tristate,
                                          });
            // Flags the power-up line and state lists above as supported for this device.
            builder.SetValue(task, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Set to 1, as in the 6251 item. The NICB37FHVD_7286 accessory item sets the reset and
            // self-test values to 0.
            builder.SetValue(task, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(task, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is declared true here, whereas the accessory item sets it to false.
            builder.SetValue(task, DiscoverySymbols.SupportsSelfCalibration, true);

            // A separate connector helper from the same builder creates the USB connector. The
            // device helper then attaches it to the root.
            IConnectorHighLevelHelper connectorCreator = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // Create the USB connector
            var usbConnector = connectorCreator.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set on the connector before it is attached, so the root receives a
            // connector already marked Servant.
            connectorCreator.SetConnectorDirection(usbConnector, ConnectorDirection.Servant);
            // Attaches the USB connector to the device root created at the start of Build.
            helper.AddConnector(task, usbConnector);

            // First accessory slot, named Connector0 at index 0 with a localized label. It accepts
            // the five 68-pin accessory names in the list, unlike the 6251 item, whose single slot
            // lists only _Unsupported.
            helper.AddAccessorySlot(task, "Connector0", 0, new List<string>
            {
                "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", 
            }, LocalizedStrings.Connector0);
            // The second slot uses index 1 and its own name and label, but the same five accessory
            // names. A change to the accepted accessories has to be made in both lists.
            helper.AddAccessorySlot(task, "Connector1", 1, new List<string>
            {
                "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", 
            }, LocalizedStrings.Connector1);
        }
    }
}

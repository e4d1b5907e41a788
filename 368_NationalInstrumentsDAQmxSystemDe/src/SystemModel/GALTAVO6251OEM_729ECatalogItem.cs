/*
 * Registers a USB multifunction device model in the system designer catalog. The attributes export
 * it as an internal catalog item and give it hardware identifier and installable-detection
 * metadata. The catalog calls Build with a builder, and all device state flows through the root
 * object that Build creates first. Every later SetValue, connector and accessory slot is attached
 * to that root. The channel, port and line name lists are plain strings, so their spelling must
 * match the names the rest of the plugin expects.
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
    [ExportItemToCatalog(typeof(GALTAVO6251OEM_729ECatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(2, 14627, 29342)]
    [WithHardwareDetectionMetadata(HardwareDetection.Installable)]
    public class GALTAVO6251OEM_729ECatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>, ICatalogItemExport
    {
        /// <summary> The model definition </summary>
        public static readonly XName Name = XName.Get("GALTAVO6251OEM_729E", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// This method builds device contents property values needed for device
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is kept in a local because it is used three times: it creates the
            // root, then attaches the USB connector and the accessory slot at the end.
            var helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The third argument repeats the local name of the static Name field as a literal, so
            // renaming the model means changing both. The cast to IProcess throws
            // InvalidCastException if the helper returns another type. Every SetValue below needs
            // this root, so it must be created first.
            IProcess task = (IProcess)helper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6251OEM_729E");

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
            // Sixteen analog input channels, ai0 through ai15. They are listed in ordinal string
            // order, so ai10 to ai15 sit between ai1 and ai2.
            builder.SetValue(task, DAQmxSymbols.AIChannels, new List<string> {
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
                 "ai9",
                                          });
            // Fifteen internal analog input channels written as source_vs_reference. The
            // _ao0_vs_aognd and _ao1_vs_aognd entries correspond to the two analog output channels
            // set next.
            builder.SetValue(task, DAQmxSymbols.AIInternalChannels, new List<string> {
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
                 "_calref_vs_calSrcHi",
                                          });
            // Two analog output channels. Each one has a matching _aoN_vs_aognd entry in the
            // internal channel list above.
            builder.SetValue(task, DAQmxSymbols.AOChannels, new List<string> {
                 "ao0",
                 "ao1",
                                          });
            // Counter input uses the two counters. Counter output below reuses the same two names
            // and adds freqout, giving three output channels.
            builder.SetValue(task, DAQmxSymbols.CIChannels, new List<string> {
                 "ctr0",
                 "ctr1",
                                          });
            // The freqout entry exists only for output, so it must not be copied into the counter
            // input list.
            builder.SetValue(task, DAQmxSymbols.COChannels, new List<string> {
                 "ctr0",
                 "ctr1",
                 "freqout",
                                          });
            // 24 digital input lines: three ports of eight lines each, named port/line. The port
            // prefixes must agree with the DIPorts list that follows.
            builder.SetValue(task, DAQmxSymbols.DILines, new List<string> {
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
                 "port2/line7",
                                          });
            builder.SetValue(task, DAQmxSymbols.DIPorts, new List<string> {
                 "port0",
                 "port1",
                 "port2",
                                          });
            // The output lines repeat the input line list entry for entry, so each of the 24 lines
            // is declared usable in both directions.
            builder.SetValue(task, DAQmxSymbols.DOLines, new List<string> {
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
                 "port2/line7",
                                          });
            builder.SetValue(task, DAQmxSymbols.DOPorts, new List<string> {
                 "port0",
                 "port1",
                 "port2",
                                          });
            // The power-up lines name the same 24 lines. The state list that follows is written
            // with the same count, so both lists must change together.
            builder.SetValue(task, DAQmxSymbols.DigitalPowerUpStateLines, new List<string> {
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
                 "port2/line7",
                                          });
            // 24 Tristate entries, one for each of the 24 power-up lines above. Adding or removing
            // a line without adjusting this list leaves the two counts unequal.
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
                                          });
            // Flags the power-up line and state lists above as supported for this device.
            builder.SetValue(task, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test are both set to 1 here. The NICB37FHVD_7286 accessory item sets
            // them to 0.
            builder.SetValue(task, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(task, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is true for this device, while the accessory item sets it to false.
            builder.SetValue(task, DiscoverySymbols.SupportsSelfCalibration, true);

            // Connectors come from a separate helper taken from the same builder. The device
            // helper then attaches what this helper produces.
            IConnectorHighLevelHelper connectorCreator = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // Create the USB connector
            var usbConnector = connectorCreator.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The Servant direction is set on the new connector before AddConnector hands it to
            // the device root.
            connectorCreator.SetConnectorDirection(usbConnector, ConnectorDirection.Servant);
            helper.AddConnector(task, usbConnector);

            // One accessory slot named Connector0 at index 0, with a localized label. Its
            // accepted-accessory list has the single entry _Unsupported, whereas the
            // GALTAVO6259RTSI_7287 item lists 68-pin accessory names in each of its slots.
            helper.AddAccessorySlot(task, "Connector0", 0, new List<string>
            {
                "_Unsupported", 
            }, LocalizedStrings.Connector0);
        }
    }
}

/*
 * Describes an automatically detected USB multifunction I/O device for the catalog. Build creates
 * the root through the device helper and then sets values on it one SetValue call at a time. These
 * cover the soft front panels, analog input and internal analog channels, analog output channels,
 * counter input and output channels, digital lines and ports, digital power-up defaults and
 * discovery options. Build ends by attaching one upstream USB connector to the root. Each value is
 * keyed by a symbol on the root, so the root has to exist before the first call.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The license identifier is passed as a single string rather than an array.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    // Device Catalog
    [ExportItemToCatalog(typeof(GALTAVO6218BNC_73FECatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x73FE)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class GALTAVO6218BNC_73FECatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Tool template name.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6218BNC_73FE", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// The Build method is called by the SourceModel framework to populate device model
        /// </summary>
        /// <param name="builder">The catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var device = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // The root uses the M Series USB kind and the multifunction display string, and its
            // third argument repeats the local name in Name.
            var root = device.CreateRoot(MSeriesUSBDeviceKind.Name,
                Resources.LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6218BNC_73FE");

            // The list names the analog, counter and digital panels that match the channel groups
            // set below.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string>()
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // The names appear in ordinal string order, which is why ai10 through ai19 come
            // between ai1 and ai2. The list still covers each name from ai0 to ai31, thirty-two in
            // all.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new List<string>()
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

            // Each internal channel name is a leading underscore, a source, "_vs_" and a
            // reference, for example _ao0_vs_aognd. They are kept apart from AIChannels under
            // their own symbol.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new List<string>()
            {
                "_ai0_vs_calSrcHi",
                "_ai8_vs_calSrcHi",
                "_aignd_vs_aignd",
                "_aignd_vs_aisense",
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

            // The output list, ao0 and ao1, matches the sources in the _ao0_vs_aognd and
            // _ao1_vs_aognd internal channels above.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new List<string>()
            {
                "ao0",
                "ao1"
            });

            // The names ctr0 and ctr1 appear in both the counter input list and the counter output
            // list.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new List<string>()
            {
                "ctr0",
                "ctr1"
            });

            // The output list adds freqout to the two counters, giving three output entries
            // against two input entries.
            builder.SetValue(root, DAQmxSymbols.COChannels, new List<string>()
            {
                "ctr0",
                "ctr1",
                "freqout"
            });

            // The input lines are all on port0 and the output lines all on port1, so the two
            // directions use separate ports with eight lines each.
            builder.SetValue(root, DAQmxSymbols.DILines, new List<string>()
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7"
            });

            // Only the port named in the DI lines, port0, is listed as an input port.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new List<string>()
            {
                "port0"
            });

            // The output lines mirror the input block, line0 to line7, but on port1.
            builder.SetValue(root, DAQmxSymbols.DOLines, new List<string>()
            {
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7"
            });

            builder.SetValue(root, DAQmxSymbols.DOPorts, new List<string>()
            {
                "port1"
            });

            // The power-up lines are the same eight port1 output lines as DOLines, and the port0
            // input lines get no power-up state.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new List<string>()
            {
                    "port1/line0",
                    "port1/line1",
                    "port1/line2",
                    "port1/line3",
                    "port1/line4",
                    "port1/line5",
                    "port1/line6",
                    "port1/line7"
            });

            // There are eight Low entries, matching the eight lines set above one for one in
            // position.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new List<DigitalPowerUpStatesEnum>
            {
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low
            });

            // This flag is set true alongside the two power-up lists, and the other items here set
            // none of the three.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);

            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);

            // Self-calibration is reported as supported here, whereas the sound and vibration USB
            // device sets false.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            var connector = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // The USB connector is marked as upstream and attached to the root, which lets the
            // device be connected to a USB port in the system model.
            var usbConnector = connector.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName,
                "USB");

            // As in the other USB item, the direction is set before AddConnector attaches the
            // connector to the root.
            connector.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);

            device.AddConnector(root, usbConnector);
        }
    }
}

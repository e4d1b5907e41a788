/*
 * Describes one USB multifunction I/O device to the system-model catalog. The attributes export
 * the class and attach hardware identifier, detection and license metadata, and the catalog calls
 * Build with a builder. Build first creates the root device node through the device helper. It
 * then attaches every property by calling builder.SetValue on that same node, so the node has to
 * exist before any of those calls. The USB connector is created through a separate connector
 * helper and attached last, through the device helper that made the root.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The export attribute sets public catalog access, unlike the other catalog items, which give
    /// no access modifier. Detection is marked Supported, and the identifier metadata numbers are
    /// passed as written.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6218RTSI_7458CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x7458)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class GALTAVO6218RTSI_7458CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Only the LocalName part of this name is used inside Build, where it becomes the root's
        /// identifier string; the namespace part is not read here.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6218RTSI_7458", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Adds catalog entries for the GALTAVO6218RTSI_7458 device.
        /// </summary>
        /// <param name="builder">Received from SystemModel catalog builder chain.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper variable is used again at the end of Build to attach the connector,
            // so root creation and connector wiring go through one helper.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // CreateRoot takes the device kind, a localized display string and the local name, and
            // returns the node that every later SetValue call targets.
            var device = deviceHelper.CreateRoot(
                MSeriesUSBDeviceKind.Name,
                LocalizedStrings.MultifunctionIODevice,
                Name.LocalName);

            // Panels are named by qualified strings rather than type references, so a misspelt
            // entry is not caught at compile time.
            builder.SetValue(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
                        {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput",
                    });

            // Thirty-two channels, ai0 through ai31, ordered as text sorts rather than numerically
            // (ai1, ai10 … ai19, ai2, ai20). A new name that follows this order goes after its
            // text predecessor; for example, ai32 would sit between ai31 and ai4.
            builder.SetValue(device, DAQmxSymbols.AIChannels, new[] {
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

            // Each internal name has the form _X_vs_Y with a leading underscore, and the list is
            // kept in text order.
            builder.SetValue(device, DAQmxSymbols.AIInternalChannels, new[] {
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

            // Both outputs also appear in the internal list above, as _ao0_vs_aognd and
            // _ao1_vs_aognd.
            builder.SetValue(device, DAQmxSymbols.AOChannels, new[] {
                "ao0",
                "ao1"
            });
            builder.SetValue(device, DAQmxSymbols.CIChannels, new[] {
                "ctr0",
                "ctr1"
            });
            // The counter outputs reuse the two counter input names and add freqout, so ctr0 and
            // ctr1 appear in both lists.
            builder.SetValue(device, DAQmxSymbols.COChannels, new[] {
                "ctr0",
                "ctr1",
                "freqout"
            });
            // All input lines sit on port0 and all output lines on port1, which matches the single
            // port that DIPorts and DOPorts each list.
            builder.SetValue(device, DAQmxSymbols.DILines, new[] {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7"
            });

            builder.SetValue(device, DAQmxSymbols.DIPorts, new[] {
                "port0"
            });
            builder.SetValue(device, DAQmxSymbols.DOLines, new[] {
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7",
            });

            builder.SetValue(device, DAQmxSymbols.DOPorts, new[] {
                "port1"
            });
            // These are the eight port1 output lines, in the same order as DOLines.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStateLines, new[] {
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7"
            });

            // Eight Low values, the same count as the power-up line list above, so position n
            // gives the state for the nth line. Adding a line there means adding a state here.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStates, new[] {
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low
                });

            // This flag is set alongside the power-up line and state lists above.
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are given as the integer 1. Self-calibration is a boolean
            // and is set true here, while the voltage-output module and both chassis items set it
            // false.
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);
            // add USB connector
            var helper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector faces upstream from the device, so the USB link is drawn from this
            // device toward a host.
            var connector = helper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            helper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            // The connector is attached only after its direction has been set, so the device
            // receives it fully configured.
            deviceHelper.AddConnector(device, connector);
        }
    }
}

/*
 * Builds the catalog entry for one multifunction I/O device of the M Series USB device kind. Build
 * gets a device helper from the builder, creates a root element with it, and then stores each
 * capability on that root as a keyed value through builder.SetValue. These values are name lists
 * for analog input and output channels, counters, digital lines and ports, power-up line and state
 * lists, and discovery settings. Build ends by creating a USB connector, marking it upstream and
 * attaching it to the root, so the root must exist before any of these calls. The static Name
 * field pairs the local name passed to CreateRoot with the plugin's system model namespace.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Describes how to build USB-6212 OEM
    /// </summary>
    [PartMetadata(CatalogMetadataIds.LicenseIdentifier, DAQmxSymbols.DAQmxLicenseActivationId)]
    [ExportItemToCatalog(typeof(GALTAVO6212OEM_7361CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(HardwareIdentifierTypes.IndustryId, 0x3923, 0x7361)]
    [WithHardwareDetectionMetadata(HardwareDetection.RequireInstallation)]
    public class GALTAVO6212OEM_7361CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is fetched once and held in this local, which is used again at the
            // end of Build to attach the connector to the root.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is created from the device kind name, a localized display string and the
            // literal "GALTAVO6212OEM_7361", which is the same text as the local part of the Name
            // field; every later SetValue and AddConnector call targets this root.
            var root = deviceHighLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6212OEM_7361");

            // The explicit IEnumerable<string> type argument sets the static type of the stored
            // value, instead of the string[] that the array literal would otherwise give.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // Sixteen analog input names, ai0 through ai15, listed in string sort order, so ai10
            // to ai15 come between ai1 and ai2 rather than after ai9.
            IReadOnlyList<string> aiChannels = new[]
            {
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
                "ai9"
            };
            // Because the local is typed IReadOnlyList<string>, that is the static type the list
            // is passed as here, unlike the IEnumerable<string> used for the soft front panel
            // list.
            builder.SetValue(root, DAQmxSymbols.AIChannels, aiChannels);
            // Fourteen internal analog input names, each starting with an underscore and made of
            // two terminal names joined by _vs_; they are stored under their own key, separate
            // from the ai list above.
            IReadOnlyList<string> aiInternalChannels = new[]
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
            };
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, aiInternalChannels);

            IReadOnlyList<string> aoChannels = new[]
            {
                "ao0",
                "ao1"
            };
            builder.SetValue(root, DAQmxSymbols.AOChannels, aoChannels);

            // Counter input names ctr0 and ctr1; the same two names appear again in the counter
            // output list, so a counter name alone does not show which of the two lists it came
            // from.
            IReadOnlyList<string> ciChannels = new[]
            {
                "ctr0",
                "ctr1"
            };
            builder.SetValue(root, DAQmxSymbols.CIChannels, ciChannels);
            // freqout is listed only for counter output and has no counter input entry.
            IReadOnlyList<string> coChannels = new[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            };
            builder.SetValue(root, DAQmxSymbols.COChannels, coChannels);

            // Thirty-two digital input lines: 16 on port0 and 8 each on port1 and port2, with
            // port0 in string sort order so line10 to line15 come before line2.
            IReadOnlyList<string> diLines = new[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line10",
                "port0/line11",
                "port0/line12",
                "port0/line13",
                "port0/line14",
                "port0/line15",
                "port0/line2",
                "port0/line3",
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
            };
            builder.SetValue(root, DAQmxSymbols.DILines, diLines);

            // The three port names match the port prefixes used by the line names above.
            IReadOnlyList<string> diPorts = new[]
            {
                "port0",
                "port1",
                "port2"
            };
            builder.SetValue(root, DAQmxSymbols.DIPorts, diPorts);

            // The digital output lines repeat the input list entry for entry and in the same
            // order, so all 32 lines are listed for both directions.
            IReadOnlyList<string> doLines = new[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line10",
                "port0/line11",
                "port0/line12",
                "port0/line13",
                "port0/line14",
                "port0/line15",
                "port0/line2",
                "port0/line3",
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
            };
            builder.SetValue(root, DAQmxSymbols.DOLines, doLines);

            IReadOnlyList<string> doPorts = new[]
            {
                "port0",
                "port1",
                "port2"
            };
            builder.SetValue(root, DAQmxSymbols.DOPorts, doPorts);

            // Unlike the input and output line lists, these 32 power-up lines run in numeric order
            // within port0, from line0 through line15.
            IReadOnlyList<string> digitalPowerUpStateLines = new[]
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
            };
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, digitalPowerUpStateLines);

            // Thirty-two states, the same count as the 32 power-up lines above, and every entry is
            // Tristate.
            IReadOnlyList<DigitalPowerUpStatesEnum> digitalPowerUpStates = new[]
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
                DigitalPowerUpStatesEnum.Tristate
            };
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, digitalPowerUpStates);
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The discovery values are plain literals: the integer 1 for both the reset and
            // self-test mode settings, and true for self-calibration.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            //Usb Connector
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector is created from the qualified name UsbConnector in the common system
            // model namespace, with UsbConnectorCatalogItem.DisplayName as its display text and
            // "USB" as the last argument.
            var usbConnector = connectorHighLevelHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            // The cast to IProcess throws InvalidCastException if the created instance does not
            // implement that interface; the direction is set before the connector is added to the
            // root.
            connectorHighLevelHelper.SetConnectorDirection((IProcess)usbConnector, NationalInstruments.SystemModel.ConnectorDirection.Upstream);
            // Adding the configured connector is the last step of Build; no value is set on the
            // root after it.
            deviceHighLevelHelper.AddConnector(root, usbConnector);
        }
        /// <summary>
        /// Static readonly, so it is created once per type and shared; its local part is the same
        /// text passed to CreateRoot, under the plugin's own namespace rather than the common one
        /// used for the connector.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6212OEM_7361", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}

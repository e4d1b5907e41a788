/*
 * Builds the catalog entry for one multifunction I/O device of the M Series USB device kind by
 * creating a root element through the device helper and storing each capability on it as a keyed
 * value. The stored values are channel names for analog input and output and counters, digital
 * line and port names, power-up line and state lists, and discovery settings. After attaching an
 * upstream USB connector, Build casts the same device helper to the accessory connector helper and
 * adds one accessory slot to the root. The static Name field pairs the root's local name with the
 * plugin's system model namespace.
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
    /// Describes how to build USB-6281 OEM
    /// </summary>
    [PartMetadata(CatalogMetadataIds.LicenseIdentifier, DAQmxSymbols.DAQmxLicenseActivationId)]
    [ExportItemToCatalog(typeof(GALTAVO6281OEM_7363CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(HardwareIdentifierTypes.IndustryId, 0x3923, 0x7363)]
    [WithHardwareDetectionMetadata(HardwareDetection.RequireInstallation)]
    public class GALTAVO6281OEM_7363CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // This helper is used for the root, for attaching the USB connector and, after a cast,
            // for adding the accessory slot, so all three go through one instance.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The third argument, "GALTAVO6281OEM_7363", is the same text as the local part of the
            // Name field; each later call in Build works on this root.
            var root = deviceHighLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6281OEM_7363");

            // The explicit type argument stores the panel list as IEnumerable<string> rather than
            // string[].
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

            // Sixteen analog input names, ai0 to ai15, in string sort order, which places ai10 to
            // ai15 right after ai1.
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
            builder.SetValue(root, DAQmxSymbols.AIChannels, aiChannels);
            // Fifteen internal analog input names, each beginning with an underscore and pairing
            // two terminal names with _vs_; the list includes both _aignd_vs_aisense and
            // _aignd_vs_aisense2.
            IReadOnlyList<string> aiInternalChannels = new[]
            {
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
                "_calref_vs_calSrcHi"
            };
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, aiInternalChannels);

            IReadOnlyList<string> aoChannels = new[]
            {
                "ao0",
                "ao1"
            };
            builder.SetValue(root, DAQmxSymbols.AOChannels, aoChannels);

            // ctr0 and ctr1 serve as counter inputs here and appear again as counter outputs
            // below, where freqout is added as a third, output-only name.
            IReadOnlyList<string> ciChannels = new[]
            {
                "ctr0",
                "ctr1"
            };
            builder.SetValue(root, DAQmxSymbols.CIChannels, ciChannels);
            IReadOnlyList<string> coChannels = new[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            };
            builder.SetValue(root, DAQmxSymbols.COChannels, coChannels);

            // Twenty-four digital input lines, eight on each of port0, port1 and port2, all in
            // numeric order within each port.
            IReadOnlyList<string> diLines = new[]
            {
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
                "port2/line7"
            };
            builder.SetValue(root, DAQmxSymbols.DILines, diLines);

            IReadOnlyList<string> diPorts = new[]
            {
                "port0",
                "port1",
                "port2"
            };
            builder.SetValue(root, DAQmxSymbols.DIPorts, diPorts);

            // The output line list has the same 24 entries in the same order as the input list.
            IReadOnlyList<string> doLines = new[]
            {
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

            // The 24 power-up lines use the same names and order as the input and output line
            // lists.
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

            // Twenty-four states, the same count as the power-up lines above, each one Tristate.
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
                DigitalPowerUpStatesEnum.Tristate
            };
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, digitalPowerUpStates);
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are both stored as the integer literal 1, and
            // self-calibration support as true.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            //Usb Connector
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The USB connector is created by qualified name in the common system model namespace,
            // with the shared UsbConnectorCatalogItem.DisplayName as display text.
            var usbConnector = connectorHighLevelHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            // Casting to IProcess throws InvalidCastException if the instance does not implement
            // it; the direction is set before the connector is added.
            connectorHighLevelHelper.SetConnectorDirection((IProcess)usbConnector, NationalInstruments.SystemModel.ConnectorDirection.Upstream);
            deviceHighLevelHelper.AddConnector(root, usbConnector);

            // The device helper is cast, not fetched again, so this line throws
            // InvalidCastException if that helper does not also implement
            // IAccessoryConnectorHighLevelHelper, after the USB connector has already been added.
            IAccessoryConnectorHighLevelHelper helper = (IAccessoryConnectorHighLevelHelper)deviceHighLevelHelper;
            // Adds one slot to the root, passing the name "Connector0", the number 0, a
            // single-entry list holding "_Unsupported", and a localized label.
            helper.AddAccessorySlot(root, "Connector0", 0, new string[] { "_Unsupported" }, LocalizedStrings.Connector0);

        }
        /// <summary>
        /// Static readonly field shared by all uses of the type; its local part matches the literal
        /// given to CreateRoot.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6281OEM_7363", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}

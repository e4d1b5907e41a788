/*
 * Describes one multifunction USB device to the catalog. The catalog calls Build with a builder,
 * which first creates a root hardware element of the USB device kind and then attaches property
 * values and connectors to it. Every SetValue call in Build targets the element returned by
 * CreateRoot, so that call must stay first. The values give the names of the analog, counter and
 * digital channels, the digital power-up defaults and the discovery capabilities. The method ends
 * by adding a bidirectional USB connector and one accessory slot.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// These attributes export the class to the catalog as a public item. They also attach metadata
    /// to the export: a license identifier, a flag that marks hardware detection as unsupported,
    /// and three hardware identifier numbers.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6212BNC_73FCCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
    [WithHardwareIdentifierMetadata(2, 14627, 29692)]
    public class GALTAVO6212BNC_73FCCatalogItem :
        ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Qualified name made from the item identifier and the plugin namespace; the same
        /// identifier string is passed to CreateRoot below, so the two should change together.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6212BNC_73FC", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is used three times: to create the root, to attach the USB
            // connector, and, through an explicit interface cast, to add the accessory slot; that
            // cast throws InvalidCastException if the helper does not implement the accessory
            // interface.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is created under the USB device kind name with a localized category label
            // and the item identifier; the last argument is passed as null.
            var hardware = deviceHelper.CreateRoot(
                MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6212BNC_73FC", null);
            // Names of the soft front panels offered for this device, stored as a plain enumerable
            // of strings.
            builder.SetValue<System.Collections.Generic.IEnumerable<string>>(
                hardware, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Sixteen analog input names sorted as strings rather than by number, so "ai10"
            // through "ai15" come before "ai2".
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(
                hardware, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Fourteen internal analog input names, each of the form "_X_vs_Y", sorted as strings
            // in the same way as the public channels.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(
                hardware, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(
                hardware, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
            // Two counters serve as inputs, and the output list below adds "freqout" to the same
            // two counters.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(
                hardware, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(
                hardware, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
            // Three ports of eight lines each give twenty-four line names; the output and power-up
            // line lists below repeat the same twenty-four names.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(
                hardware, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Port names match the port prefixes of the line names above.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(
                hardware, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(
                hardware, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(
                hardware, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
            // Lines whose power-up state can be set; this list and the state list below both hold
            // twenty-four entries, so each position pairs a line with a state, for example
            // position 8, "port1/line0", with Tristate, and changing one list means changing the
            // other.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(
                hardware, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<DigitalPowerUpStatesEnum>>(
                hardware, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // Marks the power-up states above as supported for this device.
            builder.SetValue<System.Boolean>(
                hardware, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // These calls use the untyped SetValue overload, so the value type is inferred from
            // the argument: int for the two mode values and bool for self-calibration.
            builder.SetValue(hardware, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(hardware, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(hardware, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector helper builds the USB connector as a separate element, which is
            // attached to the root only through the device helper below.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is given as a string in "{namespace}local" form, and its display
            // name comes from the common USB connector catalog item.
            var UsbConnectorTmp9066C114 = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(UsbConnectorTmp9066C114, ConnectorDirection.InOut);
            // The connector is attached only after its direction is set, so the root receives it
            // already configured as InOut.
            deviceHelper.AddConnector(hardware, UsbConnectorTmp9066C114);
            ((IAccessoryConnectorHighLevelHelper)deviceHelper).AddAccessorySlot(hardware, "Connector0", 0, new string[] { "_Unsupported" }, LocalizedStrings.Connector0);
        }
    }
}

/*
 * Defines a catalog entry for a second USB multifunction device of the M series USB device kind,
 * laid out like the entry for the 7360 identifier. Build creates the root through the device
 * helper, stores channel, port, line, power-up, reset, self-test and calibration values on it,
 * then attaches an upstream USB connector. Unlike the other entry, it ends by adding one accessory
 * slot to the root.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using sys = NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for the GALTAVO6225OEM_735F, an M series USB data acquisition device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", @"{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6225OEM_735FCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata((ushort)2,
                              (ushort)14627, /* 0x3923 */
                              (ushort)29535 /* 0x735F */)]
    [WithHardwareDetectionMetadata(sys::HardwareDetection.SupportDetected)]
    public class GALTAVO6225OEM_735FCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Gets the name of the GALTAVO6225OEM_735FCatalogItem.
        /// This is the name of the USB DAQ hardware, "GALTAVO6225OEM_735F".
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6225OEM_735F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the item.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is kept for the whole method, since the root, the connector and
            // the accessory slot are all added through it.
            var devHlh = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // The root uses the M series USB device kind with the multifunction I/O display text.
            // The "GALTAVO6225OEM_735F" string matches the local part of Name.
            IProcess root = devHlh.CreateRoot(MSeriesUSBDeviceKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "GALTAVO6225OEM_735F", null);
            // Soft front panel type names are listed as full namespace-qualified strings, the same
            // list as in the other device entry.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"
                });
            // Eighty analog input channels, ai0 to ai79, in string sort order, so for example ai10
            // to ai19 come right after ai1 and before ai2.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai32", "ai33", "ai34", "ai35", "ai36", "ai37", "ai38", "ai39", "ai4", "ai40", "ai41", "ai42", "ai43", "ai44", "ai45", "ai46", "ai47", "ai48", "ai49", "ai5", "ai50", "ai51", "ai52", "ai53", "ai54", "ai55", "ai56", "ai57", "ai58", "ai59", "ai6", "ai60", "ai61", "ai62", "ai63", "ai64", "ai65", "ai66", "ai67", "ai68", "ai69", "ai7", "ai70", "ai71", "ai72", "ai73", "ai74", "ai75", "ai76", "ai77", "ai78", "ai79", "ai8", "ai9" });
            // Fifteen internal channels: the fourteen of the other entry plus _aignd_vs_aisense2,
            // placed in sorted position after _aignd_vs_aisense.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // Counter output adds freqout to ctr0 and ctr1, giving three output entries against
            // two counter input ones.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // Twenty-four input lines, eight on each of port0, port1 and port2, in numeric order
            // because no line index here reaches 10.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Each port name is the prefix of eight line names in the DI list above.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            // The output lines repeat the 24 input lines in the same order.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            // The power-up line list matches the DI and DO lists entry for entry, 24 names in all.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Twenty-four Tristate values in three rows of eight, one per name in the power-up
            // line list; the two counts have to change together.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[] {
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // Enables the power-up state feature described by the two lists above.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as the integer 1, the same values as in the
            // other entry.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector helper is fetched separately from the device helper that owns the
            // root.
            var conHlh = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector kind is passed as one "{namespace}localname" string, with the shared
            // USB display name and "USB" as the instance name.
            var myConnector = conHlh.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The connector is marked upstream before it is attached.
            conHlh.SetConnectorDirection(myConnector, ConnectorDirection.Upstream);
            devHlh.AddConnector(root, myConnector);

            // Adds one accessory slot named Connector0 at index 0, whose only allowed accessory
            // name is "_Unsupported", with localized display text.
            devHlh.AddAccessorySlot(root, "Connector0", 0, new[] { "_Unsupported" }, Resources.LocalizedStrings.Connector0);
        }
    }
}

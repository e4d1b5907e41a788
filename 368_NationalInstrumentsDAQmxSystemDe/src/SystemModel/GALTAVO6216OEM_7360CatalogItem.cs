/*
 * Defines a catalog entry for one USB multifunction device of the M series USB device kind; the
 * class attributes export it to the catalog as internal and attach hardware identifier and
 * detection metadata. Build first creates the device root through the device helper, because every
 * later SetValue call writes onto that root. It then stores the soft front panel, channel, port,
 * line, power-up state, reset, self-test and calibration values. Last, it creates a USB connector,
 * marks it upstream and attaches it to the root.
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
    /// Catalog item for the GALTAVO6216OEM_7360, an M series USB data acquisition device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", @"{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6216OEM_7360CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(                            (ushort)2,
                              (ushort)14627, /* 0x3923 */
                              (ushort)29536 /* 0x7360 */)]
    [WithHardwareDetectionMetadata(sys::HardwareDetection.SupportDetected)]
    public class GALTAVO6216OEM_7360CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Gets the name of the GALTAVO6216OEM_7360CatalogItem.
        /// This is the name of the USB DAQ hardware, "GALTAVO6216OEM_7360".
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6216OEM_7360", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel"); // The internal name of the GALTAVO6216OEM_7360

        /// <summary>
        /// Builds the item.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is fetched once here, creates the root, and is used again at the
            // end to attach the USB connector to that root.
            var devHlh = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // The "GALTAVO6216OEM_7360" string matches the local part of Name. The kind and display
            // text are the same as the 6225 entry.
            IProcess root = devHlh.CreateRoot(MSeriesUSBDeviceKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "GALTAVO6216OEM_7360", null);

            // Soft front panel type names are given as full namespace-qualified strings, one entry
            // per array element.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"
                });

            // Sixteen analog input channels, ai0 to ai15, in string sort order rather than numeric
            // order, so ai10 to ai15 sit between ai1 and ai2; keep that order when adding names.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Fourteen internal analog input channels; each name joins two signal points with
            // _vs_, for example _ao0_vs_aognd pairs output ao0 with aognd.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            // Two analog output channels; these are the same ao0 and ao1 that appear in the
            // internal names _ao0_vs_aognd and _ao1_vs_aognd.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // Counter output lists freqout besides ctr0 and ctr1, so it has three entries against
            // the two counter input channels.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // Thirty-two input lines: port0 has 16 lines in string sort order (line10 comes before
            // line2), while port1 and port2 have 8 lines each.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] {   "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", 
                                                                               "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // Each port name here is the prefix of line names in the DI list above, so adding a
            // port means adding its lines there as well.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            // The output lines repeat the input line list entry for entry, including the string
            // sort order of port0.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] {   "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", 
                                                                               "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            // The same 32 lines again, but here port0 is in numeric order, line0 to line15, so
            // this list does not match the DI and DO lists position by position.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] {   "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port1/line0", "port1/line1", "port1/line2", "port1/line3", 
                                                                               "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Thirty-two Tristate values in four rows of eight, one for each of the 32 names in
            // the power-up line list; keep both counts equal when a line is added or removed.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[] {
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // Enables the power-up state feature that the two lists above describe.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as the integer 1, and self-calibration support
            // as a boolean.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // Connector creation goes through its own helper, separate from the device helper that
            // owns the root.
            var conHlh = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector kind is passed as one string in "{namespace}localname" form, with the
            // shared USB connector display name and "USB" as the instance name.
            var myConnector = conHlh.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set on the connector before it is attached to the root.
            conHlh.SetConnectorDirection(myConnector, ConnectorDirection.Upstream);
            // The device helper, not the connector helper, attaches the finished connector to the
            // root.
            devHlh.AddConnector(root, myConnector);
        }
    }
}

/*
 * Defines three catalog items that the catalog builds into device models by calling Build: two of
 * XSeriesUSBDeviceKind and one of DSAPXIeModuleKind. Each class is found through its export and
 * hardware-identifier attributes. In each Build, the builder supplies a high-level helper, whose
 * CreateRoot makes the root model. SetValue then attaches fixed name lists and capability values
 * to that model, and the last step attaches a connector. The two USB items carry identical data
 * and an Upstream USB connector, while the module item gets a PXIe slot connector from the module
 * helper. The classes share no state; each Build touches only the builder passed to it.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

#pragma warning disable 0436
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    #region GALTAVO6363_74FE

    /// <summary>
    /// The export attribute registers this class in the catalog under its own type, and detection
    /// is set to Automatic against the three ushort identifier values. Only the third identifier
    /// value differs from the next class, which also alone sets an AccessModifier. The generic
    /// argument XSeriesUSBDeviceKind must stay in step with the XSeriesUSBDeviceKind.Name passed to
    /// CreateRoot below, since both name the same kind.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [ExportItemToCatalog(typeof(GALTAVO6363_74FECatalogItem))]
    [WithHardwareIdentifierMetadata((ushort)2, (ushort)14627, (ushort)29950)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class GALTAVO6363_74FECatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>
        /// This is the XName used to identify XML elements that
        /// represent this device. It is composed of the
        /// catalog's XNamespace and an XML-safe version
        /// of the device's official product name.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6363_74FE", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// This method builds the catalog item for this device.
        /// </summary>
        /// <param name="builder"> catalog item builder used to build this catalog item model </param>
        public void Build(ICatalogItemBuilder builder)
        {
            // get a reference to the device HLH so we can call CreateRoot method below
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // create the device model
            var galtavo6363_74FE= deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6363_74FE");
            // Soft front panel identifiers are fully qualified type names held as plain strings,
            // so the compiler does not check a misspelled entry. Every SetValue call here takes
            // the model returned by CreateRoot, so the root has to exist before any of them run.
            builder.SetValue(galtavo6363_74FE, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            // Holds 32 names, ai0 through ai31, sorted as text rather than by number, so ai1 is
            // followed by ai10 to ai19 and then ai2. Under that order a new ai32 would fall
            // between ai31 and ai4.
            builder.SetValue(galtavo6363_74FE, DAQmxSymbols.AIChannels, new[]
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
                "ai9",
            });
            // Holds 17 internal names, each starting with an underscore and joining two terminals
            // with "_vs_". They follow ordinal text order, in which an uppercase letter sorts
            // before a lowercase one. For example, "_calSrcHi", "_calSrcLo" and "_calSrcMid" come
            // before "_calref" because 'S' sorts ahead of 'r'.
            builder.SetValue(galtavo6363_74FE, DAQmxSymbols.AIInternalChannels, new[]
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
                "_calref_vs_calSrcHi",
            });
            // Four analog output names, ao0 to ao3; these same four also appear as the first
            // terminals of the "_ao*_vs_aognd" internal channels above.
            builder.SetValue(galtavo6363_74FE, DAQmxSymbols.AOChannels, new[]
            {
                "ao0",
                "ao1",
                "ao2",
                "ao3",
            });
            // Four counter input names. The output list that follows reuses them, so one ctr name
            // is valid for both directions.
            builder.SetValue(galtavo6363_74FE, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
            });
            // The output list has five entries, one more than the input list, because freqout
            // exists only as an output here.
            builder.SetValue(galtavo6363_74FE, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
                "freqout",
            });
            // Holds 48 line names: 32 on port0 and 8 each on port1 and port2 (32 + 8 + 8 = 48).
            // Within port0 they are text-sorted, so line10 through line19 come between line1 and
            // line2.
            builder.SetValue(galtavo6363_74FE, DAQmxSymbols.DILines, new[]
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
                "port2/line7",
            });
            // The three port names match the port prefixes used in the line names above.
            builder.SetValue(galtavo6363_74FE, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });
            // The output line list repeats the 48 input line names in the same text-sorted order,
            // so every line is listed for both directions.
            builder.SetValue(galtavo6363_74FE, DAQmxSymbols.DOLines, new[]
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
                "port2/line7",
            });
            // The output ports are the same three names as the input ports.
            builder.SetValue(galtavo6363_74FE, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });
            // The same 48 lines as above, but port0 is listed in numeric order here (line2
            // directly after line1), unlike the text-sorted DILines and DOLines lists. Nothing in
            // this method relates one ordering to the other.
            builder.SetValue(galtavo6363_74FE, DAQmxSymbols.DigitalPowerUpStateLines, new[]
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
                "port2/line7",
            });
            // Holds 48 entries, the same count as the power-up line list just above, and every
            // entry is High. Adding or removing a line in that list without matching it here would
            // leave the two counts unequal.
            builder.SetValue(galtavo6363_74FE, DAQmxSymbols.DigitalPowerUpStates, new[]
            {
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
            });
            // Set to true alongside the two power-up arrays; of the three items in this file, only
            // the two USB items set this flag.
            builder.SetValue(galtavo6363_74FE, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset mode value, and the self-test mode value on the next line, are the plain
            // integer 1, and all three items use the same value.
            builder.SetValue(galtavo6363_74FE, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(galtavo6363_74FE, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is enabled as a boolean flag, and the module item at the end of the
            // file sets it too.
            builder.SetValue(galtavo6363_74FE, DiscoverySymbols.SupportsSelfCalibration, true);

            // get a reference to the connector HLH so we can create a usb connector for the device
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // create the USB connector and add it to the device model
            var usbConnector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set to Upstream before AddConnector runs, so the connector is
            // already configured when it joins the device model.
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            // Attaching the connector is the final step and depends on both the root from
            // CreateRoot and the configured connector instance.
            deviceHelper.AddConnector(galtavo6363_74FE, usbConnector);
        }

    }

    #endregion


    #region GALTAVO6363RTSI_74FF

    /// <summary>
    /// Differs from the previous item only in this AccessModifier of PlugIn on the export attribute
    /// and in the third hardware-identifier value. Build below repeats the previous item's data
    /// entry for entry in its own literal arrays, so a change to one class's lists does not carry
    /// over to the other.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [ExportItemToCatalog(typeof(GALTAVO6363RTSI_74FFCatalogItem), AccessModifier = CatalogAccessModifier.PlugIn)]
    [WithHardwareIdentifierMetadata((ushort)2, (ushort)14627, (ushort)29951)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class GALTAVO6363RTSI_74FFCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>
        /// This is the XName used to identify XML elements that
        /// represent this device. It is composed of the
        /// catalog's XNamespace and an XML-safe version
        /// of the device's official product name.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6363RTSI_74FF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// This method builds the catalog item for this device.
        /// </summary>
        /// <param name="builder"> catalog item builder used to build this catalog item model </param>
        public void Build(ICatalogItemBuilder builder)
        {
            // get a reference to the device HLH so we can call CreateRoot method below
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // create the device model
            var galtavo6363RTSI_74FF= deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6363RTSI_74FF");
            // The same seven soft front panel strings as the previous item, written out again in
            // this class's own array.
            builder.SetValue(galtavo6363RTSI_74FF, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            // The same 32 text-sorted analog input names as the previous item.
            builder.SetValue(galtavo6363RTSI_74FF, DAQmxSymbols.AIChannels, new[]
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
                "ai9",
            });
            // The same 17 underscore-prefixed internal names, in the same ordinal order, as the
            // previous item.
            builder.SetValue(galtavo6363RTSI_74FF, DAQmxSymbols.AIInternalChannels, new[]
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
                "_calref_vs_calSrcHi",
            });
            builder.SetValue(galtavo6363RTSI_74FF, DAQmxSymbols.AOChannels, new[]
            {
                "ao0",
                "ao1",
                "ao2",
                "ao3",
            });
            // Four counter inputs, as before; the output list below again adds freqout for five
            // entries.
            builder.SetValue(galtavo6363RTSI_74FF, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
            });
            // freqout appears only in this output list, not among the counter inputs.
            builder.SetValue(galtavo6363RTSI_74FF, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
                "freqout",
            });
            // The same 48 lines as the previous item: 32 on port0 and 8 each on port1 and port2,
            // text-sorted within port0.
            builder.SetValue(galtavo6363RTSI_74FF, DAQmxSymbols.DILines, new[]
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
                "port2/line7",
            });
            builder.SetValue(galtavo6363RTSI_74FF, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });
            // The output lines repeat the input lines in the same order.
            builder.SetValue(galtavo6363RTSI_74FF, DAQmxSymbols.DOLines, new[]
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
                "port2/line7",
            });
            builder.SetValue(galtavo6363RTSI_74FF, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });
            // As in the previous item, this power-up line list uses numeric order within port0,
            // unlike the DI and DO lists.
            builder.SetValue(galtavo6363RTSI_74FF, DAQmxSymbols.DigitalPowerUpStateLines, new[]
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
                "port2/line7",
            });
            // Holds 48 High entries, matching the 48 power-up lines above; the two lists must keep
            // equal counts when either is edited.
            builder.SetValue(galtavo6363RTSI_74FF, DAQmxSymbols.DigitalPowerUpStates, new[]
            {
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High,
            });
            // The flag is set to true, the same as in the first USB item.
            builder.SetValue(galtavo6363RTSI_74FF, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(galtavo6363RTSI_74FF, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(galtavo6363RTSI_74FF, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(galtavo6363RTSI_74FF, DiscoverySymbols.SupportsSelfCalibration, true);

            // get a reference to the connector HLH so we can create a usb connector for the device
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // create the USB connector and add it to the device model
            var usbConnector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // Upstream is set before the connector is added, the same order as in the first item.
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            // Attaches the USB connector as the last step of Build, as in the previous item.
            deviceHelper.AddConnector(galtavo6363RTSI_74FF, usbConnector);
        }

    }

    #endregion

    #region JalmeTec4497_7528

    /// <summary>
    /// The same two license GUIDs appear here in the opposite order. The module metadata names
    /// PxiePeripheralConnectorCatalogItem together with the values 1 and 0. This item is a
    /// DSAPXIeModuleKind, so Build takes an IModuleHighLevelHelper even though the local variable
    /// is still called deviceHelper. It finishes with AddModuleConnector rather than creating and
    /// attaching a USB connector.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(JalmeTec4497_7528CatalogItem))]
    [WithHardwareIdentifierMetadata((ushort)1, (ushort)4243, (ushort)29992)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4497_7528CatalogItem : ICatalogItemExport<DSAPXIeModuleKind>
    {
        /// <summary>
        /// This is the XName used to identify XML elements that
        /// represent this device. It is composed of the
        /// catalog's XNamespace and an XML-safe version
        /// of the device's official product name.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec4497_7528", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// This method builds the catalog item for this device.
        /// </summary>
        /// <param name="builder"> catalog item builder used to build this catalog item model </param>
        public void Build(ICatalogItemBuilder builder)
        {
            // get a reference to the device HLH so we can call CreateRoot method below
            var deviceHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // create the device model
            var jalmeTec4497_7528 = deviceHelper.CreateRoot(DSAPXIeModuleKind.Name, LocalizedStrings.PXISoundAndVibrationModule, "JalmeTec4497_7528");
            // Only one soft front panel entry is listed, consistent with this item defining analog
            // input channels and no analog output, counter or digital lists.
            builder.SetValue(jalmeTec4497_7528, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
            });
            // Holds 16 names, ai0 through ai15, in text order, so ai1 is followed by ai10 to ai15
            // and then ai2. This item sets no digital power-up values and no
            // IsDigitalPowerUpStateSupported flag.
            builder.SetValue(jalmeTec4497_7528, DAQmxSymbols.AIChannels, new[]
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
                "ai9",
            });
            // The reset mode and self-test mode values are the same integer 1 used by the two USB
            // items.
            builder.SetValue(jalmeTec4497_7528, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(jalmeTec4497_7528, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is enabled here as well, just before the slot connector is added.
            builder.SetValue(jalmeTec4497_7528, DiscoverySymbols.SupportsSelfCalibration, true);

            // Create the  slot connector
            deviceHelper.AddModuleConnector(jalmeTec4497_7528, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }

    #endregion
}
#pragma warning restore 0436

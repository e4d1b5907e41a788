/*
 * Describes one multifunction I/O device model as a catalog entry. The class attributes export it
 * and tag it with license and hardware-identifier metadata, and Build fills the builder's device
 * tree. Build gets a device helper and creates a root node of the X Series USB device kind. It
 * then writes each capability list to that root through builder.SetValue: soft front panel names,
 * analog input, internal, analog output and counter channels, digital lines and ports, and digital
 * power-up states. It finishes by creating a USB connector, setting its direction and attaching it
 * to the root, which must exist before any SetValue call.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Plugin=NationalInstruments.DAQmx.SystemDesigner.Plugin;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// PartMetadata is the composition attribute that attaches a named value to the exported part;
    /// the key LicenseIdentifier carries two GUID strings, the same pair the GALTAVO6361_74FD entry
    /// uses. The catalog export uses the Public access modifier, the last hardware identifier
    /// value, 0x74FC, is the same as the _74FC suffix in the class name and in Name, and hardware
    /// detection is set to None.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [ExportItemToCatalog(typeof(GALTAVO6353RTSI_74FCCatalogItem), AccessModifier=CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x74FC)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    public class GALTAVO6353RTSI_74FCCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // Qualified XML name of this item in the plugin's SystemModel namespace; its local part is
        // the same text passed as the third argument to CreateRoot below, so renaming the model
        // means changing both strings.
        public static readonly XName Name = XName.Get("GALTAVO6353RTSI_74FC", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        // Takes the builder handed in through ICatalogItemExport and returns nothing; the result
        // is the root node, with all its values and one USB connector, held by the builder.
        public void Build (ICatalogItemBuilder builder)
        {
            // The same device helper is used twice: to create the root here and to attach the
            // connector at the end of Build.
            var deviceBuilder = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The device kind passed here is XSeriesUSBDeviceKind, the same type given as the
            // generic argument of ICatalogItemExport; the returned node is the target of every
            // later SetValue call and of AddConnector.
            var root = deviceBuilder.CreateRoot(XSeriesUSBDeviceKind.Name, Plugin.Resources.LocalizedStrings.MultifunctionIODevice, "GALTAVO6353RTSI_74FC");
            
            // Soft front panel identifiers for this device, covering analog input and output,
            // counter input and output, and digital input and output.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // 32 analog input channels, ai0 through ai31, listed in string order rather than
            // numeric order, so ai10 to ai19 come between ai1 and ai2 and ai3 follows ai29.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[]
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
            // 17 internal analog input paths, each named as two terms joined by _vs_; there is one
            // _aoN_vs_aognd entry for each of ao0 to ao3, matching the four channels in AOChannels
            // below, plus an aisense2 entry that the 6361 list does not have.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[]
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
                "_calref_vs_calSrcHi"
            });
            // Four analog output channels, the same four that have an _aoN_vs_aognd entry in the
            // internal list above.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[]
            {
                "ao0",
                "ao1",
                "ao2",
                "ao3"
            });
            // Counter input uses the four counters ctr0 to ctr3.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3"
            });
            // Counter output lists the same four counters plus freqout, so it has five entries
            // against four for counter input.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
                "freqout"
            });
            // 48 digital input lines: port0 has line0 to line31, and port1 and port2 have line0 to
            // line7 each, so 32 + 8 + 8 = 48; port0 is in string order, so line10 follows line1
            // and line2 follows line19.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[]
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
                "port2/line7"
            });
            // The three port names match the port prefixes used in DILines.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[]
            {
                "port0",
                "port1",
                "port2"
            });
            // The 48 digital output lines are the same entries in the same order as DILines, so
            // every line is listed for both directions.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[]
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
                "port2/line7"
            });
            // The output ports are the same three as the input ports.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[]
            {
                "port0",
                "port1",
                "port2"
            });
            // The lines whose power-up state is set: the same 48 lines as DILines and DOLines, but
            // here port0 runs in numeric order, line0 to line31, instead of string order.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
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
                "port2/line7"
            });
            // 48 power-up states, all High, one for each entry in DigitalPowerUpStateLines; adding
            // or removing a line there without doing the same here leaves the two arrays of
            // different length.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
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
                DigitalPowerUpStatesEnum.High
            });
            // The remaining root values are single settings rather than lists: this flag and the
            // self-calibration flag are true, and the reset and self-test mode values are both the
            // integer 1.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            
            // The helper interface is written with its full namespace, so it resolves to the
            // NationalInstruments.SystemModel type whatever the other imported namespaces declare.
            var connectorHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IConnectorHighLevelHelper>();
            // The explicit cast parses the {namespace}localname string into an XName with that
            // namespace and the local name UsbConnector; the display name comes from
            // UsbConnectorCatalogItem and the third argument is the text USB.
            var connector = connectorHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            
            // The direction is set on the new connector before AddConnector, so the connector is
            // fully configured by the time it joins the device.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Output);
            
            // Attaching the connector is the last step; it links the connector created above to
            // the root node made at the start of Build.
            deviceBuilder.AddConnector(root, connector);
        }
    }
}

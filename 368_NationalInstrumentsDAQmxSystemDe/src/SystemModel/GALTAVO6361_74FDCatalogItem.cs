/*
 * Describes a second multifunction I/O model as a catalog entry, built the same way as the
 * GALTAVO6353RTSI_74FC entry but with shorter lists. Build creates one X Series USB root through
 * the device helper and writes the channel, line, port and power-up lists and the capability
 * settings to it with builder.SetValue. It then creates a USB connector, sets its direction and
 * attaches it to the root. The root must exist before the SetValue calls, and the connector is
 * configured before AddConnector.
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
    /// Carries the same license identifier pair as the 6353 entry, but the catalog export uses the
    /// Internal access modifier rather than Public; the last hardware identifier value, 0x74FD, is
    /// the same as the _74FD suffix of the class name and of Name.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [ExportItemToCatalog(typeof (GALTAVO6361_74FDCatalogItem), AccessModifier=CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x74FD)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    public class GALTAVO6361_74FDCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // The local part of this name is the same text passed to CreateRoot below, so renaming the
        // model means changing both strings.
        public static readonly XName Name = XName.Get("GALTAVO6361_74FD", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        // Fills the builder's tree for this model and returns nothing; the result is one root node
        // with its values and one USB connector.
        public void Build (ICatalogItemBuilder builder)
        {
            var deviceBuilder = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root uses the same device kind and localized display string as the 6353 entry;
            // only the model text differs, and the returned node receives every later SetValue
            // call.
            var root = deviceBuilder.CreateRoot(XSeriesUSBDeviceKind.Name, Plugin.Resources.LocalizedStrings.MultifunctionIODevice, "GALTAVO6361_74FD");
            
            // The soft front panel list is the same as in the 6353 entry.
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
            // 16 analog input channels, ai0 to ai15, in string order, so ai10 to ai15 sit between
            // ai1 and ai2.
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
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
                "ai8",
                "ai9"
            });
            // 14 internal paths; unlike the 6353 list there is no aisense2 entry, and only ao0 and
            // ao1 have an _aoN_vs_aognd path, matching the two analog output channels below.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[]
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
            // Two analog output channels, against four on the 6353 entry.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[]
            {
                "ao0",
                "ao1"
            });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3"
            });
            // The counters are the same as on the 6353 entry: ctr0 to ctr3 for input, and the same
            // four plus freqout for output.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
                "freqout"
            });
            // 24 digital input lines, line0 to line7 on each of port0, port1 and port2 (3 × 8 =
            // 24); the line numbers have one digit only, so string order and numeric order are the
            // same here.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[]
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
            });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[]
            {
                "port0",
                "port1",
                "port2"
            });
            // The output lines repeat the 24 input lines in the same order.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[]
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
            });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[]
            {
                "port0",
                "port1",
                "port2"
            });
            // The power-up lines are the same 24 lines again, in the same order as DILines and
            // DOLines.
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
            // 24 High states, one for each line in DigitalPowerUpStateLines; adding a line there
            // without adding a state here leaves the two arrays of different length.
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
                DigitalPowerUpStatesEnum.High
            });
            // The power-up flag, reset and self-test mode values and self-calibration flag are set
            // exactly as on the 6353 entry.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            
            // The helper interface is written with its full namespace, so it resolves to the
            // NationalInstruments.SystemModel type whatever the other imported namespaces declare.
            var connectorHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IConnectorHighLevelHelper>();
            // The connector setup is identical to the 6353 entry: a USB kind named by fully
            // qualified XName, upstream direction, and one connector on the root.
            var connector = connectorHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            
            // The direction is set on the new connector before AddConnector, so the connector is
            // fully configured when it joins the device.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            
            // Attaching the single USB connector to the root is the last step of Build.
            deviceBuilder.AddConnector(root, connector);
        }
    }
}

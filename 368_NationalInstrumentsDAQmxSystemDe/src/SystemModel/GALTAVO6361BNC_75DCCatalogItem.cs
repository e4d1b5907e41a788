/*
 * Describes a second USB multifunction model through the same Build sequence as the 75DB item. A
 * device helper creates an XSeriesUSBDeviceKind root, and SetValue calls attach the panel list,
 * channel and line names, power-up states, and reset, self-test and self-calibration settings. A
 * connector helper then adds an upstream USB connector last. The lists are smaller than in the
 * 75DB item: 16 analog inputs, 14 internal channels, 2 analog outputs and 24 digital lines. Build
 * keeps no state, so each call yields the same description.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [PartMetadata("LicenseIdentifier", new[] {
                                              "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",
                                              "{D040593E-F184-4AE5-9FEF-C98560B096D8}"
                                          })]
    [ExportItemToCatalog(typeof(GALTAVO6361BNC_75DCCatalogItem), AccessModifier = CatalogAccessModifier.Friend)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x75dc)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    public class GALTAVO6361BNC_75DCCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // Local part matches the third CreateRoot argument below; Build does not read this field.
        public static readonly XName Name= XName.Get("GALTAVO6361BNC_75DC", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var deviceManager = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Every SetValue that follows writes to this root, so it has to exist before them.
            var root = deviceManager.CreateRoot(XSeriesUSBDeviceKind.Name,LocalizedStrings.MultifunctionIODevice,"GALTAVO6361BNC_75DC");
            // The panel list is identical to the 75DB item's, including its order.
            builder.SetValue(root,SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]{
                 "NationalInstruments.InstrumentFramework.AnalogInput",
                 "NationalInstruments.InstrumentFramework.AnalogOutput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterOutput",
                 "NationalInstruments.InstrumentFramework.DigitalInput",
                 "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            // Sixteen analog inputs, ai0 to ai15, in string order, so ai10 to ai15 sit between ai1
            // and ai2.
            builder.SetValue(root,DAQmxSymbols.AIChannels, new string[]{
                 "ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai2","ai3","ai4","ai5","ai6","ai7","ai8","ai9"
            });
            // Fourteen internal channels: compared with the 75DB list, this one has no aisense2
            // entry and no ao2 or ao3 pairs, and it adds _calSrcLo_vs_aignd, so 16 minus 3 plus 1
            // gives 14.
            builder.SetValue(root,DAQmxSymbols.AIInternalChannels, new string[]{
                 "_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"
            });
            // Two analog outputs, matching the _ao0 and _ao1 internal channel names above.
            builder.SetValue(root,DAQmxSymbols.AOChannels, new string[]{
                 "ao0","ao1"
            });
            builder.SetValue(root,DAQmxSymbols.CIChannels, new string[]{
                 "ctr0","ctr1","ctr2","ctr3"
            });
            // The counter lists are the same as in the 75DB item: ctr0 to ctr3 for input, plus
            // freqout for output.
            builder.SetValue(root,DAQmxSymbols.COChannels, new string[]{
                 "ctr0","ctr1","ctr2","ctr3","freqout"
            });
            // Twenty-four lines, eight per port; with only single-digit line numbers, string order
            // and numeric order are the same.
            builder.SetValue(root,DAQmxSymbols.DILines, new string[]{
                 "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"
            });
            builder.SetValue(root,DAQmxSymbols.DIPorts, new string[]{
                 "port0","port1","port2"
            });
            builder.SetValue(root,DAQmxSymbols.DOLines, new string[]{
                 "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"
            });
            builder.SetValue(root,DAQmxSymbols.DOPorts, new string[]{
                 "port0","port1","port2"
            });
            // The same 24 lines in the same order as DILines, unlike the 75DB item, where port0's
            // 32 lines make the two orders differ.
            builder.SetValue(root,DAQmxSymbols.DigitalPowerUpStateLines, new string[]{
                 "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"
            });
            // Every state is High, as in the 75DB item.
            builder.SetValue(root,DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{
                DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High
            });
            builder.SetValue(root,DAQmxSymbols.IsDigitalPowerUpStateSupported,true);
            // The reset, self-test and self-calibration values are the same as in the 75DB item.
            builder.SetValue(root,DiscoverySymbols.SupportedResetModes,1);
            builder.SetValue(root,DiscoverySymbols.SupportedSelfTestModes,1);
            builder.SetValue(root,DiscoverySymbols.SupportsSelfCalibration,true);
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Connector setup takes the same three steps as in the 75DB item: create it by
            // qualified XName, mark it upstream, then attach it to the root.
            var usb1 = connectorHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",UsbConnectorCatalogItem.DisplayName,"USB");
            connectorHelper.SetConnectorDirection(usb1,ConnectorDirection.Upstream);
            deviceManager.AddConnector(root,usb1);
        }
    }
}

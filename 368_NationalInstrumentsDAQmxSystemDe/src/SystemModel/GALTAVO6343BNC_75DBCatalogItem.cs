/*
 * Describes one USB multifunction device model to the catalog. When the catalog calls Build, the
 * class gets a device helper from the builder and creates a root of the XSeriesUSBDeviceKind kind.
 * It then attaches fixed property values to that root, one SetValue call per property: the soft
 * front panels, the analog, counter and digital channel names, the power-up state of each digital
 * line, and the reset, self-test and self-calibration settings. Last, it builds a USB connector
 * through a second helper, marks it upstream and adds it to the root. No state is kept between
 * calls, so Build produces the same description every time.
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
    /// <summary>
    /// MEF part metadata under the key LicenseIdentifier carrying two GUID strings; the catalog
    /// export and hardware attributes below add further metadata to the same class.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] {
                                              "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",
                                              "{D040593E-F184-4AE5-9FEF-C98560B096D8}"
                                          })]
    [ExportItemToCatalog(typeof(GALTAVO6343BNC_75DBCatalogItem), AccessModifier = CatalogAccessModifier.Friend)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x75db)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    public class GALTAVO6343BNC_75DBCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // Qualified item name whose local part equals the third string passed to CreateRoot below,
        // though Build itself never reads this field.
        public static readonly XName Name= XName.Get("GALTAVO6343BNC_75DB", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            // The same device helper is used twice: here to create the root, and at the end to
            // attach the connector, so every SetValue in between targets the root it returned.
            var deviceManager = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            var root = deviceManager.CreateRoot(XSeriesUSBDeviceKind.Name,LocalizedStrings.MultifunctionIODevice,"GALTAVO6343BNC_75DB");
            // Stores full type-name strings for the panels, one entry per panel kind from analog
            // input through digital output.
            builder.SetValue(root,SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]{
                 "NationalInstruments.InstrumentFramework.AnalogInput",
                 "NationalInstruments.InstrumentFramework.AnalogOutput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterOutput",
                 "NationalInstruments.InstrumentFramework.DigitalInput",
                 "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            // Thirty-two physical analog inputs, ai0 to ai31, listed in string sort order, so ai10
            // to ai19 come right after ai1 and ai2 follows them.
            builder.SetValue(root,DAQmxSymbols.AIChannels, new string[]{
                 "ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai16","ai17","ai18","ai19","ai2","ai20","ai21","ai22","ai23","ai24","ai25","ai26","ai27","ai28","ai29","ai3","ai30","ai31","ai4","ai5","ai6","ai7","ai8","ai9"
            });
            // Sixteen internal channels, each with a leading underscore and an X_vs_Y pair such as
            // _ao0_vs_aognd, kept in a separate list from the physical ai names above.
            builder.SetValue(root,DAQmxSymbols.AIInternalChannels, new string[]{
                 "_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_aisense2","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_ao2_vs_aognd","_ao3_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"
            });
            builder.SetValue(root,DAQmxSymbols.AOChannels, new string[]{
                 "ao0","ao1","ao2","ao3"
            });
            // The counter input and output lists share ctr0 to ctr3, and only the output list adds
            // freqout, giving 4 and 5 entries.
            builder.SetValue(root,DAQmxSymbols.CIChannels, new string[]{
                 "ctr0","ctr1","ctr2","ctr3"
            });
            builder.SetValue(root,DAQmxSymbols.COChannels, new string[]{
                 "ctr0","ctr1","ctr2","ctr3","freqout"
            });
            // Forty-eight lines in three ports: port0 has line0 to line31, and ports 1 and 2 have
            // line0 to line7 each; within port0 the names are in string order, so line10 follows
            // line1.
            builder.SetValue(root,DAQmxSymbols.DILines, new string[]{
                 "port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"
            });
            // These port names are the prefixes used in the line list above, and the DO line and
            // port lists below repeat the DI lists entry for entry.
            builder.SetValue(root,DAQmxSymbols.DIPorts, new string[]{
                 "port0","port1","port2"
            });
            builder.SetValue(root,DAQmxSymbols.DOLines, new string[]{
                 "port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"
            });
            builder.SetValue(root,DAQmxSymbols.DOPorts, new string[]{
                 "port0","port1","port2"
            });
            // The same 48 lines as DILines but in numeric order within each port, so index n here
            // does not always name the same line as index n in DILines; for example, index 2 is
            // port0/line2 here but port0/line10 there.
            builder.SetValue(root,DAQmxSymbols.DigitalPowerUpStateLines, new string[]{
                 "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line30","port0/line31","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"
            });
            // Every state in this list is High, with no per-line variation.
            builder.SetValue(root,DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{
                DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High
            });
            builder.SetValue(root,DAQmxSymbols.IsDigitalPowerUpStateSupported,true);
            builder.SetValue(root,DiscoverySymbols.SupportedResetModes,1);
            builder.SetValue(root,DiscoverySymbols.SupportedSelfTestModes,1);
            builder.SetValue(root,DiscoverySymbols.SupportsSelfCalibration,true);
            // The connector comes from a separate helper and stands on its own until AddConnector
            // links it to the root.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The cast string uses the LINQ to XML {namespace}local form, so it resolves to the
            // local name UsbConnector in the SystemDesigner Common namespace; the display name
            // comes from UsbConnectorCatalogItem.
            var usb1 = connectorHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",UsbConnectorCatalogItem.DisplayName,"USB");
            // Direction is set before the connector is added, so it is already marked upstream
            // when attached to the root.
            connectorHelper.SetConnectorDirection(usb1,ConnectorDirection.Upstream);
            deviceManager.AddConnector(root,usb1);
        }
    }
}

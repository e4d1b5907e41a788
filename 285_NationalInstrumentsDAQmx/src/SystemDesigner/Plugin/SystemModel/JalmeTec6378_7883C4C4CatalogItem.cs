/*
 * Describes a multifunction X Series PXIe module as a catalog entry. It records 16 analog input
 * channels, four analog output channels and four counters, plus 48 digital lines on three ports.
 * Build gets the module helper, creates the root item, and then stores each channel, line and port
 * list on it through SetValue. After those come the digital power-up lines and their states, and
 * then the discovery flags. It ends by adding the PXIe slot connector and two accessory slots, in
 * that order. Every call after CreateRoot acts on the item that CreateRoot returns.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Tdms;
using System.ComponentModel.Composition;
using System.Xml.Linq;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Only one license identifier is listed, the second of the two that the SC Express entries
    /// carry. The other attributes follow the same pattern as those entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(JalmeTec6378_7883C4C4CatalogItem),AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(1, 4243, 2021901508)]
    [WithHardwareDetectionMetadata(HardwareDetection.Undetected)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec6378_7883C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        // The local name is the same string passed to CreateRoot below, so the two must be kept
        // equal.
        public static readonly XName Name = XName.Get("JalmeTec6378_7883C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        #region ICatalogItemExport Members

        public void Build(ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the X Series PXIe kind and the multifunction display string, not the
            // SC Express kind. This matches the XSeriesPXIeModuleKind generic argument on the
            // class.
            var item = helper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6378_7883C4C4", null, 1);
            // Front panels are listed for each function the module exposes: analog input and
            // output, counter input and output, and digital input and output.
            builder.SetValue(item, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            // The 16 analog input names, ai0 to ai15, are sorted as strings, so ai10 through ai15
            // come between ai1 and ai2.
            builder.SetValue(item, DAQmxSymbols.AIChannels, new string[] {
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
            // There are four analog output channels, ao0 to ao3.
            builder.SetValue(item, DAQmxSymbols.AOChannels, new string[] {
                "ao0",
                "ao1",
                "ao2",
                "ao3",
            });
            // Counter input uses ctr0 to ctr3, the same four names that counter output uses next.
            builder.SetValue(item, DAQmxSymbols.CIChannels, new string[] {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
            });
            // Counter output adds freqout after the four counters, giving five entries against
            // four for counter input.
            builder.SetValue(item, DAQmxSymbols.COChannels, new string[] {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
                "freqout",
            });
            // There are 48 input lines: 32 on port0 and 8 each on port1 and port2. The port0 lines
            // are sorted as strings, so line10 follows line1. Port1 and port2 have single-digit
            // lines and stay in numeric order.
            builder.SetValue(item, DAQmxSymbols.DILines, new string[] {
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
            // These three ports are exactly the port prefixes that appear in the input line list
            // above.
            builder.SetValue(item, DAQmxSymbols.DIPorts, new string[] {
                "port0",
                "port1",
                "port2",
            });
            // The output lines repeat the input lines entry for entry, in the same string order
            // and with the same count of 48.
            builder.SetValue(item, DAQmxSymbols.DOLines, new string[] {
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
            // The output ports repeat the input ports, port0 to port2.
            builder.SetValue(item, DAQmxSymbols.DOPorts, new string[] {
                "port0",
                "port1",
                "port2",
            });
            // The power-up list names the same 48 lines as the input and output lists, but in
            // numeric order. Because of that, its positions differ from DILines starting at index
            // 2 of port0, where this list has line2 and DILines has line10. From port1 onward,
            // indices 32 to 47, both lists line up again.
            builder.SetValue(item, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {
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
            // This array holds 48 states, the same count as the DigitalPowerUpStateLines entries
            // set just above, and every state is Tristate.
            builder.SetValue(item, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {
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
            });
            // Of the four entries shown, only this one sets this flag, and only this one supplies
            // power-up lines and states.
            builder.SetValue(item, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset and self-test modes use the value 1, the same as every other entry shown.
            builder.SetValue(item, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(item, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is reported as supported.
            builder.SetValue(item, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector name and its namespace string are the same in all four entries shown.
            helper.AddModuleConnector(item, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // Connector0, at index 0, accepts five 68-pin accessory names. Unlike the SC Express
            // slots, this list has no generic Unknown or Unsupported choice.
            helper.AddAccessorySlot(item, "Connector0", 0, new string[] {
                "68-Pin TB",
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16",
            }, LocalizedStrings.Connector0);
            // Connector1, at index 1 and with its own localized label, offers a list identical to
            // the one for Connector0.
            helper.AddAccessorySlot(item, "Connector1", 1, new string[] {
                "68-Pin TB",
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16",
            }, LocalizedStrings.Connector1);
        }

        #endregion
    }
}

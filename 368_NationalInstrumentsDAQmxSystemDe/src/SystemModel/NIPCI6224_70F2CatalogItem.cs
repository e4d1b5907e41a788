/*
 * Describes one PCI multifunction I/O device to the system catalog. The class attributes register
 * it as a hidden catalog export and attach hardware identifier, detection and license metadata to
 * the type. Build first obtains the module helper from the builder and creates the root process,
 * then attaches each capability list to that root by symbol through builder.SetValue, and finally
 * adds two accessory connector slots through the same helper. Apart from the localized display
 * strings, every value is a literal, so each call to Build produces the same entry.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The export is marked Hidden. The identifier, detection and license attributes add metadata
    /// to the exported type and do not change what Build does.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6224_70F2CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(1, 4243, 28914)]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class NIPCI6224_70F2CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        /// <summary>
        /// Qualified XML name for this catalog item. Its local part is the same text as the model
        /// string passed to CreateRoot in Build.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6224_70F2", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Build does all of its work through the builder and one helper obtained from it, and it
        /// returns nothing. Everything it produces is recorded on the root process.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // This one helper instance creates the root here and later, through its accessory
            // interface, adds the connector slots.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root takes its kind from MSeriesPCIModuleKind.Name and its display name from
            // localized resources. Every later SetValue and AddAccessorySlot call targets this
            // root.
            IProcess root = moduleHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6224_70F2", null, 1);

            // Front panel types are given as full type names in plain strings, so the compiler
            // does not check them.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // Thirty-two analog input channels, ai0 through ai31. They are in ordinal string order
            // (ai1, ai10 … ai19, ai2), not numeric order. A new name needs to go in by the same
            // string ordering to keep that order.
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

            // Internal channels are kept under their own symbol, separate from AIChannels. Each
            // name starts with an underscore and joins two terms with _vs_.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[]
            {
                "_ai0_vs_calSrcHi",
                "_ai8_vs_calSrcHi",
                "_aignd_vs_aignd",
                "_aignd_vs_aisense",
                "_aignd_vs_aisense2",
                "_aignd_vs_calSrcHi",
                "_boardTempSensor_vs_aignd",
                "_calSrcHi_vs_aignd",
                "_calSrcHi_vs_calSrcHi",
                "_calSrcLo_vs_aignd",
                "_calSrcMid_vs_aignd",
                "_calref_vs_aignd",
                "_calref_vs_calSrcHi"
            });

            // The same two counters, ctr0 and ctr1, are listed here as inputs and below as
            // outputs.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[]
            {
                "ctr0",
                "ctr1"
            });

            // The output list has the two counters from CIChannels plus freqout, for three
            // entries.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            });

            // Forty-eight input lines: 32 on port0 and 8 each on port1 and port2. The port0
            // entries are in ordinal string order. The port1 and port2 indices are single digits,
            // so those entries also read in numeric order.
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

            // These port names are the same as the port prefixes used in DILines and DOLines.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[]
            {
                "port0",
                "port1",
                "port2"
            });

            // This list matches DILines entry for entry, so the same 48 lines are listed as both
            // inputs and outputs.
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

            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[]
            {
                "port0",
                "port1",
                "port2"
            });

            // This array holds the same 48 lines as DILines and DOLines, but port0 runs in numeric
            // order here (line0 to line31). A line's position in this array can therefore differ
            // from its position in the input and output lists; for example, port0/line2 is third
            // here but thirteenth in DILines.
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

            // Forty-eight Tristate values, one for each entry of DigitalPowerUpStateLines, so the
            // two arrays have equal length. If the line list changes without a matching change
            // here, the lengths no longer agree.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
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
                DigitalPowerUpStatesEnum.Tristate
            });

            // Among the catalog items in this document, only this one sets this flag and the two
            // power-up arrays above.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Enum values are cast to int before they are stored, so the symbol holds a plain
            // integer rather than the enum type.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)HardwareResetMode.Internal);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.External);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            
            // This implicit assignment compiles only because IModuleHighLevelHelper converts by
            // reference to IAccessoryConnectorHighLevelHelper. It is the same helper object seen
            // through its accessory interface, not a new helper.
            IAccessoryConnectorHighLevelHelper accessoryHelper = moduleHelper;
            // Slot Connector0, at index 0, lists five accessory names. Its label comes from
            // localized resources.
            accessoryHelper.AddAccessorySlot(root, "Connector0", 0, new List<string> {
                "68-Pin TB",
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16"
            }, LocalizedStrings.Connector0);
            // Connector1, at index 1, gets its own new list with the same five names, so changing
            // one slot's list does not affect the other.
            accessoryHelper.AddAccessorySlot(root, "Connector1", 1, new List<string> {
                "68-Pin TB",
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16"
            }, LocalizedStrings.Connector1);
        }
    }
}

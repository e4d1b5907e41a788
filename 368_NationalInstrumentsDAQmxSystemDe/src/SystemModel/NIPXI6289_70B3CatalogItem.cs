/*
 * Describes one PXI multifunction I/O module for the system model catalog. Its attributes register
 * it for export, tie it to two license identifiers and a pair of hardware identifiers, and attach
 * a PxiHybridConnector module. Build creates the root module through the module helper and then
 * sets the channel, line, port, power-up and discovery values on it. It ends by adding the PXI
 * backplane connector and two accessory slots. Every step after CreateRoot depends on the module
 * that call returns, so that call has to come first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using System.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exports NI PXI-6289/70/B3 catalog item to the System Model catalog.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6289_70B3CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(SystemIdentifierPart.Protocol, 0x1093, 0x70b3)]
    [WithHardwareDetectionMetadata(HardwareDetection.AutomaticForAllNonHotSwappable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6289_70B3CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        #region Protected Members

        /// <summary>
        /// Builds the catalog.
        /// </summary>
        /// <param name="builder">Catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper creates the root and adds connectors and slots. Individual values go
            // through builder.SetValue on the module it returns.
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // All later calls use this module, so this call must run before them. The third
            // argument matches the local name of the static Name field.
            var module = moduleHighLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6289_70B3", null, 1);
            // This list includes an AnalogOutput panel, which fits the four AO channels declared
            // below.
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // The 32 names ai0 through ai31 are in string sort order, so "ai10".."ai19" come
            // before "ai2" and "ai30" and "ai31" come before "ai4".
            builder.SetValue(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});
			// These 18 internal names are kept apart from the user channels. Four of them,
			// "_ao0_vs_aognd" to "_ao3_vs_aognd", pair with the four AO channels set on the next
			// line.
			builder.SetValue(module, DAQmxSymbols.AIInternalChannels, new string[]{"_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});
            // There are four analog output channels, ao0 through ao3.
            builder.SetValue(module, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3"});
            // The counter input list has the two counters. The output list below repeats them and
            // adds "freqout".
            builder.SetValue(module, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1"});
            builder.SetValue(module, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
            builder.SetValue(module, DAQmxSymbols.DILines, new string[] { "port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            // The port names match the three "portN" prefixes used in the line lists.
            builder.SetValue(module, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            // The output line list holds the same 48 names in the same string order as the input
            // line list.
            builder.SetValue(module, DAQmxSymbols.DOLines, new string[] { "port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            builder.SetValue(module, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
            // These are the same 48 lines as DILines but in numeric order, port0/line0 through
            // line31 and then port1 and port2. An index into this list therefore does not select
            // the same line as that index in DILines or DOLines.
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // The states are matched to lines by position in DigitalPowerUpStateLines, the
            // numeric-order list above. Every entry is Tristate, so order only matters once one
            // value is changed.
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // This flag is set together with the two power-up arrays.
            builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The enum is stored as an int and names only the SoftReset mode.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)DiscoveryResetModes.SoftReset);
            // Only the Basic self-test mode is given, also cast to int.
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)DiscoverySelfTestModes.Basic);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector type uses the braced "{namespace}LocalName" string form of an XML
            // expanded name. Its local name, PxiHybridConnector, matches the type named in the
            // class's WithModuleMetadata attribute, and this connector plugs the module into a
            // "PXI" slot.
            moduleHighLevelHelper.AddModuleConnector(module, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            // Slot index 0 offers six accessory kinds. The last one, "TB Requires PXI VHDCI",
            // appears only on this slot and not on Connector1.
            moduleHighLevelHelper.AddAccessorySlot(module, "Connector0", 0,
                new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" },
                LocalizedStrings.Connector0);

            // Slot index 1 offers the first five accessory kinds of Connector0 and a separate
            // localized label.
            moduleHighLevelHelper.AddAccessorySlot(module, "Connector1", 1,
                new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" },
                LocalizedStrings.Connector1);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Named Xml element for this catalogitem type
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6289_70B3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        #endregion
    }
}

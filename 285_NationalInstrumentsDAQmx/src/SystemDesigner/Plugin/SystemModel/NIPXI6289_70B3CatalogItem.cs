/*
 * Builds the catalog entry for a PXI multifunction I/O module with 32 analog inputs, 4 analog
 * outputs, two counters and 48 digital lines. It follows the same sequence as the PCI item: get
 * the module helper, create the root, attach capability values with builder.SetValue, then add
 * connectors. Beyond that sequence it registers analog output channels and matching internal
 * ao-versus-aognd channels. It also registers a 32-line port0, a PXI bus connector whose type is
 * written as an expanded XName string, and a second accessory slot. The root from CreateRoot is
 * the only state shared across the calls, so it has to be created before anything else.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for the NIPXI-6289 device.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6289_70B3CatalogItem), AccessModifier = CatalogAccessModifier.Catalog)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.Detected)]
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })] // DAQmx Module
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 0x1093, 0x70B3)]
    public class NIPXI6289_70B3CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        /// <summary>
        /// Name for the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6289_70B3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        #region ICatalogItemBuilder Members

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper handles root creation, the bus connector and both accessory slots.
            // Scalar and array values go straight through builder.SetValue.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Creates the root under the PXI module kind with the PXI module display name. The
            // third argument is the same text as the local name in the Name field. One slot is
            // taken, and no identifier is supplied.
            var catalogProcess = moduleHelper.CreateRoot(
                MSeriesPXIModuleKind.Name,
                LocalizedStrings.PXIMultifunctionIOModule,
                "NIPXI6289_70B3",
                identifier: null,
                numberOfSlotsTaken: 1);

            // Soft front panels are given as full type-name strings. Unlike the PCI entry, this
            // list includes an analog output panel, which matches the AOChannels value set further
            // down.
            builder.SetValue(
                catalogProcess,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[]
                {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"
                });

            // Thirty-two analog input names, ai0 to ai31, are sorted as strings rather than
            // numbers. For example, ai2 comes after ai19, and ai3 after ai29. New names keep that
            // order if placed where ordinal sorting puts them.
            builder.SetValue(catalogProcess, DAQmxSymbols.AIChannels, new[]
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

            // These internal channels add a backplane entry and one _aoN_vs_aognd entry for each
            // of the four outputs to the PCI set. The list stays in ordinal order, so _PXI_ sorts
            // first because uppercase letters come before lowercase.
            builder.SetValue(catalogProcess, DAQmxSymbols.AIInternalChannels, new[]
            {
                "_PXI_SCXIbackplane_vs_aignd",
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

            // There are four analog output names, ao0 to ao3. The same four indices appear in the
            // _aoN_vs_aognd internal channels above.
            builder.SetValue(catalogProcess, DAQmxSymbols.AOChannels, new[]
            {
                "ao0",
                "ao1",
                "ao2",
                "ao3",
            });

            // Counter inputs cover ctr0 and ctr1. The output list below holds the same two plus
            // freqout.
            builder.SetValue(catalogProcess, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
                "ctr1",
            });

            builder.SetValue(catalogProcess, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
                "ctr1",
                "freqout",
            });

            // There are 48 digital input paths: port0 has 32 lines and port1 and port2 have 8
            // each, giving 32 + 8 + 8. Within port0 the lines follow string order, so line10 to
            // line19 come between line1 and line2.
            builder.SetValue(catalogProcess, DAQmxSymbols.DILines, new[]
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

            // The three port names correspond to the prefixes of the 48 line paths.
            builder.SetValue(catalogProcess, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });

            // The output lines are the same 48 paths in the same string order as the input lines.
            builder.SetValue(catalogProcess, DAQmxSymbols.DOLines, new[]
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

            // The output ports match the input ports.
            builder.SetValue(catalogProcess, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });

            // These are the same 48 lines, but in numeric order, so positions differ from DILines.
            // For example, index 12 here is port0/line12, while index 12 in DILines is
            // port0/line2. Anything relying on position must use this list, not the input or
            // output lists.
            builder.SetValue(
                catalogProcess,
                DAQmxSymbols.DigitalPowerUpStateLines,
                new[]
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

            // There are 48 Tristate values, one for each power-up line above, so both arrays stay
            // equal in length and match by position. Changing the line count means changing both
            // arrays.
            builder.SetValue(
                catalogProcess,
                DAQmxSymbols.DigitalPowerUpStates,
                new[]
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
                    DigitalPowerUpStatesEnum.Tristate,
                });

            // Power-up support and the discovery flags match the PCI entry. The reset and
            // self-test modes are stored as int casts of their enums, and the reset mode type is
            // fully qualified because its namespace is not imported.
            builder.SetValue(catalogProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(catalogProcess, DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware));
            builder.SetValue(catalogProcess, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestMode.Internal));
            builder.SetValue(catalogProcess, DiscoverySymbols.SupportsSelfCalibration, true);

            // bus
            moduleHelper.AddModuleConnector(catalogProcess, new SlotConnectorInfo(
                "PXI",
                (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));

            // The first accessory slot, Connector0 at position 0, accepts six accessory names, one
            // more than the second slot. The bus connector added just above uses the explicit
            // XName conversion, which parses the {namespace}localname form.
            moduleHelper.AddAccessorySlot(
                catalogProcess,
                "Connector0",
                0,
                new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" },
                LocalizedStrings.Connector0);

            // The second accessory slot, Connector1 at position 1, takes the same five accessory
            // names as the PCI entry's single slot and its own localized label.
            moduleHelper.AddAccessorySlot(
                catalogProcess,
                "Connector1",
                1,
                new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" },
                LocalizedStrings.Connector1);
        }

        #endregion
    }
}

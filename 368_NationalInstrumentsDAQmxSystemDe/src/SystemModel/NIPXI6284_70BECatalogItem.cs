/*
 * Describes a PXI multifunction I/O module to a catalog in the same way as the PCI item.
 * Attributes export the class and tie it to a device hardware identifier, two license identifiers
 * and a PXI hybrid connector catalog item; Build writes the rest onto a root node. Build gets a
 * module helper from the builder and creates the root. It then sets soft front panel, DAQmx
 * channel, port, line and power-up values plus reset, self-test and self-calibration values
 * through builder.SetValue. Last, it uses the helper again to add a PXI slot connector and two
 * accessory slots. Unlike the PCI item, it publishes no analog output channels, and port0 has 32
 * lines instead of 8.
 */
using System.ComponentModel.Composition;
using NationalInstruments;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents a catalog item for the NIPXI6284_70BE.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6284_70BECatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(NationalInstruments.SystemModel.HardwareIdentifierScope.Device, 0x1093, 0x70BE)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Supported)]
    public class NIPXI6284_70BECatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>, ICatalogItemExport
    {
        // Every value comes from literals, so each call writes the same content. The helper and
        // root created first are used by every later step, and the connector and accessory slots
        // are added only after all SetValue calls.
        public void Build(ICatalogItemBuilder builder)
        {
            #region HighLevelHelper

            // The same helper instance later adds the PXI connector and both accessory slots.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument matches the local part of Name below ("NIPXI6284_70BE"). The kind
            // is MSeriesPXIModuleKind, with a PXI-specific display string.
            var root = highLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6284_70BE", null, 1);

            #endregion
            // Six entries with no AnalogOutput panel, consistent with this item setting no
            // AOChannels value.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            #region DAQmx symbols
            // Thirty-two names, ai0 through ai31, in ordinal string order. ai1 is followed by ai10
            // to ai19, then ai2 and ai20 to ai29, then ai3, ai30 and ai31, and finally ai4 to ai9.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, new[]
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
            // Fourteen internal channel names in the pattern _a_vs_b, sorted as strings.
            // _PXI_SCXIbackplane_vs_aignd comes first because uppercase P sorts before lowercase a
            // in ordinal comparison. Compared with the PCI item, this list adds that entry and has
            // no _ao entries.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIInternalChannels, new[]
            {
                "_PXI_SCXIbackplane_vs_aignd",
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
                "_calref_vs_calSrcHi",
            });
            // Counter input has two channels; the counter output list below adds freqout as a
            // third name.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
                "ctr1",
            });
            // Same three counter output names as the PCI item.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
                "ctr1",
                "freqout",
            });
            // Forty-eight lines: port0 has 32 (line0 to line31), and port1 and port2 have 8 each.
            // The port0 entries are in string order, so line10 to line19 follow line1.
            // DigitalPowerUpStateLines lists the same names in numeric order instead.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new[]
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
            // Three ports, matching the prefixes in the line lists even though port0 is four times
            // wider than the others.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });
            // Identical to DILines entry for entry, including the string ordering of port0.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new[]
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
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });
            // Holds the same 48 names as DOLines, but with port0 in numeric order, line0 to
            // line31, so position k here is not always the same line as position k in DOLines. For
            // example, position 2 is port0/line2 here and port0/line10 there. Only the set of
            // names matches between the two lists.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, new[]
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
            // Holds 48 Tristate values, one per entry in DigitalPowerUpStateLines. Keep the two
            // counts equal when either list changes. Because every value is the same, the order of
            // the lines does not change the content.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, new[]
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
            // Set to true alongside the two 48-entry power-up lists above.
            builder.SetValue<bool>(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            #endregion
            #region Hardware Symbols
            // Same reset, self-test and self-calibration values as the PCI item.
            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, true);
            #endregion
            #region Pxi Connectors
            // Adds one module connector named PXI. Its type is given in {namespace}local form,
            // which XName.Get parses into a namespace and the local name PxiHybridConnector. The
            // class attributes separately reference a PXI hybrid connector catalog item.
            highLevelHelper.AddModuleConnector(root,
                                                new SlotConnectorInfo("PXI"
                                                                            , XName.Get("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"))
                                                );
            #endregion

            #region Accessory Connection

                // Connector0 accepts six accessory names: the five the PCI item lists, plus "TB
                // Requires PXI VHDCI", which Connector1 does not list.
                highLevelHelper.AddAccessorySlot(
                    root,
                    "Connector0",
                    0,
                    new[]
                    {
                        "68-Pin TB",
                        "68-Pin SC",
                        "Base 68-Pin BNC",
                        "Extended 68-Pin BNC",
                        "68-Pin MIO16",
                        "TB Requires PXI VHDCI",
                    },
                    LocalizedStrings.Connector0);

            
                // Second slot at index 1, with its own localized label. Indexes 0 and 1 tell the
                // two slots apart, and each is added by a separate call.
                highLevelHelper.AddAccessorySlot(
                    root,
                    "Connector1",
                    1,
                    new[]
                    {
                        "68-Pin TB",
                        "68-Pin SC",
                        "Base 68-Pin BNC",
                        "Extended 68-Pin BNC",
                        "68-Pin MIO16",
                    },
                    LocalizedStrings.Connector1);

            #endregion
        }

        /// <summary>
        /// Gets the catalog item name
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6284_70BE", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}

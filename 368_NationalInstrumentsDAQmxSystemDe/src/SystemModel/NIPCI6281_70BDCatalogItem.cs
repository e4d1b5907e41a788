/*
 * Describes one multifunction I/O device model to a catalog. The class attributes export the class
 * and tie it to a device hardware identifier and a license identifier; Build fills in everything
 * else. Build asks the builder for a module helper and creates a root node with it. It then writes
 * each property onto that root through builder.SetValue, keyed by a symbol: supported soft front
 * panels, DAQmx channel, port and line names, digital power-up states, and reset, self-test and
 * self-calibration values. Finally it adds one accessory slot through the helper. The static Name
 * gives the item's qualified name, whose local part matches the string passed to CreateRoot.
 */
using System.ComponentModel.Composition;
using NationalInstruments;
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
    /// Represents a catalog item for the NIPCI6281_70BD.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6281_70BDCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(NationalInstruments.SystemModel.HardwareIdentifierScope.Device, 0x1093, 0x70BD)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Supported)]
    public class NIPCI6281_70BDCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>, ICatalogItemExport
    {
        /// <summary>
        /// Holds no state of its own: every value it writes comes from the literals below, so each
        /// call hands the builder the same content. The root must be created before any SetValue
        /// call, because every later call targets it.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            #region HighLevelHelper

            // The helper comes from the builder and is used twice: here to create the root, and at
            // the end to add the accessory slot.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument matches the local part of the Name field below
            // ("NIPCI6281_70BD"). The second is the localized display text for a multifunction I/O
            // device.
            var root = highLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6281_70BD", null, 1);

            #endregion
            // Includes AnalogOutput, matching the AO channels published below; the PXI item omits
            // both the panel and the AO channels.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            #region DAQmx symbols
            // Sixteen names, ai0 through ai15, kept in ordinal string order rather than numeric
            // order, so ai10 to ai15 sit between ai1 and ai2. A new entry goes where string
            // sorting puts it to keep that order.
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
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
                "ai8",
                "ai9",
            });
            // Fifteen internal channel names in the pattern _a_vs_b, sorted as strings.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIInternalChannels, new[]
            {
                "_ai0_vs_calSrcHi",
                "_ai8_vs_calSrcHi",
                "_aignd_vs_aignd",
                "_aignd_vs_aisense",
                "_aignd_vs_aisense2",
                "_aignd_vs_calSrcHi",
                "_ao0_vs_aognd",
                "_ao1_vs_aognd",
                "_boardTempSensor_vs_aignd",
                "_calSrcHi_vs_aignd",
                "_calSrcHi_vs_calSrcHi",
                "_calSrcLo_vs_aignd",
                "_calSrcMid_vs_aignd",
                "_calref_vs_aignd",
                "_calref_vs_calSrcHi",
            });
            // Two analog output channels; the internal list above has matching _ao0_vs_aognd and
            // _ao1_vs_aognd entries.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, new[]
            {
                "ao0",
                "ao1",
            });
            // Counter input has two channels, while the counter output list below adds freqout as
            // a third name, so the two lists are not interchangeable.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
                "ctr1",
            });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
                "ctr1",
                "freqout",
            });
            // Twenty-four lines, three ports of eight, from port0/line0 to port2/line7. With
            // single-digit line numbers, string order and numeric order coincide here.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new[]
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
                "port2/line7",
            });
            // The port names match the prefixes used in the line lists.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });
            // Identical to DILines entry for entry.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new[]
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
                "port2/line7",
            });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });
            // Lists the same 24 names in the same order as DOLines.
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
            // Holds one Tristate value per entry in DigitalPowerUpStateLines: 24 values for 24
            // lines. Keep the two counts equal when either list changes.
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
            });
            // Set to true alongside the two power-up lists above.
            builder.SetValue<bool>(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            #endregion
            #region Hardware Symbols
            // Reset and self-test modes are given as the integer 1, and self-calibration is a
            // plain flag; the PXI item sets the same three values.
            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, true);
            #endregion

            #region Accessory Connection

                // Adds one accessory slot named Connector0 at index 0, with five accessory type
                // names and a localized label. This last step relies on the root created above.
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
                    },
                    LocalizedStrings.Connector0);

            #endregion
        }

        /// <summary>
        /// Gets the catalog item name
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6281_70BD", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}

/*
 * Builds the catalog entry for a PCI-bus multifunction I/O device through the builder passed to
 * Build. Build first gets the module helper and creates the root entry. It then attaches each
 * capability to that root with builder.SetValue: soft front panels, analog input and internal
 * channels, counters, three 8-line digital ports for input, output and power-up state, and
 * discovery flags for reset, self-test and self-calibration. Finally it adds one accessory slot.
 * The root returned by CreateRoot is the only state the steps share, so every later call depends
 * on it being created first.
 */
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for the NIPCI-6250 device.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6250_70B4CatalogItem), AccessModifier = CatalogAccessModifier.Catalog)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })] // DAQmx Base, DAQmx Module
    [WithHardwareDetectionMetadata(HardwareDetection.Detected)]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 0x1093, 0x70B4)]
    public class NIPCI6250_70B4CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        /// <summary>
        /// Name for the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6250_70B4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        #region ICatalogItemBuilder Members

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is taken from the builder and used for the structural calls, root
            // creation and the accessory slot. Plain values are written through builder.SetValue
            // directly.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Creates the root using the PCI module kind name and a localized display name. The
            // third argument repeats the local name held in the Name field. No identifier is
            // given, and the device takes one slot. Every SetValue below targets the returned
            // catalogProcess.
            var catalogProcess = moduleHelper.CreateRoot(
                MSeriesPCIModuleKind.Name,
                LocalizedStrings.MultifunctionIODevice,
                "NIPCI6250_70B4",
                identifier: null,
                numberOfSlotsTaken: 1);

            // Soft front panels are named by full type-name strings. No analog output panel is
            // listed, which matches the absence of any AOChannels value in this build.
            builder.SetValue(
                catalogProcess,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[]
                {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"
                });

            // Sixteen analog input names, ai0 to ai15, are kept in ordinal string order. That is
            // why ai10 to ai15 sit between ai1 and ai2. To keep this order, a new name goes where
            // string sorting puts it, not where its number would.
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
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
                "ai8",
                "ai9",
            });

            // Internal channels pair two signals joined by _vs_ behind a leading underscore, for
            // example _calref_vs_aignd. They are also in ordinal order, so the uppercase S in
            // _calSrcHi sorts before the lowercase r in _calref.
            builder.SetValue(catalogProcess, DAQmxSymbols.AIInternalChannels, new[]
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
                "_calref_vs_calSrcHi",
            });

            // Both counters serve as input channels here. The output list below repeats them and
            // adds freqout, so it is a superset of this one.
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

            // Digital input lines are written as port/line paths: three ports of eight lines, 24
            // names. Because line numbers stay between 0 and 7, string order and numeric order
            // coincide here.
            builder.SetValue(catalogProcess, DAQmxSymbols.DILines, new[]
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

            // The port names match the prefixes used in the line paths above.
            builder.SetValue(catalogProcess, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });

            // These are the same 24 paths, in the same order, as the input lines, so each line is
            // listed for both directions.
            builder.SetValue(catalogProcess, DAQmxSymbols.DOLines, new[]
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

            builder.SetValue(catalogProcess, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });

            // These are the lines whose power-up state is described. It is again the same 24 paths
            // in the same order as the input and output lists.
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

            // There is one Tristate value for each of the 24 lines just set, so the two arrays
            // have equal length and match by position. Adding or removing a line means editing
            // both arrays.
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
                });

            // Marks power-up state as supported, to go with the line and state arrays set just
            // before.
            builder.SetValue(catalogProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset and self-test modes are stored as int casts of their enum values, not as
            // the enum types. The reset mode type is fully qualified because its namespace is not
            // among the using directives.
            builder.SetValue(catalogProcess, DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware));
            builder.SetValue(catalogProcess, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestMode.Internal));
            builder.SetValue(catalogProcess, DiscoverySymbols.SupportsSelfCalibration, true);

            // Adds one accessory slot named Connector0 at position 0. It takes five accepted
            // accessory names and a localized label.
            moduleHelper.AddAccessorySlot(
                catalogProcess,
                "Connector0",
                0,
                new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" },
                LocalizedStrings.Connector0);
        }

        #endregion
    }
}

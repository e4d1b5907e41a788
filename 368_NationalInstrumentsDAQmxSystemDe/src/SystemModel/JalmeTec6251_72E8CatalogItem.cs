/*
 * Describes one PXIe multifunction I/O module for the catalog. Build gets the module high-level
 * helper, creates the module root with it, and attaches fixed property values to that root by
 * symbol. It then adds a PXIe slot connector and one accessory slot. Unlike the USB device, the
 * root is created with an extra numeric argument, and the connector is added through the module
 * helper from a SlotConnectorInfo. The static Name field holds the same local name that is passed
 * to CreateRoot.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The license identifier is supplied as a one-element array, and the export sets no access
    /// modifier; the module metadata links the item to PxiePeripheralConnectorCatalogItem with the
    /// two numbers given.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(JalmeTec6251_72E8CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 29416)]
    [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.DetectableByPlugAndPlay)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec6251_72E8CatalogItem : ICatalogItemExport<MSeriesPXIeModuleKind>
    {
        // Root creation has to come first, because every later call takes the root.
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is typed by MSeriesPXIeModuleKind.Name with a localized PXI module label;
            // the third argument matches the local part of the static Name field.
            var root = moduleHighLevelHelper.CreateRoot(MSeriesPXIeModuleKind.Name, Resources.LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6251_72E8", null, 1);

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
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

            // The 16 analog input names ai0 to ai15 are in ordinal string order, so ai10 through
            // ai15 come before ai2.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[]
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

            // Internal channels are in ordinal order, and _PXI_SCXIbackplane_vs_aignd sorts first
            // because uppercase P sorts before lowercase a; there is one _aoN_vs_aognd entry for
            // each of the two output channels.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[]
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
                "_boardTempSensor_vs_aignd",
                "_calSrcHi_vs_aignd",
                "_calSrcHi_vs_calSrcHi",
                "_calSrcLo_vs_aignd",
                "_calSrcMid_vs_aignd",
                "_calref_vs_aignd",
                "_calref_vs_calSrcHi"
            });

            // Only two analog outputs exist here, against four on the USB device.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[]
            {
                "ao0",
                "ao1"
            });

            // Counters ctr0 and ctr1 appear in both the counter input list and the counter output
            // list.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
                "ctr1"
            });

            // Counter output adds freqout, which has no counter input entry.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            });

            // There are 24 lines, 8 on each of three ports; every line number is a single digit,
            // so ordinal and numeric order are the same.
            builder.SetValue(root, DAQmxSymbols.DILines, new[]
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

            // Each port named here is the prefix of the lines above.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });

            // The output lines repeat the same 24 names in the same order as the input lines.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[]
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

            builder.SetValue(root, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });

            // The power-up state lines repeat the same 24 names in the same order.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[]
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

            // There are 24 states, equal in count to the power-up state lines, and all are
            // Tristate.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[]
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
                DigitalPowerUpStatesEnum.Tristate
            });

            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // The reset and self-test modes are stored as int casts of the enum defaults.
            builder.SetValue(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, (int)DiscoveryResetModes.Default);
            builder.SetValue(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, (int)DiscoverySelfTestModes.Default);
            // Self-calibration support is stored as a plain boolean.
            builder.SetValue(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);

            // Rather than building a connector through a separate helper, the module helper adds a
            // slot connector described by the PXIe label and the expanded XML name of the PXIe
            // peripheral connector.
            moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));

            // There is a single accessory slot, Connector0 at index 0. It accepts the same five
            // 68-pin names as the USB device plus a sixth entry, TB Requires PXI VHDCI.
            moduleHighLevelHelper.AddAccessorySlot(root, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
        }

        /// <summary>
        /// The standard xml name for this device.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec6251_72E8", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}

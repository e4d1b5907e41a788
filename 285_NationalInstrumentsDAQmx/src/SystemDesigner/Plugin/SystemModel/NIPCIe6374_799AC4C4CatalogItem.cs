/*
 * Describes one PCIe multifunction device to the system model when the catalog calls Build. Build
 * asks the builder for a module helper, creates the device's root process under the XSeries PCIe
 * module kind, and then attaches fixed properties to that process with SetValue: soft front
 * panels, analog and counter channels, digital lines and ports, power-up states and maintenance
 * capabilities. It ends by adding one accessory connector slot through the same helper. No state
 * is kept between calls; every value is a literal.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents the <see cref="ICatalogItem"/> for the NIPCIe6374_799AC4C4 PCIe device.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe6374_799AC4C4CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 4243, 2040186052)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIPCIe6374_799AC4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {
        /// <summary>
        /// The name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6374_799AC4C4", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the model according to the given builder.
        /// </summary>
        /// <param name="builder">The builder used to build the system model.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This one helper is used twice: here to create the root process, and again after a
            // cast to add the accessory slot at the end.
            IModuleHighLevelHelper rootModuleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later SetValue targets this process, so it must be created first. The third
            // argument repeats the local name of Name, so a rename should change both.
            IProcess process = rootModuleHighLevelHelper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6374_799AC4C4", null, 1);

            // Set support for new SFPs
            builder.SetValue(process, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                            "NationalInstruments.InstrumentFramework.AnalogInput",
            "NationalInstruments.InstrumentFramework.AnalogOutput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterOutput",
            "NationalInstruments.InstrumentFramework.DigitalInput",
            "NationalInstruments.InstrumentFramework.DigitalOutput",
            });

            // Four analog input channel names, ai0 through ai3.
            builder.SetValue(process, DAQmxSymbols.AIChannels, new[]
            {
                "ai0",
 "ai1",
 "ai2",
 "ai3",
            });

            // Two analog output channels, ao0 and ao1.
            builder.SetValue(process, DAQmxSymbols.AOChannels, new[]
            {
                "ao0",
 "ao1",
            });
            // Counter input lists the four counters ctr0 to ctr3.
            builder.SetValue(process, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
 "ctr1",
 "ctr2",
 "ctr3",
            });
            // Counter output reuses the same four counter names and adds freqout, so this list has
            // 5 entries against 4 for counter input.
            builder.SetValue(process, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
 "ctr1",
 "ctr2",
 "ctr3",
 "freqout",
            });
            // Lines are named port/line: three ports of eight lines give 24 entries, port0/line0
            // through port2/line7.
            builder.SetValue(process, DAQmxSymbols.DILines, new[]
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
            // The port names are exactly the prefixes used in the line names above, port0 to
            // port2.
            builder.SetValue(process, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
            "port1",
            "port2",
            });
            // The same 24 names as the input lines, in the same order.
            builder.SetValue(process, DAQmxSymbols.DOLines, new[]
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
            // The same three ports as the input ports.
            builder.SetValue(process, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
            "port1",
            "port2",
            });
            // The lines whose power-up state is set: the same 24 names in the same order as the
            // digital lines, written on one line.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new[]
            { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // One state per entry of the list above, 24 values, all Tristate. The two arrays have
            // equal length, so adding or removing a line means editing both.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are each set to the literal 1; self-calibration is flagged
            // as supported.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // An explicit cast rather than a second helper request: it assumes the module helper
            // also implements the accessory connector interface and throws InvalidCastException at
            // run time if it does not.
            IAccessoryConnectorHighLevelHelper accessoryConnectorHelper = (IAccessoryConnectorHighLevelHelper)rootModuleHighLevelHelper;
            // Adds a single slot named Connector0 that accepts six accessory names, from 68-Pin TB
            // to TB Requires PXI VHDCI, with a localized label.
            accessoryConnectorHelper.AddAccessorySlot(process, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
        }
    }
}

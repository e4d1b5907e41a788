/*
 * Registers a catalog entry for a PCI Express digital I/O device and describes it when Build is
 * called. Build creates the root element through a module helper, unlike the USB device, which
 * uses a device helper. It then sets digital input and output lines and ports on that element,
 * along with a per-line power-up state list, its logic family and discovery flags. No connectors
 * or accessory slots are added. Every value is a literal, and the line lists here are in numeric
 * order.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The license and hardware identifier metadata are values that Build does not read.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPCIe6537_72A7CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 29351)]
    [WithHardwareDetectionMetadata(HardwareDetection.NISpecificDetection)]
    public class NIPCIe6537_72A7CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        /// <summary>
        /// The XName of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6537_72A7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the catalog item describing the NIPCIe-6537 Digital I/O Device.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is used only for this call, so it is not kept. CreateRoot takes the
            // digital I/O PCI module kind, the localized display name, and the identifier that
            // matches the local name of Name.
            var device = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCIe6537_72A7", null);

            // Only digital panels are listed, since the device sets no analog or counter channels.
            builder.SetValue<IEnumerable<string>>(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
              "NationalInstruments.InstrumentFramework.DigitalInput",
              "NationalInstruments.InstrumentFramework.DigitalOutput",
            });

            // There are 38 input lines: eight on each of port0 to port3 and six on port4,
            // port4/line0 to port4/line5.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DILines, new string[]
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
                "port3/line0",
                "port3/line1",
                "port3/line2",
                "port3/line3",
                "port3/line4",
                "port3/line5",
                "port3/line6",
                "port3/line7",
                "port4/line0",
                "port4/line1",
                "port4/line2",
                "port4/line3",
                "port4/line4",
                "port4/line5"
            });

            // Besides the five plain ports, this list holds port0_16, port0_32 and port2_16. None
            // of these three names is used as a prefix in the line lists.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DIPorts, new string[]
            {
                "port0",
                "port0_16",
                "port0_32",
                "port1",
                "port2",
                "port2_16",
                "port3",
                "port4"
            });

            // The output lines are the same 38 entries, in the same order, as the input lines.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOLines, new string[]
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
                "port3/line0",
                "port3/line1",
                "port3/line2",
                "port3/line3",
                "port3/line4",
                "port3/line5",
                "port3/line6",
                "port3/line7",
                "port4/line0",
                "port4/line1",
                "port4/line2",
                "port4/line3",
                "port4/line4",
                "port4/line5"
            });

            // The output ports repeat the eight input port names, including the three suffixed
            // ones.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOPorts, new string[]
            {
                "port0",
                "port0_16",
                "port0_32",
                "port1",
                "port2",
                "port2_16",
                "port3",
                "port4"
            });

            // The power-up lines list the same 38 lines, in the same order, as the input and
            // output lists.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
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
                "port3/line0",
                "port3/line1",
                "port3/line2",
                "port3/line3",
                "port3/line4",
                "port3/line5",
                "port3/line6",
                "port3/line7",
                "port4/line0",
                "port4/line1",
                "port4/line2",
                "port4/line3",
                "port4/line4",
                "port4/line5"
            });

            // A 3.3 V logic family is set for the power-up states, and a flag set further down
            // marks this setting as supported.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStateLogicFamily, DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);

            // There are 38 Tristate values, one for each power-up line, so the two lists have
            // equal length. Changing the line list means changing this one too.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(device, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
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
                DigitalPowerUpStatesEnum.Tristate
            });

            // Both power-up flags are turned on, matching the logic family and state lists above,
            // whereas the USB multifunction device sets only the state flag.
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, true);
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is off, as it is for the NI 9411 module.
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}

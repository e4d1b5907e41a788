/*
 * Registers a catalog entry of kind DigitalIOPCIModuleKind and builds its definition when Build
 * runs. Build creates the root through a module helper with one negotiable interrupt. It then sets
 * on that root the digital input and output soft front panels and matching input and output line
 * and port lists. It also sets the power-up lines, states and logic family with their support
 * flags, plus the reset, self-test and self-calibration properties. No analog or counter channels
 * and no connectors are added.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exports a definition of the PCIe-6537 Digital IO device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCIe6537_72A7CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x72A7)]
    [WithHardwareDetectionMetadata(HardwareDetection.DriverOnly)]
    public class NIPCIe6537_72A7CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        /// <summary>
        /// Builds the specified <paramref name="builder" />.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var halHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every SetValue below takes this root. negotiableInterruptCount is 1 and
            // hardwareIdentifier is null.
            var hardwareDefinition = halHelper.CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCIe6537_72A7", hardwareIdentifier: null, negotiableInterruptCount: 1);

            // Only digital input and output panels are listed, in line with the definition holding
            // only digital lines and ports.
            builder.SetValue(hardwareDefinition, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });


            #region Physical channel definitions

            builder.SetValue(hardwareDefinition, DAQmxSymbols.DILines, new string[] {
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
                    "port4/line5",
                });


            // Eight port names. Five of them are port0 to port4, the prefixes used in the line
            // list. The other three are port0_16, port0_32 and port2_16, which have no lines
            // listed under those names. In text order, each underscored name sits right after its
            // base port.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.DIPorts, new string[] {
                    "port0",
                    "port0_16",
                    "port0_32",
                    "port1",
                    "port2",
                    "port2_16",
                    "port3",
                    "port4",
                });


            // The same 38 lines as DILines, in the same order, so every line is listed for both
            // input and output.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.DOLines, new string[] {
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
                    "port4/line5",
                });


            // The same eight ports as DIPorts, including the three underscored names.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.DOPorts, new string[] {
                    "port0",
                    "port0_16",
                    "port0_32",
                    "port1",
                    "port2",
                    "port2_16",
                    "port3",
                    "port4",
                });
            #endregion

            #region Power-up definitions

            // The same 38 lines again, in the same order as the input and output lists. This list
            // is kept separately, so a change to the line set has to be repeated in each list.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {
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
                "port4/line5",
            });


            // One logic family value for the whole device rather than one per line. Its support
            // flag is set further down.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.DigitalPowerUpStateLogicFamily, DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);


            // Holds 38 Tristate values, which equals the count of the power-up line list just set.
            // Changing the length of one without the other leaves the counts unequal.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {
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


            // Marks the power-up logic family set above as supported for this device.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, true);


            // Marks per-line digital power-up states as supported for this device.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            #endregion

            // Reset and self-test modes are stored as int casts of the SoftwareOnly enum values.
            builder.SetValue(hardwareDefinition, DiscoverySymbols.SupportedResetModes, (int)ResetMode.SoftwareOnly);
            builder.SetValue(hardwareDefinition, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.SoftwareOnly);
            // Self-calibration is reported as not supported.
            builder.SetValue(hardwareDefinition, DiscoverySymbols.SupportsSelfCalibration, false);
        }

        /// <summary>
        /// The name of the resource.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get(CatalogNames.NIPCIe6537_72A7CatalogItemName, CatalogNames.Namespace);
    }
}

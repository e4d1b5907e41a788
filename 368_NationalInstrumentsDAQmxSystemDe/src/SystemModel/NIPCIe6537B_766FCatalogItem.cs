/*
 * Describes one PCI Express digital I/O device to the system catalog, which finds the class
 * through its export attribute. The other attributes give one license requirement, a PCI hardware
 * identifier and hardware detection. Build creates the root process with the module helper, then
 * attaches fixed values for soft front panels, digital input and output lines and ports, power-up
 * settings, and reset, self-test and self-calibration support. The values match the neighbouring
 * PCIe item's; only the class name, export name and hardware identifier differ.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item export for 'NI PCIe-6537B'
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe6537B_766FCatalogItem))]
    [PartMetadata(SystemManagerAttributes.MetadataLicenseRequirementIdentifierLabel, LicenseConstants.LicenseIdDaqFullLicenseIdentifier)]
    [WithHardwareIdentifierMetadata((uint)HardwareIdentifierType.Pci, 0x1093, 0x766f)]
    [WithHardwareDetectionMetadata]
    public class NIPCIe6537B_766FCatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        /// <summary>
        /// The unique XName of this catalog item's export
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6537B_766F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is used only once, so the call is chained. DigitalIOPCIModuleKind is
            // passed, the same type as the interface's generic argument. The third argument
            // repeats the local part of Name, so both must change together.
            IProcess root = builder.GetHighLevelHelper<IModuleHighLevelHelper>()
                .CreateRoot(DigitalIOPCIModuleKind.Name,
                            Resources.LocalizedStrings.DigitalIODevice,
                            "NIPCIe6537B_766F",
                            null,
                            1);

            // Input and output soft front panels are both listed, in line with the DI and DO lists
            // set below.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // 38 line names: line0 to line7 on each of port0 to port3, then line0 to line5 on
            // port4.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });
            // Eight port names, including port0_16, port0_32 and port2_16 alongside port0 to
            // port4. The output port list below is the same.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });
            // Same 38 names as the input lines, so each line is available for both input and
            // output.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });
            // The power-up lines are the same 38 names as the I/O lines.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLogicFamily, DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);
            // Every entry here is Tristate. It is set next to the power-up line list, so edits to
            // those lines should be checked against this array.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, });
            // These support flags are true, to go with the power-up logic family and states set
            // just above.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, true);
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset and self-test enums are stored as int values through a cast.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)(SupportedResetModes.ResetInCurrentThread));
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(SupportedSelfTestModes.SelfTestInCurrentThread));
            // Self-calibration is reported as unsupported. Reset and self-test are the only
            // discovery operations marked as supported.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}

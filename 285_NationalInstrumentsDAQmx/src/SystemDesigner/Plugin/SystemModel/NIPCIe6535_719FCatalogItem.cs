/*
 * Builds the catalog description of a digital I/O PCI device. Build creates the root process of
 * DigitalIOPCIModuleKind through the module helper. It then attaches, through builder.SetValue,
 * line and port names for input and output, power-up state data and discovery capabilities. Unlike
 * the C Series items in this folder, it adds no module connector and has no WithModuleMetadata
 * attribute, so nothing here places the device in a slot. The class attributes carry the export,
 * license and hardware-identifier metadata.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exported Catalog Item for NI PCIe-6535 (719F)
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]  { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPCIe6535_719FCatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 29087)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class NIPCIe6535_719FCatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
		/// <summary>
        /// Namespace-qualified name for this attributed file.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6535_719F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Builds the catalog item using the provided catalog item builder.
        /// </summary>
        /// <param name="builder">The catalog item builder instance.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is used only once, so it is not stored. The returned process is the
            // target of every SetValue below, so this call must come first.
            IProcess instanceOfNIPCIe6535_719F = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCIe6535_719F");

            // Two soft front panels are offered, one for digital input and one for digital output,
            // matching the separate DI and DO lists that follow.
            builder.SetValue(instanceOfNIPCIe6535_719F, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" } );

            // There are 38 line names. Port0 through port3 each have line0 to line7, making 32,
            // and port4 adds line0 to line5, making 6.
            builder.SetValue(instanceOfNIPCIe6535_719F, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });

            // Eight port names are listed: the five plain ports port0 to port4 and three suffixed
            // names, port0_16, port0_32 and port2_16.
            builder.SetValue(instanceOfNIPCIe6535_719F, DAQmxSymbols.DIPorts, new[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });
            
            // The output lines repeat DILines entry for entry, so a change to the line set has to
            // be made in both lists.
            builder.SetValue(instanceOfNIPCIe6535_719F, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });

            // The output ports likewise repeat DIPorts exactly.
            builder.SetValue(instanceOfNIPCIe6535_719F, DAQmxSymbols.DOPorts, new[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });

            // The same 38 lines appear again, this time naming the lines that take a power-up
            // state.
            builder.SetValue(instanceOfNIPCIe6535_719F, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });

            // A single logic family, 3.3 V, is given for the whole device rather than per line.
            builder.SetValue(instanceOfNIPCIe6535_719F, DAQmxSymbols.DigitalPowerUpStateLogicFamily, DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);

            // The power-up states are given as a positional array of enum values. Every entry is
            // Tristate, so all listed lines share that state.
            builder.SetValue(instanceOfNIPCIe6535_719F, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate } );

            // This flag and the next mark the power-up logic family and the power-up states as
            // supported, matching the values supplied above.
            builder.SetValue(instanceOfNIPCIe6535_719F, DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, true);

            builder.SetValue(instanceOfNIPCIe6535_719F, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

			// Discovery settings: reset modes and self-test modes are both set to 1.
			builder.SetValue(instanceOfNIPCIe6535_719F, DiscoverySymbols.SupportedResetModes, 1);

			builder.SetValue(instanceOfNIPCIe6535_719F, DiscoverySymbols.SupportedSelfTestModes, 1);

			// Self-calibration is reported as not supported, and no connector follows, so Build
			// ends here.
			builder.SetValue(instanceOfNIPCIe6535_719F, DiscoverySymbols.SupportsSelfCalibration, false);

        }
    }
}

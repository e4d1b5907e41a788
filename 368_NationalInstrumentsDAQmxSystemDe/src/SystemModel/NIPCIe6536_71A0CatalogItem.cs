/*
 * Describes a PCIe digital I/O device to the system model so the catalog can offer it and match it
 * to detected hardware through the identifier and detection attributes on the class. Its Build
 * sets the same values as the PCIe-6535 item; only the class, root name, XML name and hardware
 * identifier differ. Build gets the module high-level helper from the builder and creates the root
 * process, which every later SetValue call then targets. Those calls fill in the soft front
 * panels, the digital line and port names, the power-up state setup, and the reset, self-test and
 * calibration modes.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Providers;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Provides the catalog item for an NI PCIe-6536.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe6536_71A0CatalogItem), AccessModifier = CatalogAccessModifier.NIFriend)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareIdentifierMetadata(1, 4243, 0x71A0)]
    public class NIPCIe6536_71A0CatalogItem :
        ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        /// <summary>
        /// Build function required by the ICatalogItem interface.
        /// This is where everything is initialized (properties, relationships, etc). that gives us the catalog item.
        /// </summary>
        /// <param name="builder">Model source value object that allows us to set all the properties.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This builds a root child process of model kind DigitalIOPCIModuleKind with the name NIPCIe6536_71A0.
            IProcess root = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name,
                LocalizedStrings.DigitalIODevice, "NIPCIe6536_71A0",
                    null,
                    1);

            // Specify which soft front panels can talk to this module.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Set digital lines and ports
            builder.SetValue(root, DAQmxSymbols.DILines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                "port1/line0","port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                "port2/line0","port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7",
                "port3/line0","port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7",
                "port4/line0","port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5"});
            // Eight input port names: port0 to port4 and three names with a numeric suffix. They
            // are listed by hand and do not follow from the line names above.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });
            // The output line list is identical to the input list. It holds 32 lines on port0 to
            // port3 (eight each) and six on port4, 38 in all. Edits meant for both directions need
            // to be made in both places.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                "port1/line0","port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                "port2/line0","port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7",
                "port3/line0","port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7",
                "port4/line0","port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5"});
            // Output ports mirror the input port names and their order.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });
            // These are the lines whose state at power-up can be configured. They are the same 38
            // names, ending at port4/line5.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                "port1/line0","port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                "port2/line0","port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7",
                "port3/line0","port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7",
                "port4/line0","port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5"});
            // The logic family is a single 3.3 V value for the whole device, not a per-line
            // setting.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLogicFamily, DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);
            // There are 38 Tristate entries, nine rows of four plus two, the same count as the
            // power-up line names just above. Change both lists together so their lengths stay
            // equal.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[] {
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
            });
            // Flags the logic family and power-up state settings just written as supported.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, true);
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as their int enum values.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ModuleResetModes.Reset);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)ModuleSelfTestModes.SelfTest);
            // No self-calibration. Unlike the C Series items, this Build ends without a slot
            // connector or FPGA content.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }

        /// <summary>
        /// Defines an XName that may be used to refer to this element from XML.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6536_71A0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}

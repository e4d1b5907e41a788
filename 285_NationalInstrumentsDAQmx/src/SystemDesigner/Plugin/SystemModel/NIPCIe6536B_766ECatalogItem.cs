/*
 * Registers a catalog entry for a digital I/O PCI device. Its attributes give hardware matching,
 * automatic detection and license identifiers, and unlike JalmeTec6535B_76A3CatalogItem it has no
 * module slot metadata. Build creates one root instance through an IModuleHighLevelHelper that is
 * fetched and used inline, then writes every property onto that root with builder.SetValue, so the
 * root has to be created first. The properties give 38 digital lines and eight port names for
 * input and output, power-up state settings for those lines, and reset, self-test and
 * self-calibration support. No connector is attached after the values are set.
 */
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.PlatformFramework;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Class for NIPCIe-6536.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe6536B_766ECatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 30318)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" } ) ]
    public class NIPCIe6536B_766ECatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        // Qualified name of this catalog item in the plugin's system model namespace; its local
        // part NIPCIe6536B_766E is the same string passed to CreateRoot, so the two have to be
        // kept in step.
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCIe6536B_766E", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the catalog item.
        /// </summary>
        /// <param name="builder">Catalog builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Create the root instance.
            var nIPCIe6536B_766E = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice,
                "NIPCIe6536B_766E", null, 1);

            // Two soft front panel identifiers, for digital input and digital output, are attached
            // to the root as a plain string array.
            builder.SetValue(nIPCIe6536B_766E, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {"NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
           
            // 38 input line names: eight lines each for port0 through port3 (32 names) and
            // port4/line0 to port4/line5, in port-then-line order; the explicit
            // IReadOnlyList<string> type argument fixes the type used for the call.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(nIPCIe6536B_766E, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DILines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5"});
            
            // Eight port names, the plain ports port0 to port4 together with port0_16, port0_32
            // and port2_16.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(nIPCIe6536B_766E, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DIPorts, new string[] {"port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4"});
            
            // Output lines are the same 38 names as the input lines, in the same order.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(nIPCIe6536B_766E, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5"});
            
            // Output ports are the same eight names as the input ports.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(nIPCIe6536B_766E, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOPorts, new string[] {"port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4"});
            
            // The lines whose power-up state can be configured are the same 38 names again.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(nIPCIe6536B_766E, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStateLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5"});
            
            // Power-up logic family is set to the 3.3 V member of
            // DigitalPowerUpStateLogicFamilyEnum.
            builder.SetValue(nIPCIe6536B_766E, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStateLogicFamily, DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);
            
            // Default power-up states for the lines; each element is Tristate.
            builder.SetValue(nIPCIe6536B_766E, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});
            
            // Declares the power-up logic family configurable, alongside the family value set
            // above.
            builder.SetValue(nIPCIe6536B_766E, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, true);
            
            // Declares per-line power-up state configurable, alongside the line list and state
            // array above.
            builder.SetValue(nIPCIe6536B_766E, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            
            // Reset support is written as the int value of HardwareResetMode.NonDestructiveReset
            // rather than as the enum.
            builder.SetValue(nIPCIe6536B_766E, DiscoverySymbols.SupportedResetModes, (int) (HardwareResetMode.NonDestructiveReset));
            
            // Self-test support is written as the int value of HardwareSelfTestMode.SelfTest.
            builder.SetValue(nIPCIe6536B_766E, DiscoverySymbols.SupportedSelfTestModes, (int) (HardwareSelfTestMode.SelfTest));
            
            // Self-calibration is reported as unsupported; this is the last value written, and
            // Build ends without adding any connector.
            builder.SetValue(nIPCIe6536B_766E, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}

/*
 * Registers a catalog entry for a digital I/O PXI module. The class attributes carry hardware
 * matching, automatic detection, a module slot and license identifiers. Build asks the builder for
 * an IModuleHighLevelHelper, creates one root instance through it, and then writes every property
 * onto that root with builder.SetValue, so the root has to exist before any value is set. The
 * values give 38 digital lines and eight port names for both input and output, power-up state
 * settings for those lines, and reset, self-test and self-calibration support. The same helper
 * finishes by attaching a PXI hybrid slot connector to the root.
 */
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.PlatformFramework;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Class for JalmeTec-6535.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec6535B_76A3CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 30371)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" } ) ]
    public class JalmeTec6535B_76A3CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
    {
        // Qualified name of this catalog item, built from the local name JalmeTec6535B_76A3 in the
        // plugin's system model namespace; the local part is the same string passed to CreateRoot
        // below, so renaming one without the other lets them disagree.
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("JalmeTec6535B_76A3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the catalog item.
        /// </summary>
        /// <param name="builder">Catalog builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept in a local because it is used twice: first to create the root and
            // again at the end of Build to add the module connector.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Create the root instance.
            var jalmeTec6535B_76A3 = helper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule,
                "JalmeTec6535B_76A3", null, 1);

            // Two soft front panel identifiers, one for digital input and one for digital output,
            // are stored on the root as a plain string array.
            builder.SetValue(jalmeTec6535B_76A3, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {"NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
           
            // Input lines run from port0/line0 to port3/line7 (four ports of eight lines, 32
            // names) plus port4/line0 to port4/line5, giving 38 names in port-then-line order; the
            // explicit IReadOnlyList<string> type argument makes the call use that type rather
            // than one inferred from the string[] argument.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(jalmeTec6535B_76A3, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DILines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5"});
            
            // Eight port names: the plain ports port0 to port4 plus port0_16, port0_32 and
            // port2_16; port4 is listed even though only six of its lines appear in the line
            // lists.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(jalmeTec6535B_76A3, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DIPorts, new string[] {"port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4"});
            
            // The output line list holds the same 38 names as the input list, so a change to one
            // list should be checked against the other.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(jalmeTec6535B_76A3, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5"});
            
            // Output ports repeat the eight input port names in the same order.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(jalmeTec6535B_76A3, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOPorts, new string[] {"port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4"});
            
            // The lines whose power-up state can be set are again the same 38 names as the input
            // and output line lists.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(jalmeTec6535B_76A3, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStateLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5"});
            
            // The power-up logic family is fixed at the 3.3 V member of
            // DigitalPowerUpStateLogicFamilyEnum.
            builder.SetValue(jalmeTec6535B_76A3, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStateLogicFamily, DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);
            
            // Default power-up state for the lines; every element of this array is Tristate.
            builder.SetValue(jalmeTec6535B_76A3, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});
            
            // Marks the power-up logic family as supported for this module, which goes with the
            // family value set above.
            builder.SetValue(jalmeTec6535B_76A3, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, true);
            
            // Marks per-line power-up state as supported, which goes with the line list and state
            // array set above.
            builder.SetValue(jalmeTec6535B_76A3, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            
            // Reset support is stored as the int value of HardwareResetMode.NonDestructiveReset,
            // not as the enum itself, so code reading it back works with the number.
            builder.SetValue(jalmeTec6535B_76A3, DiscoverySymbols.SupportedResetModes, (int) (HardwareResetMode.NonDestructiveReset));
            
            // Self-test support is likewise stored as the int value of
            // HardwareSelfTestMode.SelfTest.
            builder.SetValue(jalmeTec6535B_76A3, DiscoverySymbols.SupportedSelfTestModes, (int) (HardwareSelfTestMode.SelfTest));
            
            // Self-calibration is reported as not supported for this module.
            builder.SetValue(jalmeTec6535B_76A3, DiscoverySymbols.SupportsSelfCalibration, false);
            
            // Adds a slot connector named PXI whose type is the PxiHybridConnector name in the PXI
            // framework namespace; this matches the PxiHybridConnectorCatalogItem given in the
            // class's WithModuleMetadata attribute.
            helper.AddModuleConnector(jalmeTec6535B_76A3, new SlotConnectorInfo("PXI", System.Xml.Linq.XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }
}

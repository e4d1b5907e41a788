/*
 * Adds a PXI digital I/O module to the catalog, with attributes that publish the class and carry
 * license, hardware-identifier, detection and connector metadata. Build drives the whole model. It
 * takes a module helper from the given builder and creates a DigitalIOPXIModuleKind root. It then
 * stores the soft front panels, the digital line and port lists, the power-up settings and the
 * discovery settings on that root through builder.SetValue, and it adds a PXI connector at the
 * end. Apart from the names, this item differs from the one above only in the third
 * hardware-identifier argument.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// This class never reads the two license strings; they only travel as part metadata, and the
    /// same pair appears on each item here.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new object[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [ExportItemToCatalog(typeof(JalmeTec6537_72F9C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(1, 4243, 1928971460)]
    [global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(((global::NationalInstruments.SystemManagement.HardwareDetection)(0)))]
    [global::NationalInstruments.SystemModel.WithModuleMetadataAttribute(typeof(global::NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    public class JalmeTec6537_72F9C4C4CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalIOPXIModuleKind>
    {
        /// <summary>The XName of this catalog item.</summary>
        public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("JalmeTec6537_72F9C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>Build the model for an JalmeTec6537_72F9C4C4 module.</summary>
        public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {
            // This helper creates the root and adds the connector, while the builder itself stores
            // every property value.
            global::NationalInstruments.SystemModel.IModuleHighLevelHelper helper = builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IModuleHighLevelHelper>();
            // The identifier string, the local name of Name and the class suffix must all read
            // JalmeTec6537_72F9C4C4 for the root and the export to line up.
            global::NationalInstruments.SourceModel.IProcess module = helper.CreateRoot(DigitalIOPXIModuleKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.PXIDigitalIOModule, "JalmeTec6537_72F9C4C4", null, 1);

            // These soft front panel type names are plain strings, one for digital input and one
            // for digital output.
            builder.SetValue(module, (global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels), new[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // There are 38 line names: line0 to line7 on port0 through port3, which gives 32, and
            // line0 to line5 on port4, which gives 6. DOLines and DigitalPowerUpStateLines repeat
            // this list, so keep all three lists the same.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DILines), new global::System.Collections.Generic.List<string>() { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7","port3/line0","port3/line1","port3/line2","port3/line3","port3/line4","port3/line5","port3/line6","port3/line7","port4/line0","port4/line1","port4/line2","port4/line3","port4/line4","port4/line5" });
            // The eight port entries are port0 to port4 plus port0_16, port0_32 and port2_16 as
            // written, and the DOPorts list below is identical.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DIPorts), new global::System.Collections.Generic.List<string>() { "port0","port0_16","port0_32","port1","port2","port2_16","port3","port4" });
            // This separate list of output lines has the same 38 names as the input lines.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOLines), new global::System.Collections.Generic.List<string>() { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7","port3/line0","port3/line1","port3/line2","port3/line3","port3/line4","port3/line5","port3/line6","port3/line7","port4/line0","port4/line1","port4/line2","port4/line3","port4/line4","port4/line5" });
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOPorts), new global::System.Collections.Generic.List<string>() { "port0","port0_16","port0_32","port1","port2","port2_16","port3","port4" });
            // Every input and output line is listed again here as a line with a power-up state.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStateLines), new global::System.Collections.Generic.List<string>() { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7","port3/line0","port3/line1","port3/line2","port3/line3","port3/line4","port3/line5","port3/line6","port3/line7","port4/line0","port4/line1","port4/line2","port4/line3","port4/line4","port4/line5" });
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStateLogicFamily), DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);
            // Every value is Tristate. This list and DigitalPowerUpStateLines are separate
            // literals with no link between them, so adding a line means extending both.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStates), new global::System.Collections.Generic.List<DigitalPowerUpStatesEnum>() { DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported), true);
            // True here matches the power-up lines and states given above.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.IsDigitalPowerUpStateSupported), true);
            // The reset and self-test modes are integer literals, and SupportsSelfCalibration is
            // false, so self-calibration is not offered for this module.
            builder.SetValue(module, (global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes), 1);
            builder.SetValue(module, (global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes), 1);
            builder.SetValue(module, (global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration), false);

            // The connector is added only after all values are set, with slot name PXI and the
            // PxiHybridConnector XName from the Pxi framework namespace.
            helper.AddModuleConnector(module, new global::NationalInstruments.SystemModel.SlotConnectorInfo("PXI", global::System.Xml.Linq.XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }
}

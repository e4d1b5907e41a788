/*
 * Registers a PXI digital I/O module in the catalog and builds its model on demand. Attributes
 * export the class publicly and attach license, hardware-identifier, detection and
 * PxiHybridConnector module metadata. When the builder calls Build, a helper from that builder
 * creates the module root, builder.SetValue then stores each fixed property on it, and the helper
 * finally attaches a PXI slot connector. Besides the names, only the third hardware-identifier
 * argument differs from the next file in this document; DAQmxSymbols is reached through the
 * Plugin.SystemModel namespace.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// This class passes these two license identifier strings as metadata and never reads them; the
    /// other catalog items here carry the same pair.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new object[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [ExportItemToCatalog(typeof(JalmeTec6536_72F8C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(1, 4243, 1928905924)]
    [global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(((global::NationalInstruments.SystemManagement.HardwareDetection)(0)))]
    [global::NationalInstruments.SystemModel.WithModuleMetadataAttribute(typeof(global::NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    public class JalmeTec6536_72F8C4C4CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalIOPXIModuleKind>
    {
        /// <summary>The XName of this catalog item.</summary>
        public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("JalmeTec6536_72F8C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>Build the model for an JalmeTec6536_72F8C4C4 module.</summary>
        public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {
            // The helper comes from the builder passed in and is used only for CreateRoot and
            // AddModuleConnector; property values go through builder.SetValue.
            global::NationalInstruments.SystemModel.IModuleHighLevelHelper helper = builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IModuleHighLevelHelper>();
            // The identifier passed here must equal the local name of Name (JalmeTec6536_72F8C4C4),
            // or lookups by Name will not find this root.
            global::NationalInstruments.SourceModel.IProcess module = helper.CreateRoot(DigitalIOPXIModuleKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.PXIDigitalIOModule, "JalmeTec6536_72F8C4C4", null, 1);

            // Uses the same two type-name strings as the other items, covering digital input and
            // digital output.
            builder.SetValue(module, (global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels), new[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Thirty-eight names: port0 to port3 with eight lines each and port4 with line0 to
            // line5. The same names appear in DOLines and DigitalPowerUpStateLines, which must be
            // edited in step.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DILines), new global::System.Collections.Generic.List<string>() { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7","port3/line0","port3/line1","port3/line2","port3/line3","port3/line4","port3/line5","port3/line6","port3/line7","port4/line0","port4/line1","port4/line2","port4/line3","port4/line4","port4/line5" });
            // The port list mixes port0 to port4 with port0_16, port0_32 and port2_16, kept as
            // written; DOPorts repeats all eight.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DIPorts), new global::System.Collections.Generic.List<string>() { "port0","port0_16","port0_32","port1","port2","port2_16","port3","port4" });
            // A fresh list with the input line names, so input and output lines stay separate
            // values on the module.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOLines), new global::System.Collections.Generic.List<string>() { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7","port3/line0","port3/line1","port3/line2","port3/line3","port3/line4","port3/line5","port3/line6","port3/line7","port4/line0","port4/line1","port4/line2","port4/line3","port4/line4","port4/line5" });
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOPorts), new global::System.Collections.Generic.List<string>() { "port0","port0_16","port0_32","port1","port2","port2_16","port3","port4" });
            // Power-up state lines repeat the 38 line names, so each input and output line also
            // has a power-up entry here.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStateLines), new global::System.Collections.Generic.List<string>() { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7","port3/line0","port3/line1","port3/line2","port3/line3","port3/line4","port3/line5","port3/line6","port3/line7","port4/line0","port4/line1","port4/line2","port4/line3","port4/line4","port4/line5" });
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStateLogicFamily), DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);
            // Each element is Tristate. The code does not check this list against the 38 power-up
            // lines, so keep their counts in step by hand.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStates), new global::System.Collections.Generic.List<DigitalPowerUpStatesEnum>() { DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported), true);
            // Both support flags are true, matching the power-up data supplied above; turning them
            // off would leave that data set but unsupported.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.IsDigitalPowerUpStateSupported), true);
            // Reset and self-test values are literal integers that are not interpreted in this
            // code.
            builder.SetValue(module, (global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes), 1);
            builder.SetValue(module, (global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes), 1);
            builder.SetValue(module, (global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration), false);

            // The last step of Build attaches the PXI slot connector, using the PxiHybridConnector
            // XName in the Pxi framework namespace.
            helper.AddModuleConnector(module, new global::NationalInstruments.SystemModel.SlotConnectorInfo("PXI", global::System.Xml.Linq.XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }
}

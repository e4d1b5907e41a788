/*
 * Describes one PXI digital I/O module to the catalog. The class attributes export it as a public
 * catalog item and attach license, hardware-identifier, detection and module metadata, and Build
 * fills in its model when a builder calls it. Build gets a module helper from the builder and
 * creates a root process of DigitalIOPXIModuleKind. It then writes the module's fixed properties
 * onto that root with builder.SetValue and ends by adding a PXI slot connector. Every later call
 * targets the root returned by CreateRoot, so that call must come first, and every value set is a
 * literal.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// All three catalog items in this document carry these same two license identifier strings;
    /// this class passes them as metadata and never reads them.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new object[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [ExportItemToCatalog(typeof(JalmeTec6535_72F7C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(1, 4243, 1928840388)]
    [global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(((global::NationalInstruments.SystemManagement.HardwareDetection)(0)))]
    [global::NationalInstruments.SystemModel.WithModuleMetadataAttribute(typeof(global::NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    public class JalmeTec6535_72F7C4C4CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.DigitalIOPXIModuleKind>
    {
        /// <summary>The XName of this catalog item.</summary>
        public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("JalmeTec6535_72F7C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>Build the model for an JalmeTec6535_72F7C4C4 module.</summary>
        public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {
            // Only the root creation and the connector go through this helper; every property
            // value goes straight through builder.SetValue.
            global::NationalInstruments.SystemModel.IModuleHighLevelHelper helper = builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IModuleHighLevelHelper>();
            // Passes the kind's Name, the localized PXIDigitalIOModule text, the identifier, null
            // and 1; the returned process receives every SetValue below and the connector.
            global::NationalInstruments.SourceModel.IProcess module = helper.CreateRoot(DigitalIOPXIModuleKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.PXIDigitalIOModule, "JalmeTec6535_72F7C4C4", null, 1);

            // Two soft front panel type names are given as strings, one for digital input and one
            // for digital output, in line with the DI and DO lists that follow.
            builder.SetValue(module, (global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels), new[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Holds 38 names: line0 to line7 on each of port0 to port3, which gives 32, plus line0
            // to line5 on port4, which gives 6. The same list is repeated for DOLines and
            // DigitalPowerUpStateLines, so a change to the line set must be made in all three.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.DAQmxSymbols.DILines), new global::System.Collections.Generic.List<string>() { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7","port3/line0","port3/line1","port3/line2","port3/line3","port3/line4","port3/line5","port3/line6","port3/line7","port4/line0","port4/line1","port4/line2","port4/line3","port4/line4","port4/line5" });
            // Lists port0 to port4 together with port0_16, port0_32 and port2_16 as written;
            // DOPorts below holds the same eight entries.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.DAQmxSymbols.DIPorts), new global::System.Collections.Generic.List<string>() { "port0","port0_16","port0_32","port1","port2","port2_16","port3","port4" });
            // These are separate list instances with the same 38 names as DILines, so editing one
            // does not change the other.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.DAQmxSymbols.DOLines), new global::System.Collections.Generic.List<string>() { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7","port3/line0","port3/line1","port3/line2","port3/line3","port3/line4","port3/line5","port3/line6","port3/line7","port4/line0","port4/line1","port4/line2","port4/line3","port4/line4","port4/line5" });
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.DAQmxSymbols.DOPorts), new global::System.Collections.Generic.List<string>() { "port0","port0_16","port0_32","port1","port2","port2_16","port3","port4" });
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.DAQmxSymbols.DigitalPowerUpStateLines), new global::System.Collections.Generic.List<string>() { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7","port3/line0","port3/line1","port3/line2","port3/line3","port3/line4","port3/line5","port3/line6","port3/line7","port4/line0","port4/line1","port4/line2","port4/line3","port4/line4","port4/line5" });
            // Picks the 3.3 V member of the logic family enum, and
            // IsDigitalPowerUpStateLogicFamilySupported is set to true two lines below.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.DAQmxSymbols.DigitalPowerUpStateLogicFamily), DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);
            // Every entry is Tristate. Nothing here ties this list's length or order to
            // DigitalPowerUpStateLines, so compare the two by hand when lines change.
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.DAQmxSymbols.DigitalPowerUpStates), new global::System.Collections.Generic.List<DigitalPowerUpStatesEnum>() { DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported), true);
            builder.SetValue(module, (global::NationalInstruments.DAQmx.SystemDesigner.DAQmxSymbols.IsDigitalPowerUpStateSupported), true);
            // Reset and self-test modes are plain integers passed as given, and self-calibration
            // is reported as unsupported.
            builder.SetValue(module, (global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes), 1);
            builder.SetValue(module, (global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes), 1);
            builder.SetValue(module, (global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration), false);

            // Added last, after all properties are set, under the slot name PXI; the connector's
            // XName uses the Pxi framework namespace, which is not the namespace of Name.
            helper.AddModuleConnector(module, new global::NationalInstruments.SystemModel.SlotConnectorInfo("PXI", global::System.Xml.Linq.XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }
}

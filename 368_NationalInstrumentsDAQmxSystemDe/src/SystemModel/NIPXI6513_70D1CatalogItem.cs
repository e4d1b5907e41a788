/*
 * Describes one digital I/O module to the system-model catalog, with output lines only. The class
 * attributes register the item and attach its hardware-identifier, detection and module metadata.
 * Build fills in the definition on request. It gets a module helper from the builder and creates a
 * root process of kind DigitalIOPXIModuleKind. It then sets each capability on that root through
 * builder.SetValue and closes by adding the slot connector. The result is 64 output lines on eight
 * ports, each with a Low power-up state, and no input lines or ports.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using System.Xml.Linq;
using Pxi=NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using SoftFrontPanel = NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using static NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols;
using static NationalInstruments.SystemManagement.DiscoverySymbols;
using static NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// ExportItemToCatalog publishes the class with Private catalog access,
    /// WithHardwareIdentifierMetadata holds identifier numbers that Build does not repeat,
    /// WithHardwareDetectionMetadata selects None, and WithModuleMetadata links the module to
    /// PxiHybridConnectorCatalogItem; PartMetadata adds two license identifiers under
    /// LicenseIdentifier.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]{"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"}), 
	ExportItemToCatalog(typeof(NIPXI6513_70D1CatalogItem), AccessModifier=CatalogAccessModifier.Private),
	WithHardwareIdentifierMetadata(1, 0x1093, 0x70d1),
	WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.None),
	WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    
    public class NIPXI6513_70D1CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
     {
         /// <summary>XML Name of this catalog item.</summary>
         public static readonly XName Name = XName.Get("NIPXI6513_70D1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
           

 // CreateRoot has to run first, since every SetValue below targets the IProcess it returns.
 public void Build(ICatalogItemBuilder builder) {
             // The helper handles only the structural steps, creating the root and adding the
             // connector, while property values are written through builder.SetValue.
             IModuleHighLevelHelper modSys = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
 			// The kind passed first must agree with the ICatalogItemExport type argument, and
 			// "NIPXI6513_70D1" repeats the local part of Name; a rename has to change both.
 			IProcess moduleRoot = modSys.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "NIPXI6513_70D1", null, 1);
 			// The digital output panel is the only one offered, consistent with this item setting
 			// no input lines or ports.
 			builder.SetValue(moduleRoot, SupportedSoftFrontPanels, new[]{"NationalInstruments.InstrumentFramework.DigitalOutput"});
 			// 64 line names, eight ports by eight lines, ordered port0/line0 through port7/line7.
 			builder.SetValue(moduleRoot, DOLines, new[]{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7"});
 			// Ten port names: port0 through port7 plus the two extra entries port0_32 and
 			// port4_32.
 			builder.SetValue(moduleRoot, DOPorts, new[]{"port0", "port0_32", "port1", "port2", "port3", "port4", "port4_32", "port5", "port6", "port7"});
 			// Repeats all 64 DOLines names in the same order, so each output line has a power-up
 			// entry.
 			builder.SetValue(moduleRoot, DigitalPowerUpStateLines, new[]{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7"});
 			// 64 Low values, matching the 64 entries of DigitalPowerUpStateLines; changing one
 			// list's length without the other breaks that match.
 			builder.SetValue(moduleRoot, DigitalPowerUpStates, new[]{DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low});
 			// True, consistent with the power-up lists just written.
 			builder.SetValue(moduleRoot, IsDigitalPowerUpStateSupported, true);
 			// Cast to int because the property stores an int; only Soft reset is given.
 			builder.SetValue(moduleRoot, SupportedResetModes, (int)(DeviceResetModes.Soft));
 			// Full is the sole self-test mode, again stored as an int.
 			builder.SetValue(moduleRoot, SupportedSelfTestModes, (int)(DeviceSelfTestModes.Full));
 			// Self-calibration is marked unsupported, in contrast to reset and self-test.
 			builder.SetValue(moduleRoot, SupportsSelfCalibration, false);
 			// Comes after every property is set: a "PXI" slot connector named PxiHybridConnector
 			// in the Pxi extensions namespace, corresponding to the PxiHybridConnectorCatalogItem
 			// type on WithModuleMetadata.
 			modSys.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
         }
    }
}

/*
 * Describes a digital I/O module to the system-model catalog that has both input and output lines.
 * Class attributes handle registration and metadata, and Build writes the definition onto a root
 * process of kind DigitalIOPXIModuleKind created through the module helper. Ports 0 to 3 are set
 * as 32 input lines and ports 4 to 7 as 32 output lines. Only the output lines get power-up
 * states, all Low. A slot connector is added last.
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
    /// Registers the class with Private catalog access, records identifier numbers, sets detection
    /// to None, ties the module to PxiHybridConnectorCatalogItem, and attaches two license
    /// identifiers.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]{"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"}), 
	ExportItemToCatalog(typeof(NIPXI6514_70CDCatalogItem), AccessModifier=CatalogAccessModifier.Private),
	WithHardwareIdentifierMetadata(1, 0x1093, 0x70cd),
	WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.None),
	WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    
    public class NIPXI6514_70CDCatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
     {
         /// <summary>XML Name of this catalog item.</summary>
         public static readonly XName Name = XName.Get("NIPXI6514_70CD", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
           

 // Every SetValue writes onto the root that CreateRoot returns, so that call must stay first.
 public void Build(ICatalogItemBuilder builder) {
             IModuleHighLevelHelper modSys = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
 			// "NIPXI6514_70CD" repeats the local part of Name, and the kind repeats the
 			// ICatalogItemExport type argument; keep all three in step.
 			IProcess moduleRoot = modSys.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "NIPXI6514_70CD", null, 1);
 			// Both the input and output panels are listed, because this item sets input as well as
 			// output lines.
 			builder.SetValue(moduleRoot, SupportedSoftFrontPanels, new[]{"NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
 			// 32 input names, port0/line0 through port3/line7, from four ports of eight lines.
 			builder.SetValue(moduleRoot, DILines, new[]{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7"});
 			// Five input ports: port0 to port3 plus port0_32.
 			builder.SetValue(moduleRoot, DIPorts, new[]{"port0", "port0_32", "port1", "port2", "port3"});
 			// 32 output names from port4/line0 to port7/line7; the port numbers do not overlap
 			// with the input ports.
 			builder.SetValue(moduleRoot, DOLines, new[]{"port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7"});
 			// Five output ports: port4 to port7 plus port4_32.
 			builder.SetValue(moduleRoot, DOPorts, new[]{"port4", "port4_32", "port5", "port6", "port7"});
 			// Holds only the 32 output line names, so no input line is given a power-up state.
 			builder.SetValue(moduleRoot, DigitalPowerUpStateLines, new[]{"port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7"});
 			// 32 Low values, one per entry of DigitalPowerUpStateLines; the two lengths must stay
 			// equal when lines change.
 			builder.SetValue(moduleRoot, DigitalPowerUpStates, new[]{DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low});
 			builder.SetValue(moduleRoot, IsDigitalPowerUpStateSupported, true);
 			// The int cast matches the property's type; only Soft reset is listed.
 			builder.SetValue(moduleRoot, SupportedResetModes, (int)(DeviceResetModes.Soft));
 			builder.SetValue(moduleRoot, SupportedSelfTestModes, (int)(DeviceSelfTestModes.Full));
 			// Self-calibration is unsupported, while Full self-test and Soft reset are given
 			// above.
 			builder.SetValue(moduleRoot, SupportsSelfCalibration, false);
 			// Added last: a "PXI" slot connector named PxiHybridConnector, corresponding to the
 			// PxiHybridConnectorCatalogItem type on WithModuleMetadata.
 			modSys.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
         }
    }
}

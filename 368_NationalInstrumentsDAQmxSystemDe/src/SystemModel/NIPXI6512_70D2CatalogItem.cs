/*
 * Describes one digital I/O module to the system-model catalog, with output lines only. The class
 * attributes register the item and attach its hardware-identifier, detection and module metadata.
 * Build fills in the definition when the catalog builder calls it. It gets a module helper from
 * the builder, creates a root process of kind DigitalIOPXIModuleKind, writes each capability onto
 * that root with builder.SetValue, and ends by declaring the slot connector. The module exposes 64
 * output lines on eight ports, each with a Low power-up state, and sets no input lines or ports.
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
    /// These attributes make the class discoverable: ExportItemToCatalog registers it with Private
    /// catalog access, WithHardwareIdentifierMetadata carries identifier numbers that Build never
    /// repeats, WithHardwareDetectionMetadata sets detection to None, and WithModuleMetadata ties
    /// the module to PxiHybridConnectorCatalogItem. PartMetadata attaches two license identifiers
    /// under the LicenseIdentifier key.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]{"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"}), 
	ExportItemToCatalog(typeof(NIPXI6512_70D2CatalogItem), AccessModifier=CatalogAccessModifier.Private),
	WithHardwareIdentifierMetadata(1, 0x1093, 0x70d2),
	WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.None),
	WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    
    public class NIPXI6512_70D2CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
     {
         /// <summary>XML Name of this catalog item.</summary>
         public static readonly XName Name = XName.Get("NIPXI6512_70D2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
           

 // The root must exist before any SetValue call, because every later call writes onto the IProcess
 // that CreateRoot returns.
 public void Build(ICatalogItemBuilder builder) {
             // modSys is used only for the two structural calls, CreateRoot and
             // AddModuleConnector; plain property values go through builder.SetValue instead.
             IModuleHighLevelHelper modSys = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
 			// The first argument repeats the kind in the ICatalogItemExport type argument and the
 			// third repeats the local part of the static Name, so renaming the item means changing
 			// both this string and Name.
 			IProcess moduleRoot = modSys.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "NIPXI6512_70D2", null, 1);
 			// Only the digital output soft front panel is listed, which fits the absence of any
 			// DILines or DIPorts values here.
 			builder.SetValue(moduleRoot, SupportedSoftFrontPanels, new[]{"NationalInstruments.InstrumentFramework.DigitalOutput"});
 			// Eight ports of eight lines give 64 names, port0/line0 through port7/line7, ordered
 			// by port and then by line.
 			builder.SetValue(moduleRoot, DOLines, new[]{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7"});
 			// Ten entries: the eight portN names plus port0_32 and port4_32, the only two not of
 			// the plain portN form.
 			builder.SetValue(moduleRoot, DOPorts, new[]{"port0", "port0_32", "port1", "port2", "port3", "port4", "port4_32", "port5", "port6", "port7"});
 			// The same 64 names as DOLines in the same order, so every output line is covered by
 			// the power-up lists.
 			builder.SetValue(moduleRoot, DigitalPowerUpStateLines, new[]{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7"});
 			// Exactly 64 values, all Low, one for each entry of DigitalPowerUpStateLines; adding
 			// or dropping a line in either list without the other leaves the two counts unequal.
 			builder.SetValue(moduleRoot, DigitalPowerUpStates, new[]{DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low});
 			// Set true to go with the two non-empty power-up lists written just before it.
 			builder.SetValue(moduleRoot, IsDigitalPowerUpStateSupported, true);
 			// The property takes an int, so the enum value is cast; Soft is the only reset mode
 			// given.
 			builder.SetValue(moduleRoot, SupportedResetModes, (int)(DeviceResetModes.Soft));
 			// Also cast to int, with Full as the only self-test mode.
 			builder.SetValue(moduleRoot, SupportedSelfTestModes, (int)(DeviceSelfTestModes.Full));
 			// Self-calibration is declared unsupported, unlike the reset and self-test modes
 			// above.
 			builder.SetValue(moduleRoot, SupportsSelfCalibration, false);
 			// Added after all properties: a slot connector of type "PXI" whose XName,
 			// PxiHybridConnector in the Pxi extensions namespace, corresponds to the
 			// PxiHybridConnectorCatalogItem type given to WithModuleMetadata.
 			modSys.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
         }
    }
}

/*
 * Registers a PXI sound and vibration module with the system-model catalog. Its attributes carry
 * two license identifiers, the hardware identifier, module metadata tied to the PXI hybrid
 * connector item, and the detection mode. Build creates a module root through the module helper,
 * sets two analog input channels, two analog output channels and the discovery values, and then
 * adds the PXI slot connector.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Unlike a single identifier, this array form lists two license identifiers for the one item.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new [] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[ExportItemToCatalog(typeof(NIPXI4461_7342CatalogItem), AccessModifier = CatalogAccessModifier.Free)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x7342)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	[WithHardwareDetectionMetadata(HardwareDetection.Permanent)]
	public class NIPXI4461_7342CatalogItem : ICatalogItemExport<DSAPXIModuleKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The module helper's CreateRoot takes one more argument than the device form, here 1.
			// The "NIPXI4461_7342" string equals the local part of Name.
			var rootProcess = helper.CreateRoot(DSAPXIModuleKind.Name, LocalizedStrings.PXISoundAndVibrationModule, "NIPXI4461_7342", null, 1);

			builder.SetValue(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput" });
			builder.SetValue(rootProcess, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1" });
			builder.SetValue(rootProcess, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
			builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware));
			builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic));
			builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
			// The connector is described by a SlotConnectorInfo holding the slot name "PXI" and
			// the hybrid connector's type, written in "{namespace}local" form.
			helper.AddModuleConnector(rootProcess, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}

		public static readonly XName Name = XName.Get("NIPXI4461_7342", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}

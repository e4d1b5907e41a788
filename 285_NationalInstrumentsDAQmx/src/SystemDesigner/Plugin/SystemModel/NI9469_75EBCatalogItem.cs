/*
 * Describes a C Series synchronization module for the catalog. Unlike the voltage input modules
 * alongside, Build records no channels and no soft front panels. It creates a CompactDAQModuleKind
 * root, stores reset, self-test and self-calibration settings on it, and adds a cSeries connector
 * of the CompactDAQ definition type.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;
using DiscoverySymbols = NationalInstruments.SystemManagement.DiscoverySymbols;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	// C Series Module
	[ExportItemToCatalog(typeof(NI9469_75EBCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(9, 4243, 30187)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9469_75EBCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		// Catalog identity; the local name is the same string passed to CreateRoot.
		public static readonly XName Name = XName.Get("NI9469_75EB", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper catalogHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Labeled with the localized synchronization module string rather than the voltage
			// input one.
			IProcess rootInstance = catalogHelper.CreateRoot(CompactDAQModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.CSeriesSynchronizationModule, "NI9469_75EB", null, 1);
			
			
			builder.SetValue(rootInstance, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(rootInstance, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
			// Self-calibration is recorded as not supported.
			builder.SetValue(rootInstance, DiscoverySymbols.SupportsSelfCalibration, false);
			
			// The connector type name matches the one the USB chassis items use for their Slot1
			// connector.
			catalogHelper.AddModuleConnector(rootInstance, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
		}
	}
}

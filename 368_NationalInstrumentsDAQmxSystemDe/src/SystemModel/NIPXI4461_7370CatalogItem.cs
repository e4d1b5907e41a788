/*
 * Describes a PXI module to the catalog. Build uses the module helper instead of the device helper
 * to create a DSAPXIModuleKind root, then sets two analog input and two analog output channels,
 * the matching soft front panels and discovery options. It finishes by adding a slot connector
 * typed as PxiHybridConnector, which matches by name the catalog item that the WithModuleMetadata
 * attribute refers to.
 */
#pragma warning disable 1591

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	using System.ComponentModel.Composition;
	using System.Xml.Linq;
	using NationalInstruments;
	using NationalInstruments.Pxi.SystemModel;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.SoftFrontPanel.SystemModel;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.SystemModel;
	
	/// <summary>Describes a NIPXI4461_7370.</summary>
	[ExportItemToCatalog(typeof(NIPXI4461_7370CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(1, 4243, 29552)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	[WithHardwareDetectionMetadata(HardwareDetection.A)]
	[PartMetadata(@"LicenseIdentifier", new[]{@"{D040593E-F184-4AE5-9FEF-C98560B096D8}", @"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	public class NIPXI4461_7370CatalogItem : ICatalogItemExport<DSAPXIModuleKind>
	{
		/// <summary>The name of the hardware identifier.</summary>
		public static readonly XName Name = XNamespace.Get(@"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName(@"NIPXI4461_7370");
		
		/// <summary>Builds the hardware.</summary>
		/// <param name="builder">The builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var root = moduleHelper.CreateRoot(DSAPXIModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.PXISoundAndVibrationModule, @"NIPXI4461_7370", null, 1);
			// Only analog input and output front panels are listed, matching the only two channel
			// kinds set below; no counter, digital or power-up values are written for this module.
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]{@"NationalInstruments.InstrumentFramework.AnalogInput", @"NationalInstruments.InstrumentFramework.AnalogOutput"});
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[]{@"ai0", @"ai1"});
			builder.SetValue(root, DAQmxSymbols.AOChannels, new[]{@"ao0", @"ao1"});
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
			// The connector is labelled PXI, and its type is an XName made from a namespace plus
			// the local name PxiHybridConnector.
			moduleHelper.AddModuleConnector(root, new SlotConnectorInfo(@"PXI", XNamespace.Get(@"http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel").GetName(@"PxiHybridConnector")));
		}
	}
}

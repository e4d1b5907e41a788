/*
 * Registers a C Series voltage input module of kind CompactDAQModuleKind with four analog input
 * channels. Build gets the module helper and creates the root instance. It then sets the soft
 * front panel, channel list, reset, self-test and self-calibration values on that instance. Last,
 * it adds a cSeries slot connector tied to the CompactDAQDefinition item. The last hardware
 * identifier argument, 29562, is hexadecimal 737A, the suffix in the class name and in Name.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
	{
	/// <summary>
	/// Catalog Item for the NI9229BNC, which belongs to the C Series
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9229BNC_737ACatalogItem), AccessModifier = CatalogAccessModifier.None)]
	[WithHardwareIdentifierMetadata(9, 4243, 29562)]
	[WithHardwareDetectionMetadata(HardwareDetection.Queryable)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1)]
	public class NI9229BNC_737ACatalogItem : ICatalogItemExport<CompactDAQModuleKind>
		{
		/// <summary>
		/// The name of the catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get ("NI9229BNC_737A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Configures the item, appending its configuration to the builder.
		/// </summary>
		/// <param name="builder">The item builder.</param>
		public void Build (ICatalogItemBuilder builder)
			{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper> ();
			// Unlike the device root, the module root takes a trailing argument, here 1; every
			// later call writes to the instance it returns.
			var instance = moduleHelper.CreateRoot (CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9229BNC_737A", null, 1);

			builder.SetValue(instance, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new [] {"NationalInstruments.InstrumentFramework.AnalogInput"});

			// The four input channels are ai0 to ai3.
			builder.SetValue(instance, DAQmxSymbols.AIChannels,
				new string[] {"ai0","ai1","ai2","ai3"});

			// Reset modes and self-test modes use the integer 1, the same value as in the other
			// files.
			builder.SetValue(instance, DiscoverySymbols.SupportedResetModes,
				1);

			builder.SetValue(instance, DiscoverySymbols.SupportedSelfTestModes,
				1);

			// This module reports that it does not support self-calibration.
			builder.SetValue(instance, DiscoverySymbols.SupportsSelfCalibration,
				false);

			// The connector names the CompactDAQDefinition item in {namespace}LocalName form, the
			// same item type given in the WithModuleMetadata attribute.
			moduleHelper.AddModuleConnector(instance, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			}
		}
	}

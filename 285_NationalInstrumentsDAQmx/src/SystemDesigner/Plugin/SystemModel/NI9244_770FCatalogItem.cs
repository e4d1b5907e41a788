/*
 * Defines a public catalog entry for a C Series voltage input module with analog input channels
 * ai0, ai1, ai2 and neutral. Its attributes tie it to CompactDAQDefinitionCatalogItem and choose
 * detection without an instrument. Build gets the module helper and creates the root part, then
 * sets the soft front panel list, channel list and discovery values. Its last step adds the
 * chassis connector, and it has no accessory slots.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Core;

using SymbolRb = NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	#region NI9244_770FCatalogItem

	/// <summary>
	/// This CatalogItem represents NI 9244_770F.
	/// 
	/// </summary>
	[ExportItemToCatalog(
		typeof(NI9244_770FCatalogItem),
		AccessModifier = CatalogAccessModifier.Public )]
	[WithHardwareIdentifierMetadata(9, 4243, 0x770F )]
	[PartMetadata("LicenseIdentifier",
		new[]
		{
		    "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
			"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
			"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem))]
	[WithHardwareDetectionMetadata( HardwareDetection.WithoutInstrument )]
    public class NI9244_770FCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		/// <summary>
		/// Qualified XName of NI9244_770F system model catalog item
		/// </summary>
		public static readonly XName Name = XName.Get("NI9244_770F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Build the entity
		/// </summary>
		/// <param name="builder">catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
		{
			// Creation and connector calls use this helper, while builder stores values, and both
			// address the part made next.
			var catalogHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Every following call needs this part, so it comes first. The identifier literal
			// equals the local part of Name and must be kept in step with it.
			var modulePart = catalogHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9244_770F");

			// The list names only the analog input soft front panel and is stored as
			// IEnumerable<string>.
			builder.SetValue<IEnumerable<string>>(modulePart, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

			// Set the supported channels
			builder.SetValue<IReadOnlyList<string>>(modulePart, DAQmxSymbols.AIChannels,     new[] { @"ai0", @"ai1", @"ai2", @"neutral" });
            // The literal discovery values 1, 1 and false are the same as in the other items here.
            builder.SetValue(modulePart, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(modulePart, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(modulePart, DiscoverySymbols.SupportsSelfCalibration, false);

            // Adds the cSeries connector targeting the {namespace}local XName string for
            // CompactDAQDefinition, in the namespace used by Name.
            catalogHelper.AddModuleConnector(modulePart, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
		}
	}

	#endregion
}

/*
 * Registers a public catalog entry for a C Series module with the CSeriesRelayOutputModule
 * category text. Unlike the analog items, it declares output resources: four counter output
 * channels, ctr0 to ctr3, four digital output lines on port0, and the single port port0. The
 * attributes tie it to CompactDAQDefinitionCatalogItem and select detection without an instrument.
 * Build creates the root part first and attaches all values and the chassis connector to it.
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
	#region NI9482_76F5CatalogItem

	/// <summary>
	/// This CatalogItem represents NI 9482_76F5.
	/// 
	/// </summary>
	[ExportItemToCatalog(
		typeof(NI9482_76F5CatalogItem),
		AccessModifier = CatalogAccessModifier.Public )]
	[WithHardwareIdentifierMetadata(9, 4243, 0x76F5 )]
	[PartMetadata("LicenseIdentifier",
		new[]
		{
		    "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
			"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
			"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem))]
	[WithHardwareDetectionMetadata( HardwareDetection.WithoutInstrument )]
    public class NI9482_76F5CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		/// <summary>
		/// Qualified XName of NI9482_76F5 system model catalog item
		/// </summary>
		public static readonly XName Name = XName.Get("NI9482_76F5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Build the entity
		/// </summary>
		/// <param name="builder">catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
		{
			// The helper provides part creation and the connector, while builder writes each value
			// onto the same part.
			var catalogHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// All later calls take modulePart, so this runs first. The last argument equals the
			// local part of Name.
			var modulePart = catalogHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesRelayOutputModule, "NI9482_76F5");

			// Two soft front panels are listed, counter output and digital output, matching the
			// two kinds of channel set below.
			builder.SetValue<IEnumerable<string>>(modulePart, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

			// Set the supported channels
			builder.SetValue<IReadOnlyList<string>>(modulePart, DAQmxSymbols.COChannels,     new[] { @"ctr0", @"ctr1", @"ctr2", @"ctr3" });
			// Each line path is port/line, and all four sit under port0, which is why the port
			// list below has that one entry.
			builder.SetValue<IReadOnlyList<string>>(modulePart, DAQmxSymbols.DOLines,        new[] { @"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3" });
			// A new line on another port would also need that port added here so the two lists
			// agree.
			builder.SetValue<IReadOnlyList<string>>(modulePart, DAQmxSymbols.DOPorts,        new[] { @"port0" });
            // Reset and self-test modes are the literal 1 and self-calibration is false, the same
            // as for the analog items.
            builder.SetValue(modulePart, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(modulePart, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(modulePart, DiscoverySymbols.SupportsSelfCalibration, false);

            // The cSeries connector targets the {namespace}local XName string for
            // CompactDAQDefinition in the namespace of Name. No accessory slots are added.
            catalogHelper.AddModuleConnector(modulePart, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
		}
	}

	#endregion
}

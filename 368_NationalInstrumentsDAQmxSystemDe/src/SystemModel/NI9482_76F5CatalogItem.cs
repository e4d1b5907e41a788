using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Resources;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Generic catalog item for NI 9482
	/// </summary>
	[PartMetadata("LicenseIdentifier", new String[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[ExportItemToCatalog(typeof(NI9482_76F5CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(industry: Industry.NationalInstruments, family: Family.CompactDAQ, model: Model.NI9482_76F5)]
	[WithHardwareDetectionMetadata(HardwareDetection.Discoverable)]
    [WithModuleMetadata(moduleKind: typeof(CompactDAQDefinitionCatalogItem))]
	public class NI9482_76F5CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		/// <summary>
		/// The unique namespace/identifier name of the CatalogItem
		/// </summary>
		public static readonly XName Name = SystemModelUtils.CreateHardwareItemXName("NI9482_76F5");

		/// <summary>
		/// This method gets called when a CatalogItem is being added.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// The module helper is fetched first because both the root element and the chassis
			// slot connector are created through it, and the builder's own SetValue calls need
			// that root.
			var moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
            // This statement creates the root of the CatalogItem.
            IProcess root = moduleBuilder.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesRelayOutputModule, "NI9482_76F5");

            // Property values can be set using the builder or directly on the returned elements.
            // The SetValue extension methods are available for all the common SD system symbols.
            // The system symbols are found in the following namespaces:
            // - NationalInstruments.SoftFrontPanel.SystemModel
            // - NationalInstruments.SystemManagement
            // - NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel

            builder.SetValue<IEnumerable<String>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[] { "NationalInstruments.InstrumentFramework.CounterOutput",
                        "NationalInstruments.InstrumentFramework.DigitalOutput" });
			
			// Four counter output channels, ctr0 through ctr3, are listed alongside the digital
			// lines so that the CounterOutput soft front panel above has channels to act on.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.COChannels,
				new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
				
			// The four digital output lines all sit on port0, so every entry here has to name a
			// port that appears in the DOPorts list below it.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.DOLines,
				new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3" });
		
            // Only one port is declared, so adding a line on another port also means adding that
            // port here.
            builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.DOPorts,
                new[] { "port0" });
				
			// The enum value is cast to int because the symbol is written as a plain integer, and
			// this module offers only the Reset mode.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.Reset));
			
			// Only the factory self-test mode is offered, stored as an int in the same way as the
			// reset modes.
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.Factory));
			
			// Self-calibration is marked as unsupported, which differs from the reset and
			// self-test entries set just above.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
			
			// Add the module connection point
			moduleBuilder.AddModuleConnector(root, new SlotConnectorInfo(connectorId: "cSeries", connectsToKind: CompactDAQDefinitionCatalogItem.Name));

			// Add the FPGA-based NI 9482 catalog item
			CSeriesFpgaSdHelper helper = new CSeriesFpgaSdHelper(builder);
			// The FPGA identifier is "NI_9482", written with an underscore and without the
			// hardware suffix, so it does not follow the pattern of the catalog Name; as its name
			// says, the helper adds this content only conditionally.
			helper.ConditionalAddFpgaContent(root, "NI_9482", LocalizedStrings.CSeriesRelayOutputModule);
		}
	}
}

/*
 * Describes a CompactDAQ analog input module for the catalog. Build creates the module root, sets
 * one soft front panel, four analog input channels and its reset, self-test and calibration
 * capabilities on that root, then attaches a cSeries slot connector. Unlike the two NI9202 items,
 * it makes no CSeriesFpgaSdHelper call, so Build ends after the connector.
 */
using System.Xml.Linq;
using NationalInstruments.Desktop.SystemDesign;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;

using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	[ExportItemToCatalog(typeof(NI9775_78A0CatalogItem),
	AccessModifier = CatalogAccessModifier.Internal)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(9, 4243, 30880)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9775_78A0CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
        // The local part of this name matches the identifier passed to CreateRoot.
        public static readonly XName Name = XName.Get("NI9775_78A0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// The display name is CSeriesAnalogInputModule, not the voltage input string used by
			// the NI9202 items.
			var module = helper.CreateRoot(CompactDAQModuleKind.Name, Resources.LocalizedStrings.CSeriesAnalogInputModule, "NI9775_78A0");
			builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				 new	[]
				     		{
								 "NationalInstruments.InstrumentFramework.AnalogInput"
				     		});

			// Four channels, ai0 to ai3.
			builder.SetValue(module, DAQmxSymbols.AIChannels,
				new[]
				     	{
							"ai0",
					"ai1",
					"ai2",
					"ai3",
				     	});

			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.FactoryReset));
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.FactoryTest));
			// Self-calibration is reported as unsupported.
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

			// The connector target is in {namespace}local-name form and shares its namespace with
			// Name.
			helper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

		}
	}
}

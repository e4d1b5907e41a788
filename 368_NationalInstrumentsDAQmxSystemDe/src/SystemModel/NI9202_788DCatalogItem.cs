/*
 * Describes another CompactDAQ voltage input module for the catalog. It matches
 * NI9202DSUB_788BCatalogItem except for the third hardware identifier value (30861 instead of
 * 30859), the Name and the root identifier. Build creates the root, sets sixteen analog input
 * channels and its capabilities, and adds a cSeries slot connector. It then passes the root to
 * CSeriesFpgaSdHelper with the same NI_9202 key.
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
	[ExportItemToCatalog(typeof(NI9202_788DCatalogItem),
	AccessModifier = CatalogAccessModifier.Internal)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(9, 4243, 30861)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9202_788DCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
        // The local part of this name repeats the identifier that is passed to CreateRoot.
        public static readonly XName Name = XName.Get("NI9202_788D", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// The root is created before any value is set, because every later call needs it as
			// its target.
			var module = helper.CreateRoot(CompactDAQModuleKind.Name, Resources.LocalizedStrings.CSeriesVoltageInputModule, "NI9202_788D");
			builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				 new	[]
				     		{
								 "NationalInstruments.InstrumentFramework.AnalogInput"
				     		});

			// The channels are in lexical order (ai0, ai1, ai10 … ai15, ai2 … ai9), so insert a
			// new name by string order to keep the pattern.
			builder.SetValue(module, DAQmxSymbols.AIChannels,
				new[]
				     	{
							"ai0",
					"ai1",
					"ai10",
					"ai11",
					"ai12",
					"ai13",
					"ai14",
					"ai15",
					"ai2",
					"ai3",
					"ai4",
					"ai5",
					"ai6",
					"ai7",
					"ai8",
					"ai9",
				     	});

			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.FactoryReset));
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.FactoryTest));
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

			// The slot target uses {namespace}local-name notation with the namespace of Name.
			helper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));


            var fpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            // The FPGA key is NI_9202, the same key used by NI9202DSUB_788BCatalogItem.
            fpgaSdHelper.ConditionalAddFpgaContent(module, "NI_9202", Resources.LocalizedStrings.CSeriesVoltageInputModule);
		}
	}
}

/*
 * Describes a CompactDAQ voltage input module for the system model catalog. Build creates the
 * module root through the module helper and sets its soft front panel, sixteen analog input
 * channels and its reset, self-test and calibration capabilities on that root. It then attaches a
 * cSeries slot connector and passes the same root to CSeriesFpgaSdHelper.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	[ExportItemToCatalog(typeof(NI9202DSUB_788BCatalogItem),
	AccessModifier = CatalogAccessModifier.Internal)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(9, 4243, 30859)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9202DSUB_788BCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
        // The local part of this name is the same identifier string that Build passes to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NI9202DSUB_788B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// Every SetValue and connector call below targets this returned root, so it must be
			// created first.
			var module = helper.CreateRoot(CompactDAQModuleKind.Name, Resources.LocalizedStrings.CSeriesVoltageInputModule, "NI9202DSUB_788B");
			builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				 new	[]
				     		{
								 "NationalInstruments.InstrumentFramework.AnalogInput"
				     		});

			// The sixteen names ai0 to ai15 are in string sort order, so ai10 follows ai1, rather
			// than in numeric order.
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

			// The enum values are stored as ints.
			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.FactoryReset));
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.FactoryTest));
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

			// The target is written as {namespace}local-name, the form XName.ToString produces,
			// and uses the same namespace as Name.
			helper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));


            var fpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            // Runs last, on the fully populated module, with the key NI_9202.
            fpgaSdHelper.ConditionalAddFpgaContent(module, "NI_9202", Resources.LocalizedStrings.CSeriesVoltageInputModule);
		}
	}
}

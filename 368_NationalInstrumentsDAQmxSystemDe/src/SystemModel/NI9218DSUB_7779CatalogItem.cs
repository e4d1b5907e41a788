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
	/// Generic catalog item for NI 9218DSUB
	/// </summary>
	[PartMetadata("LicenseIdentifier", new String[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[ExportItemToCatalog(typeof(NI9218DSUB_7779CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(industry: Industry.NationalInstruments, family: Family.CompactDAQ, model: Model.NI9218DSUB_7779)]
	[WithHardwareDetectionMetadata(HardwareDetection.Discoverable)]
    [WithModuleMetadata(moduleKind: typeof(CompactDAQDefinitionCatalogItem))]
	public class NI9218DSUB_7779CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		/// <summary>
		/// The unique namespace/identifier name of the CatalogItem
		/// </summary>
		public static readonly XName Name = SystemModelUtils.CreateHardwareItemXName("NI9218DSUB_7779");

		/// <summary>
		/// This method gets called when a CatalogItem is being added.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// This helper is also cast to IAccessoryConnectorHighLevelHelper further down, so the
			// accessory slots rely on it implementing that interface as well; if it does not, the
			// cast throws an InvalidCastException.
			var moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
            // This statement creates the root of the CatalogItem.
            IProcess root = moduleBuilder.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesUniversalAnalogInputModule, "NI9218DSUB_7779");

            // Property values can be set using the builder or directly on the returned elements.
            // The SetValue extension methods are available for all the common SD system symbols.
            // The system symbols are found in the following namespaces:
            // - NationalInstruments.SoftFrontPanel.SystemModel
            // - NationalInstruments.SystemManagement
            // - NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel

            builder.SetValue<IEnumerable<String>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			
			// Only two channels are listed, ai0 and ai1, and there is one accessory slot for each
			// channel below, Connector0 and Connector1.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.AIChannels,
				new[] { "ai0", "ai1" });
				
			// Reset is the only reset mode, stored as an int.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.Reset));
			
			// Factory is the only self-test mode, stored as an int.
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.Factory));
			
			// Self-calibration is declared unsupported for this module.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
			
			// Add the module connection point
			moduleBuilder.AddModuleConnector(root, new SlotConnectorInfo(connectorId: "cSeries", connectsToKind: CompactDAQDefinitionCatalogItem.Name));

			// Add the accessory connectors
			var accessoryConnectorBuilder = (IAccessoryConnectorHighLevelHelper)moduleBuilder;
			// Connector0 is given index 0, and the twelve accessory names in the list are matched
			// by exact string, so any change in spelling or spacing would stop an accessory from
			// matching.
			accessoryConnectorBuilder.AddAccessorySlot(root, "Connector0", 0, new[]
			{
                "9-Pin Dsub Screw Terminal",
                "9-Pin Dsub 20mA Current",
                "9-Pin Dsub 120 Ohm Quarter Bridge Completion",
                "9-Pin Dsub 350 Ohm Quarter Bridge Completion",
                "9-Pin Dsub Half Bridge",
                "9-Pin Dsub 60V Attenuator",
                "Front-mount Dsub Screw Terminal",
                "Front-mount Dsub 20mA Current",
                "Front-mount Dsub 120 Ohm Quarter Bridge Completion",
                "Front-mount Dsub 350 Ohm Quarter Bridge Completion",
                "Front-mount Dsub Half Bridge",
                "Front-mount Dsub 60V Attenuator"
			}, LocalizedStrings.Connector0);
			// Connector1 is given index 1 and takes the same twelve accessories as Connector0, so
			// if one list is changed the other has to be changed the same way.
			accessoryConnectorBuilder.AddAccessorySlot(root, "Connector1", 1, new[]
			{
                "9-Pin Dsub Screw Terminal",
                "9-Pin Dsub 20mA Current",
                "9-Pin Dsub 120 Ohm Quarter Bridge Completion",
                "9-Pin Dsub 350 Ohm Quarter Bridge Completion",
                "9-Pin Dsub Half Bridge",
                "9-Pin Dsub 60V Attenuator",
                "Front-mount Dsub Screw Terminal",
                "Front-mount Dsub 20mA Current",
                "Front-mount Dsub 120 Ohm Quarter Bridge Completion",
                "Front-mount Dsub 350 Ohm Quarter Bridge Completion",
                "Front-mount Dsub Half Bridge",
                "Front-mount Dsub 60V Attenuator"
			}, LocalizedStrings.Connector1);

			// Add the FPGA-based NI 9218DSUB catalog item
			CSeriesFpgaSdHelper helper = new CSeriesFpgaSdHelper(builder);
			// The FPGA name "NI_9218" leaves out both "DSUB" and "_7779", and the content is added
			// after the accessory slots have been created.
			helper.ConditionalAddFpgaContent(root, "NI_9218", LocalizedStrings.CSeriesUniversalAnalogInputModule);
		}
	}
}

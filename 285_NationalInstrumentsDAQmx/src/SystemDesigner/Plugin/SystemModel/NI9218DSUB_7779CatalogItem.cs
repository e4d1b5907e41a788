/*
 * Registers one public catalog entry for a C Series module whose category text is
 * CSeriesUniversalAnalogInputModule, with two analog input channels, ai0 and ai1. Its attributes
 * tie it to CompactDAQDefinitionCatalogItem as its module definition and mark it for detection
 * without an instrument. Build runs in a fixed order. It takes the module helper from the builder
 * and creates the root part. Every later value, the chassis connector and two D-Sub accessory
 * slots are then attached to that part.
 */
using System;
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
	#region NI9218DSUB_7779CatalogItem

	/// <summary>
	/// This CatalogItem represents NI 9218DSUB_7779.
	/// 
	/// </summary>
	[ExportItemToCatalog(
		typeof(NI9218DSUB_7779CatalogItem),
		AccessModifier = CatalogAccessModifier.Public )]
	[WithHardwareIdentifierMetadata(9, 4243, 0x7779 )]
	[PartMetadata("LicenseIdentifier",
		new[]
		{
		    "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
			"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
			"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem))]
	[WithHardwareDetectionMetadata( HardwareDetection.WithoutInstrument )]
    public class NI9218DSUB_7779CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		/// <summary>
		/// Qualified XName of NI9218DSUB_7779 system model catalog item
		/// </summary>
		public static readonly XName Name = XName.Get("NI9218DSUB_7779", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Build the entity
		/// </summary>
		/// <param name="builder">catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
		{
			// The helper supplies CreateRoot, AddModuleConnector and AddAccessorySlot, while plain
			// values go through the builder itself, so both work on the same part.
			var catalogHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Every later call takes modulePart, so this must run first. The last argument repeats
			// the local part of Name, and changing one without the other leaves the part and the
			// exported XName different.
			var modulePart = catalogHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesUniversalAnalogInputModule, "NI9218DSUB_7779");

			// Only the analog input soft front panel is listed, and the explicit generic argument
			// stores the array as IEnumerable<string>.
			builder.SetValue<IEnumerable<string>>(modulePart, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

			// Set the supported channels
			builder.SetValue<IReadOnlyList<string>>(modulePart, DAQmxSymbols.AIChannels,     new[] { @"ai0", @"ai1" });
            // Reset and self-test modes are set to the literal 1 and self-calibration to false.
            // These are the same discovery values used by every catalog item in this set.
            builder.SetValue(modulePart, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(modulePart, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(modulePart, DiscoverySymbols.SupportsSelfCalibration, false);

            // The target uses the expanded XName form {namespace}local, with the same namespace as
            // Name, so the cSeries connector names CompactDAQDefinition in this plugin's
            // namespace.
            catalogHelper.AddModuleConnector(modulePart, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

			// Slot Connector0 at index 0 accepts twelve accessory names: six 9-Pin Dsub kinds and
			// the same six kinds in Front-mount form.
			catalogHelper.AddAccessorySlot(modulePart, "Connector0", 0, new[] { "9-Pin Dsub Screw Terminal", "9-Pin Dsub 20mA Current", "9-Pin Dsub 120 Ohm Quarter Bridge Completion", "9-Pin Dsub 350 Ohm Quarter Bridge Completion", "9-Pin Dsub Half Bridge", "9-Pin Dsub 60V Attenuator", "Front-mount Dsub Screw Terminal", "Front-mount Dsub 20mA Current", "Front-mount Dsub 120 Ohm Quarter Bridge Completion", "Front-mount Dsub 350 Ohm Quarter Bridge Completion", "Front-mount Dsub Half Bridge", "Front-mount Dsub 60V Attenuator" }, LocalizedStrings.Connector0);
			// Connector1 at index 1 gets its own array with the same twelve names. Edit both lists
			// together, or the two connectors will accept different accessories.
			catalogHelper.AddAccessorySlot(modulePart, "Connector1", 1, new[] { "9-Pin Dsub Screw Terminal", "9-Pin Dsub 20mA Current", "9-Pin Dsub 120 Ohm Quarter Bridge Completion", "9-Pin Dsub 350 Ohm Quarter Bridge Completion", "9-Pin Dsub Half Bridge", "9-Pin Dsub 60V Attenuator", "Front-mount Dsub Screw Terminal", "Front-mount Dsub 20mA Current", "Front-mount Dsub 120 Ohm Quarter Bridge Completion", "Front-mount Dsub 350 Ohm Quarter Bridge Completion", "Front-mount Dsub Half Bridge", "Front-mount Dsub 60V Attenuator" }, LocalizedStrings.Connector1);
		}
	}

	#endregion
}

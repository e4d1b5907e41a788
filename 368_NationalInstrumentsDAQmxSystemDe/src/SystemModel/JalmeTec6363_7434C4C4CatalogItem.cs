/*
 * Builds the catalog description of one PXIe multifunction I/O module for the system designer.
 * Build asks the builder for a module helper, creates a root element under XSeriesPXIeModuleKind,
 * and then attaches fixed values to that root: the soft front panels offered, the analog, counter
 * and digital channel names, digital power-up defaults, discovery capabilities, a PXIe slot
 * connector and two accessory slots. All built state is held by the builder; the class itself
 * keeps only the static Name. Every later call takes the root that CreateRoot returns, so
 * CreateRoot has to run first.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources; 
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using System.ComponentModel.Composition;
    using NationalInstruments.SystemModel;
    using NationalInstruments.Pxi.Design.Plugin.SystemModel;
    using System.Xml.Linq;
    using System.Collections.Concurrent;
    using NationalInstruments.Pxi.SystemModel;
    using NationalInstruments.SystemModel.Interfaces;
    


	/// <summary>
	/// The attributes carry the catalog metadata for this part: a list of two license identifiers,
	/// a private catalog export, module metadata tied to PxiePeripheralConnectorCatalogItem, the
	/// hardware identifier values and the PlugAndPlay detection mode.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[]{"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[ExportItemToCatalog(typeof(JalmeTec6363_7434C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x7434C4C4)]
	[WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]

	public class JalmeTec6363_7434C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
	{
		/// <summary>
		/// The unique identifier for this catalog item
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec6363_7434C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		/// <summary>
		/// Build the Catalog Item.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
		    // One helper is fetched per build and used both to create the root and for the
		    // connector and slot calls at the end.
		    var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // hardwareIdentifier is passed as null, so the identifier values for this module
            // appear only in the WithHardwareIdentifierMetadata attribute. The third argument
            // repeats the local part of Name, so renaming one without the other leaves them out of
            // step.
            var root = highLevelHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6363_7434C4C4",
                hardwareIdentifier: null,
                minVersionOverride: 1);

            // Panel types are named by full type-name strings, so a misspelled entry is not caught
            // at compile time.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // There are 32 names, ai0 through ai31, listed in string sort order (ai0, ai1, ai10,
            // ...) rather than numeric order.
            builder.SetValue(root,DAQmxSymbols.AIChannels,new string []{"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});
			// Each internal channel name starts with an underscore and has the form
			// _source_vs_reference.
			builder.SetValue(root,DAQmxSymbols.AIInternalChannels,new string []{"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});
			builder.SetValue(root,DAQmxSymbols.AOChannels,new string []{"ao0", "ao1", "ao2", "ao3"});
			builder.SetValue(root,DAQmxSymbols.CIChannels,new string []{"ctr0", "ctr1", "ctr2", "ctr3"});
			// The output list holds the same four counters as the input list, plus freqout, for
			// five entries.
			builder.SetValue(root,DAQmxSymbols.COChannels,new string []{"ctr0", "ctr1", "ctr2", "ctr3", "freqout"});
			// The list covers port0 line0 to line31, port1 line0 to line7 and port2 line0 to
			// line7, which gives 32 + 8 + 8 = 48 lines in string sort order. The DO line list
			// below repeats it entry for entry.
			builder.SetValue(root,DAQmxSymbols.DILines,new string []{"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			// The three port names match the prefixes used in the line lists.
			builder.SetValue(root,DAQmxSymbols.DIPorts,new string []{"port0", "port1", "port2"});
			builder.SetValue(root,DAQmxSymbols.DOLines,new string []{"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			builder.SetValue(root,DAQmxSymbols.DOPorts,new string []{"port0", "port1", "port2"});
			// These are the same 48 lines as the DI and DO lists, but here they run in numeric
			// order (line0, line1, line2, ...).
			builder.SetValue(root,DAQmxSymbols.DigitalPowerUpStateLines,new string []{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			// Every element is Tristate. The states carry no line names, so any link between them
			// and DigitalPowerUpStateLines can only be by position.
			builder.SetValue(root,DAQmxSymbols.DigitalPowerUpStates,new DigitalPowerUpStatesEnum []{DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});
			builder.SetValue(root,DAQmxSymbols.IsDigitalPowerUpStateSupported,true);
			// The reset and self-test modes are both given as the raw integer 0x1 rather than as a
			// named constant.
			builder.SetValue(root,DiscoverySymbols.SupportedResetModes,0x1);
			builder.SetValue(root,DiscoverySymbols.SupportedSelfTestModes,0x1);
			builder.SetValue(root,DiscoverySymbols.SupportsSelfCalibration,true);

            // The connector type is written as a string in the {namespace}localname form that
            // XName uses, with "PXIe" as the slot name.
            highLevelHelper.AddModuleConnector(root,
                new SlotConnectorInfo("PXIe",
                    "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));

            // Connector0 at index 0 and Connector1 at index 1 accept the same five 68-pin
            // accessory names, and each slot gets its own localized display string.
            highLevelHelper.AddAccessorySlot(root,
                   "Connector0",
                   0,
                   new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" },
                   LocalizedStrings.Connector0);

            // The accessory array is written out again here rather than shared, so a change to the
            // supported accessories has to be made in both arrays.
            highLevelHelper.AddAccessorySlot(root,
                   "Connector1",
                   1,
                   new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" },
                   LocalizedStrings.Connector1);
        }
	}
}

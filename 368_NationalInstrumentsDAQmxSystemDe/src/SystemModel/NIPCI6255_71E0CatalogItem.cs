/*
 * Declares a catalog entry for a PCI multifunction I/O module and, in Build, describes it through
 * the module helper. Build creates the root module node with a bus-number metadata value of 1. It
 * then stores front-panel types, analog, counter and digital channel names, power-up states and
 * discovery settings on that node with builder.SetValue. Finally it adds two accessory connector
 * slots. That last step casts the same module helper to IAccessoryConnectorHighLevelHelper, so the
 * helper returned by GetHighLevelHelper must also implement that interface or the cast throws
 * InvalidCastException. No state is kept between Build calls.
 */
#pragma warning disable 1591

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	using System.ComponentModel.Composition;
	using System.Xml.Linq;
	
	using NationalInstruments.SourceModel;
	using NationalInstruments.SoftFrontPanel.SystemModel;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.SystemModel;
	
	using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

	/// <summary>
	/// Provides an export for NIPCI6255_71E0 catalog item.
	/// </summary>
	[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[ExportItemToCatalog(typeof(NIPCI6255_71E0CatalogItem))]
	[WithHardwareIdentifierMetadata((ushort) 1, (ushort) 0x1093, (ushort) 0x71E0)]
	[WithHardwareDetectionMetadata(HardwareDetection.DetectableAndConnectable)]
	public class NIPCI6255_71E0CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
	{
		/// <summary>
		/// Defines the XName for NIPCI6255_71E0 catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCI6255_71E0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		/// <summary>
		/// Initializes an instance of the <see cref="NIPCI6255_71E0CatalogItem"/> class.
		/// </summary>
		public NIPCI6255_71E0CatalogItem() { }
		
		/// <summary>
		/// Builds the Catalog Item with the given <paramref name="builder"/>.
		/// </summary>
		/// <param name="builder">The builder to use.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// This helper is used both to create the root and, after a cast, to add the accessory
			// slots at the end.
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The named argument busNumberCatalogItemMetadata is set to 1; the third argument
			// repeats the local part of Name.
			var module = moduleHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6255_71E0", null, busNumberCatalogItemMetadata: 1);
			// The front-panel list covers analog input and output, counter input and output, and
			// digital input and output.
			builder.SetValue(
			    module,
				SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new[]
				{
				    "NationalInstruments.InstrumentFramework.AnalogInput",
				    "NationalInstruments.InstrumentFramework.AnalogOutput",
				    "NationalInstruments.InstrumentFramework.CounterInput",
				    "NationalInstruments.InstrumentFramework.CounterInput",
				    "NationalInstruments.InstrumentFramework.CounterOutput",
				    "NationalInstruments.InstrumentFramework.DigitalInput",
				    "NationalInstruments.InstrumentFramework.DigitalOutput"
				});
			
			// The 80 names run from ai0 to ai79 and are in string order rather than numeric order,
			// so ai10 through ai19 come before ai2.
			builder.SetValue(
				module,
				DAQmxSymbols.AIChannels,
				new []
				{
				    "ai0",
				    "ai1",
				    "ai10",
				    "ai11",
				    "ai12",
				    "ai13",
				    "ai14",
				    "ai15",
				    "ai16",
				    "ai17",
				    "ai18",
				    "ai19",
				    "ai2",
				    "ai20",
				    "ai21",
				    "ai22",
				    "ai23",
				    "ai24",
				    "ai25",
				    "ai26",
				    "ai27",
				    "ai28",
				    "ai29",
				    "ai3",
				    "ai30",
				    "ai31",
				    "ai32",
				    "ai33",
				    "ai34",
				    "ai35",
				    "ai36",
				    "ai37",
				    "ai38",
				    "ai39",
				    "ai4",
				    "ai40",
				    "ai41",
				    "ai42",
				    "ai43",
				    "ai44",
				    "ai45",
				    "ai46",
				    "ai47",
				    "ai48",
				    "ai49",
				    "ai5",
				    "ai50",
				    "ai51",
				    "ai52",
				    "ai53",
				    "ai54",
				    "ai55",
				    "ai56",
				    "ai57",
				    "ai58",
				    "ai59",
				    "ai6",
				    "ai60",
				    "ai61",
				    "ai62",
				    "ai63",
				    "ai64",
				    "ai65",
				    "ai66",
				    "ai67",
				    "ai68",
				    "ai69",
				    "ai7",
				    "ai70",
				    "ai71",
				    "ai72",
				    "ai73",
				    "ai74",
				    "ai75",
				    "ai76",
				    "ai77",
				    "ai78",
				    "ai79",
				    "ai8",
				    "ai9"
				});
			
			// Internal analog channels are kept in their own property, apart from the user
			// channels above; all 15 names begin with an underscore and name a pair of signals
			// joined by "_vs_".
			builder.SetValue(
				module,
				DAQmxSymbols.AIInternalChannels,
				new []
				{
				    "_ai0_vs_calSrcHi",
				    "_ai8_vs_calSrcHi",
				    "_aignd_vs_aignd",
				    "_aignd_vs_aisense",
				    "_aignd_vs_aisense2",
				    "_aignd_vs_calSrcHi",
				    "_ao0_vs_aognd",
				    "_ao1_vs_aognd",
				    "_boardTempSensor_vs_aignd",
				    "_calSrcHi_vs_aignd",
				    "_calSrcHi_vs_calSrcHi",
				    "_calSrcLo_vs_aignd",
				    "_calSrcMid_vs_aignd",
				    "_calref_vs_aignd",
				    "_calref_vs_calSrcHi"
				});

			// Two analog output channels, matching the ao0 and ao1 pairs that appear in the
			// internal channel list.
			builder.SetValue(
				module,
				DAQmxSymbols.AOChannels,
				new []
				{
				    "ao0",
				    "ao1"
				});
			
			builder.SetValue(
				module,
				DAQmxSymbols.CIChannels,
				new []
				{
				    "ctr0",
				    "ctr1"
				});
			
			// Counter outputs include "freqout" in addition to the two counters listed for input,
			// so the output list has three names against two.
			builder.SetValue(
				module,
				DAQmxSymbols.COChannels,
				new []
				{
				    "ctr0",
				    "ctr1",
				    "freqout"
				});
			
			// Digital input covers 24 lines, eight on each of port0, port1 and port2, matching the
			// three ports in DIPorts.
			builder.SetValue(
				module,
				DAQmxSymbols.DILines,
				new []
				{
				    "port0/line0",
				    "port0/line1",
				    "port0/line2",
				    "port0/line3",
				    "port0/line4",
				    "port0/line5",
				    "port0/line6",
				    "port0/line7",
				    "port1/line0",
				    "port1/line1",
				    "port1/line2",
				    "port1/line3",
				    "port1/line4",
				    "port1/line5",
				    "port1/line6",
				    "port1/line7",
				    "port2/line0",
				    "port2/line1",
				    "port2/line2",
				    "port2/line3",
				    "port2/line4",
				    "port2/line5",
				    "port2/line6",
				    "port2/line7"
				});
	
			builder.SetValue(
				module,
				DAQmxSymbols.DIPorts,
				new []
				{
				    "port0",
				    "port1",
				    "port2"
				});
			
			// Output lines are the same 24 names as the input lines, so every line is listed for
			// both directions, and DOPorts repeats the same three ports.
			builder.SetValue(
				module,
				DAQmxSymbols.DOLines,
				new []
				{
				    "port0/line0",
				    "port0/line1",
				    "port0/line2",
				    "port0/line3",
				    "port0/line4",
				    "port0/line5",
				    "port0/line6",
				    "port0/line7",
				    "port1/line0",
				    "port1/line1",
				    "port1/line2",
				    "port1/line3",
				    "port1/line4",
				    "port1/line5",
				    "port1/line6",
				    "port1/line7",
				    "port2/line0",
				    "port2/line1",
				    "port2/line2",
				    "port2/line3",
				    "port2/line4",
				    "port2/line5",
				    "port2/line6",
				    "port2/line7"
				});
	
			builder.SetValue(
				module,
				DAQmxSymbols.DOPorts,
				new []
				{
				    "port0",
				    "port1",
				    "port2"
				});
			
			// All 24 digital lines can take a power-up state, listed in the same order as the line
			// lists above.
			builder.SetValue(
				module,
				DAQmxSymbols.DigitalPowerUpStateLines,
				new []
				{
				    "port0/line0",
				    "port0/line1",
				    "port0/line2",
				    "port0/line3",
				    "port0/line4",
				    "port0/line5",
				    "port0/line6",
				    "port0/line7",
				    "port1/line0",
				    "port1/line1",
				    "port1/line2",
				    "port1/line3",
				    "port1/line4",
				    "port1/line5",
				    "port1/line6",
				    "port1/line7",
				    "port2/line0",
				    "port2/line1",
				    "port2/line2",
				    "port2/line3",
				    "port2/line4",
				    "port2/line5",
				    "port2/line6",
				    "port2/line7"
				});
				
				// The states array has 24 Tristate entries, one for each line in the previous
				// list; the USB device in the other catalog item uses Low instead.
				builder.SetValue(
				module,
				DAQmxSymbols.DigitalPowerUpStates,
				new []
				{
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate,
				    DigitalPowerUpStatesEnum.Tristate
				});
			
			// Marks power-up states as supported, to go with the two arrays set just above.
			builder.SetValue(
				module, 
				DAQmxSymbols.IsDigitalPowerUpStateSupported, 
				true);

			// Reset and self-test modes are stored as int casts of the enum values, not as the
			// enum types.
			builder.SetValue(
			    module, 
			    DiscoverySymbols.SupportedResetModes, 
			    (int)ResetModes.Normal);
			
			builder.SetValue(
			    module, 
			    DiscoverySymbols.SupportedSelfTestModes, 
			    (int)SelfTestModes.Normal);
			
			// Unlike the USB digital device, this module reports self-calibration as supported.
			builder.SetValue(
			    module, 
			    DiscoverySymbols.SupportsSelfCalibration, 
			    true);

			// An explicit cast, not "as", so a helper without this interface fails here with an
			// exception rather than a null reference later.
			var accessoryConnectorHelper = (IAccessoryConnectorHighLevelHelper)moduleHelper;
			// Slot "Connector0" at index 0 accepts five accessory type names, with its display
			// text taken from LocalizedStrings.Connector0.
			accessoryConnectorHelper.AddAccessorySlot(module, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
            // Slot "Connector1" at index 1 accepts only two accessory types, one of them shared
            // with Connector0.
            accessoryConnectorHelper.AddAccessorySlot(module, "Connector1", 1, new[] { "68-Pin TB", "68-Pin Extended AI" }, LocalizedStrings.Connector1);
		}
	}
}
#pragma warning restore 1591

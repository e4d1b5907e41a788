/*
 * Builds the catalog entry for one multifunction I/O device model. Its attributes export the class
 * to the catalog with license, hardware identifier and hardware detection metadata, and Build
 * fills in the entry. Build gets a module helper from the builder and creates a root process under
 * the M Series PCI module kind. It then records on that root the soft front panels, analog and
 * counter channel names, digital lines and ports, digital power-up defaults, and reset, self-test
 * and self-calibration capabilities, and ends by adding one accessory slot. Every value is stored
 * against that one root, so CreateRoot has to run before any SetValue call.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The attributes carry the metadata: the exported type, two license identifier GUIDs, three
	/// hardware identifier numbers and enabled detection; the numbers are passed on as written.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI6281_70BDCatalogItem))]
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(1, 4243, 28861)]
	[WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
	public class NIPCI6281_70BDCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
	{
		// The local part of this name is the same model string that Build passes to CreateRoot.
		public static readonly XName Name = XName.Get("NIPCI6281_70BD", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		// Build only writes through the builder and the helper, and it returns nothing; the
		// entry's content is whatever these calls record.
		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The root process is tagged with the PCI module kind and a localized display name,
			// and every later SetValue and AddAccessorySlot call targets it.
			IProcess iProcess = highLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6281_70BD", null, 1);
			// Seven panel identifiers cover analog input and output, counters and digital I/O.
			builder.SetValue(iProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[7]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput"
			});
			// The 16 names ai0 to ai15 are listed in ordinal string order, so ai10 through ai15
			// sit between ai1 and ai2.
			builder.SetValue(iProcess, DAQmxSymbols.AIChannels, new string[16]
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
				"ai9"
			});
			// Internal channels use the underscore-prefixed "_source_vs_reference" form and are
			// stored separately from the user-visible AI list.
			builder.SetValue(iProcess, DAQmxSymbols.AIInternalChannels, new string[15]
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
			// Two analog output channels are stored here, which matches the AnalogOutput panel
			// listed above.
			builder.SetValue(iProcess, DAQmxSymbols.AOChannels, new string[2]
			{
				"ao0",
				"ao1"
			});
			builder.SetValue(iProcess, DAQmxSymbols.CIChannels, new string[2]
			{
				"ctr0",
				"ctr1"
			});
			// The output list repeats ctr0 and ctr1 from the input list and adds freqout, giving
			// three entries.
			builder.SetValue(iProcess, DAQmxSymbols.COChannels, new string[3]
			{
				"ctr0",
				"ctr1",
				"freqout"
			});
			// 24 names make three ports of eight lines each (port0 to port2, line0 to line7).
			// DOLines and DigitalPowerUpStateLines repeat this exact list.
			builder.SetValue(iProcess, DAQmxSymbols.DILines, new string[24]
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
			builder.SetValue(iProcess, DAQmxSymbols.DIPorts, new string[3]
			{
				"port0",
				"port1",
				"port2"
			});
			builder.SetValue(iProcess, DAQmxSymbols.DOLines, new string[24]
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
			builder.SetValue(iProcess, DAQmxSymbols.DOPorts, new string[3]
			{
				"port0",
				"port1",
				"port2"
			});
			builder.SetValue(iProcess, DAQmxSymbols.DigitalPowerUpStateLines, new string[24]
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
			// There are 24 Tristate values, the same count as the power-up line list above.
			builder.SetValue(iProcess, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[24]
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
			builder.SetValue(iProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes are stored as the integer 1 and passed through unchanged.
			builder.SetValue(iProcess, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(iProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(iProcess, DiscoverySymbols.SupportsSelfCalibration, true);
			// This adds one accessory slot named Connector0 at index 0 that accepts the five
			// listed 68-pin accessory types, with a localized label.
			highLevelHelper.AddAccessorySlot(iProcess, "Connector0", 0, new string[5]
			{
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16"
			}, LocalizedStrings.Connector0);
		}
	}
}

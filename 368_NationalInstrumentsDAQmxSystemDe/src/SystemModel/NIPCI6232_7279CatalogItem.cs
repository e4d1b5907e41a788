/*
 * Describes one PCI multifunction I/O device to the plugin catalog. The class attributes export it
 * and attach its hardware identifier and detection metadata, and Build fills in the device model.
 * Build gets a module helper from the builder and creates the root model with it. It then sets
 * each channel, line and capability list on that root with SetValue, and adds one accessory slot
 * last. Every SetValue call needs the root that CreateRoot returns, so the root has to be created
 * first.
 */
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Defines how to export NIPCI6232_7279CatalogItem to the plugin catalog.
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[WithHardwareIdentifierMetadata(0x01, 0x1093, 0x7279)]
	[ExportItemToCatalog(typeof(NIPCI6232_7279CatalogItem))]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	public class NIPCI6232_7279CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
	{
		/// <summary>
		/// The local part of this qualified name is the same string that Build passes to
		/// CreateRoot.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCI6232_7279", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var builderHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Creates the root element of the M Series PCI module kind with a localized display
			// name. It takes one slot and is given no identifier.
			var mseriesPCIModuleKindModel = builderHelper.CreateRoot(
				MSeriesPCIModuleKind.Name,
				LocalizedStrings.MultifunctionIODevice,
				"NIPCI6232_7279",
				identifier: null,
				numberOfSlotsTaken: 1);
			builder.SetValue(mseriesPCIModuleKindModel, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// The sixteen names are sorted as strings, so ai10 to ai15 come before ai2.
			builder.SetValue(mseriesPCIModuleKindModel, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
			builder.SetValue(mseriesPCIModuleKindModel, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
			builder.SetValue(mseriesPCIModuleKindModel, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
			builder.SetValue(mseriesPCIModuleKindModel, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
			// Counter output lists freqout in addition to the two counters that counter input also
			// has.
			builder.SetValue(mseriesPCIModuleKindModel, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
			builder.SetValue(mseriesPCIModuleKindModel, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5" });
			builder.SetValue(mseriesPCIModuleKindModel, DAQmxSymbols.DIPorts, new[] { "port0" });
			// Digital input uses port0 with six lines and digital output uses port1 with four
			// lines. Each line name starts with its port.
			builder.SetValue(mseriesPCIModuleKindModel, DAQmxSymbols.DOLines, new[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
			builder.SetValue(mseriesPCIModuleKindModel, DAQmxSymbols.DOPorts, new[] { "port1" });
			// The power-up lines and states are parallel arrays of four entries each, so
			// port1/line0 gets the first Low. Only the port1 output lines appear here, and the two
			// arrays keep the same length.
			builder.SetValue(mseriesPCIModuleKindModel, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
			builder.SetValue(mseriesPCIModuleKindModel, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
			builder.SetValue(mseriesPCIModuleKindModel, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes are set as the integer 1, while self-calibration is a
			// boolean flag.
			builder.SetValue(mseriesPCIModuleKindModel, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(mseriesPCIModuleKindModel, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(mseriesPCIModuleKindModel, DiscoverySymbols.SupportsSelfCalibration, true);
			
			// Adds one accessory slot, Connector0 at index 0, that takes a 37-Pin TB accessory and
			// has a localized label.
			builderHelper.AddAccessorySlot(mseriesPCIModuleKindModel, "Connector0", 0, new[] { "37-Pin TB" }, LocalizedStrings.Connector0);
		}

	}
}

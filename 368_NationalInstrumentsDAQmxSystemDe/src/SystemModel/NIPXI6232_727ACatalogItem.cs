/*
 * Describes one PXI multifunction I/O module to the plugin catalog. Alongside the export, hardware
 * identifier and detection attributes, WithModuleMetadata ties the class to the PXI hybrid
 * connector catalog item. Build creates the root model through the module helper and sets the
 * channel, line, power-up and discovery values on it. It then adds the PXI module connector and
 * the accessory slot. Each later call takes the root from CreateRoot, so the root must exist
 * before any of them run.
 */
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Versioning;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Defines how to export NIPXI6232_727ACatalogItem to the plugin catalog.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(0x01, 0x1093, 0x727A)]
	[ExportItemToCatalog(typeof(NIPXI6232_727ACatalogItem))]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 0x01, 0x00)]
	public class NIPXI6232_727ACatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
	{
		// The local name here is the same string that Build hands to CreateRoot.
		public static readonly XName Name = XName.Get("NIPXI6232_727A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var builderHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Creates the root element of the M Series PXI module kind, labeled with the localized
			// PXI module name, with no hardware identifier and a catalogId of 1.
			var mseriesPXIModuleKindModel = builderHelper.CreateRoot(
				MSeriesPXIModuleKind.Name,
				LocalizedStrings.PXIMultifunctionIOModule,
				"NIPXI6232_727A",
				hardwareIdentifier: null,
				catalogId: 1);
			builder.SetValue(mseriesPXIModuleKindModel, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// The sixteen analog input names are in string order, so ai10 to ai15 come before ai2.
			builder.SetValue(mseriesPXIModuleKindModel, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
			builder.SetValue(mseriesPXIModuleKindModel, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
			builder.SetValue(mseriesPXIModuleKindModel, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
			builder.SetValue(mseriesPXIModuleKindModel, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
			// Counter output has freqout as well as the two counters that counter input lists.
			builder.SetValue(mseriesPXIModuleKindModel, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
			builder.SetValue(mseriesPXIModuleKindModel, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5" });
			builder.SetValue(mseriesPXIModuleKindModel, DAQmxSymbols.DIPorts, new[] { "port0" });
			// Port0 holds the six input lines and port1 holds the four output lines, and each line
			// name is prefixed by its port.
			builder.SetValue(mseriesPXIModuleKindModel, DAQmxSymbols.DOLines, new[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
			builder.SetValue(mseriesPXIModuleKindModel, DAQmxSymbols.DOPorts, new[] { "port1" });
			// The lines pair by position with the four Low states that follow, so port1/line2 gets
			// the third Low. Only the output lines are listed, and both arrays must stay the same
			// length.
			builder.SetValue(mseriesPXIModuleKindModel, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
			builder.SetValue(mseriesPXIModuleKindModel, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
			builder.SetValue(mseriesPXIModuleKindModel, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// The reset and self-test modes are integers here, while self-calibration is a
			// boolean.
			builder.SetValue(mseriesPXIModuleKindModel, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(mseriesPXIModuleKindModel, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(mseriesPXIModuleKindModel, DiscoverySymbols.SupportsSelfCalibration, true);
			
			// Adds a connector named PXI. Its target type is written in the {namespace}local form
			// that XName parses, and it names the hybrid connector type from the PXI framework
			// namespace.
			builderHelper.AddModuleConnector(mseriesPXIModuleKindModel, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
			// Unlike the PCI items, this Connector0 slot at index 0 accepts two accessory names:
			// 37-Pin TB and 37-Pin TB PXI.
			builderHelper.AddAccessorySlot(mseriesPXIModuleKindModel, "Connector0", 0, new[] { "37-Pin TB", "37-Pin TB PXI" }, LocalizedStrings.Connector0);
		}

	}
}

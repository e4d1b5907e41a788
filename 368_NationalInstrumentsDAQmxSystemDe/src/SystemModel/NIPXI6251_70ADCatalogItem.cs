/*
 * Describes a second multifunction I/O module as a catalog item of the same M-series PXI module
 * kind, with the same export attributes apart from its hardware identifier. Build creates the root
 * process first and then attaches every value to it: front panels, analog input and output
 * channels, counters, digital lines and ports, power-up defaults and discovery capabilities.
 * Unlike the module above, it declares two analog output channels, adds an analog-output front
 * panel and includes internal paths on those outputs. It ends by adding the PXI slot connector and
 * one accessory slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Metadata for the catalog export, as on the first item. The last number of the hardware
	/// identifier is 28845 here and 28846 there.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new object[]
	{
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[ExportItemToCatalog(typeof(NIPXI6251_70ADCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(1, 4243, 28845)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	[WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
	public class NIPXI6251_70ADCatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>, ICatalogItemExport
	{
		// The local part matches the identifier that Build passes to CreateRoot.
		public static readonly XName Name = XName.Get("NIPXI6251_70AD", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		// Every SetValue call and connector added here targets the single root process created at
		// the start.
		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The root uses the same kind and localized title as the first item, and only its
			// identifier differs.
			IProcess process = highLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6251_70AD", null);
			// Seven panel identifiers, the list of the first item plus an AnalogOutput entry. This
			// one stays a plain array rather than a read-only wrapper.
			builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[7] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// Sixteen analog inputs in ordinal string order, for example ai10 before ai2.
			builder.SetValue(process, DAQmxSymbols.AIChannels, Array.AsReadOnly(new string[16]
			{
				"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3",
				"ai4", "ai5", "ai6", "ai7", "ai8", "ai9"
			}));
			// Sixteen internal paths: the fourteen of the first item plus _ao0_vs_aognd and
			// _ao1_vs_aognd, which refer to the two outputs set next.
			builder.SetValue(process, DAQmxSymbols.AIInternalChannels, Array.AsReadOnly(new string[16]
			{
				"_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd",
				"_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"
			}));
			// Two analog output channels, ao0 and ao1, which the first item does not have.
			builder.SetValue(process, DAQmxSymbols.AOChannels, Array.AsReadOnly(new string[2] { "ao0", "ao1" }));
			builder.SetValue(process, DAQmxSymbols.CIChannels, Array.AsReadOnly(new string[2] { "ctr0", "ctr1" }));
			// Counter output lists freqout besides ctr0 and ctr1.
			builder.SetValue(process, DAQmxSymbols.COChannels, Array.AsReadOnly(new string[3] { "ctr0", "ctr1", "freqout" }));
			// Three ports of eight lines give 24 names, and the output and power-up line lists
			// repeat them.
			builder.SetValue(process, DAQmxSymbols.DILines, Array.AsReadOnly(new string[24]
			{
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1",
				"port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3",
				"port2/line4", "port2/line5", "port2/line6", "port2/line7"
			}));
			builder.SetValue(process, DAQmxSymbols.DIPorts, Array.AsReadOnly(new string[3] { "port0", "port1", "port2" }));
			builder.SetValue(process, DAQmxSymbols.DOLines, Array.AsReadOnly(new string[24]
			{
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1",
				"port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3",
				"port2/line4", "port2/line5", "port2/line6", "port2/line7"
			}));
			builder.SetValue(process, DAQmxSymbols.DOPorts, Array.AsReadOnly(new string[3] { "port0", "port1", "port2" }));
			builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, Array.AsReadOnly(new string[24]
			{
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1",
				"port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3",
				"port2/line4", "port2/line5", "port2/line6", "port2/line7"
			}));
			// Holds 24 Tristate entries, the same count as the power-up line list just above.
			builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, Array.AsReadOnly(new DigitalPowerUpStatesEnum[24]
			{
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
			}));
			// Marks digital power-up states as supported, alongside the lists set just above.
			builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes are the integer 1, as on the first item.
			builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
			// The same PXI hybrid connector kind that the class metadata names by type.
			highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
			// Adds one accessory slot, Connector0 at index 0, accepting the same six accessory
			// names as the first item.
			highLevelHelper.AddAccessorySlot(process, "Connector0", 0, new string[6] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
		}
	}
}

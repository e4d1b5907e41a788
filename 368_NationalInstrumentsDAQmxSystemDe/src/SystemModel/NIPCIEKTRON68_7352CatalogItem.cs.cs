/*
 * Describes a PCI Express multifunction device to the catalog as a module. Build gets a module
 * helper, creates a root node of the PCI module kind and then sets every property on that root
 * with builder.SetValue. The channel lists, digital power-up settings and discovery options follow
 * the same pattern as the USB device in this document, but with fifteen internal channels and
 * twenty-four digital lines. Instead of a connector, Build ends by adding one accessory slot to
 * the root that names the accessory types it accepts.
 */
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents a PCIE-KTRON_6368 device in the catalog.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCIEKTRON68_7352CatalogItem), AccessModifier=CatalogAccessModifier.Internal)]
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[WithHardwareIdentifierMetadata(1, 4243, 29522)]
	[WithHardwareDetectionMetadata(HardwareDetection.Field)]
	public class NIPCIEKTRON68_7352CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
	{
		/// <summary>
		/// The unique name for this catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCIEKTRON68_7352", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		/// <summary>
		/// Initializes a new instance of the NIPCIEKTRON68_7352CatalogItem class.
		/// </summary>
		public NIPCIEKTRON68_7352CatalogItem()
		{
		}
		
		/// <summary>
		/// Builds the item representing PCIE-KTRON_6368.
		/// </summary>
		/// <param name="builder">The item builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// A module helper, not a device helper, is used here; it provides both CreateRoot and
			// AddAccessorySlot.
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The root uses the PCI module kind name and a generic localized device label, and its
			// name string equals the local part of Name.
			var system = moduleHelper.CreateRoot(
				MSeriesPCIModuleKind.Name,
				Resources.LocalizedStrings.Device,
				"NIPCIEKTRON68_7352");
			builder.SetValue(
				system, 
				NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
				new string[] { 
					"NationalInstruments.InstrumentFramework.AnalogInput",
					"NationalInstruments.InstrumentFramework.AnalogOutput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterOutput",
					"NationalInstruments.InstrumentFramework.DigitalInput",
					"NationalInstruments.InstrumentFramework.DigitalOutput",
				});
			// Sixteen analog inputs, given in string sort order, so the list runs ai0, ai1, ai10
			// and on.
			builder.SetValue(system, DAQmxSymbols.AIChannels, new string[] { "ai0" ,
				"ai1" ,
				"ai10" ,
				"ai11" ,
				"ai12" ,
				"ai13" ,
				"ai14" ,
				"ai15" ,
				"ai2" ,
				"ai3" ,
				"ai4" ,
				"ai5" ,
				"ai6" ,
				"ai7" ,
				"ai8" ,
				"ai9" });
			// Fifteen internal channels; compared with the USB device list above, this one adds
			// _aignd_vs_aisense2.
			builder.SetValue(system, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi" ,
				"_ai8_vs_calSrcHi" ,
				"_aignd_vs_aignd" ,
				"_aignd_vs_aisense" ,
				"_aignd_vs_aisense2" ,
				"_aignd_vs_calSrcHi" ,
				"_ao0_vs_aognd" ,
				"_ao1_vs_aognd" ,
				"_boardTempSensor_vs_aignd" ,
				"_calSrcHi_vs_aignd" ,
				"_calSrcHi_vs_calSrcHi" ,
				"_calSrcLo_vs_aignd" ,
				"_calSrcMid_vs_aignd" ,
				"_calref_vs_aignd" ,
				"_calref_vs_calSrcHi" });
			builder.SetValue(system, DAQmxSymbols.AOChannels, new string[] { "ao0" ,
				"ao1" });
			builder.SetValue(system, DAQmxSymbols.CIChannels, new string[] { "ctr0" ,
				"ctr1" });
			// Counter outputs add freqout to the two counters that also appear as counter inputs.
			builder.SetValue(system, DAQmxSymbols.COChannels, new string[] { "ctr0" ,
				"ctr1" ,
				"freqout" });
			// Twenty-four digital input lines, eight on each of port0, port1 and port2; with no
			// line number above 7, string order and numeric order are the same.
			builder.SetValue(system, DAQmxSymbols.DILines, new string[] { "port0/line0" ,
				"port0/line1" ,
				"port0/line2" ,
				"port0/line3" ,
				"port0/line4" ,
				"port0/line5" ,
				"port0/line6" ,
				"port0/line7" ,
				"port1/line0" ,
				"port1/line1" ,
				"port1/line2" ,
				"port1/line3" ,
				"port1/line4" ,
				"port1/line5" ,
				"port1/line6" ,
				"port1/line7" ,
				"port2/line0" ,
				"port2/line1" ,
				"port2/line2" ,
				"port2/line3" ,
				"port2/line4" ,
				"port2/line5" ,
				"port2/line6" ,
				"port2/line7" });
			builder.SetValue(system, DAQmxSymbols.DIPorts, new string[] { "port0" ,
				"port1" ,
				"port2" });
			// Repeats the same 24 names in the same order as DILines.
			builder.SetValue(system, DAQmxSymbols.DOLines, new string[] { "port0/line0" ,
				"port0/line1" ,
				"port0/line2" ,
				"port0/line3" ,
				"port0/line4" ,
				"port0/line5" ,
				"port0/line6" ,
				"port0/line7" ,
				"port1/line0" ,
				"port1/line1" ,
				"port1/line2" ,
				"port1/line3" ,
				"port1/line4" ,
				"port1/line5" ,
				"port1/line6" ,
				"port1/line7" ,
				"port2/line0" ,
				"port2/line1" ,
				"port2/line2" ,
				"port2/line3" ,
				"port2/line4" ,
				"port2/line5" ,
				"port2/line6" ,
				"port2/line7" });
			builder.SetValue(system, DAQmxSymbols.DOPorts, new string[] { "port0" ,
				"port1" ,
				"port2" });
			// Holds the same 24 names in the same order as DILines and DOLines, because string
			// order and numeric order agree for these names.
			builder.SetValue(system, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0" ,
				"port0/line1" ,
				"port0/line2" ,
				"port0/line3" ,
				"port0/line4" ,
				"port0/line5" ,
				"port0/line6" ,
				"port0/line7" ,
				"port1/line0" ,
				"port1/line1" ,
				"port1/line2" ,
				"port1/line3" ,
				"port1/line4" ,
				"port1/line5" ,
				"port1/line6" ,
				"port1/line7" ,
				"port2/line0" ,
				"port2/line1" ,
				"port2/line2" ,
				"port2/line3" ,
				"port2/line4" ,
				"port2/line5" ,
				"port2/line6" ,
				"port2/line7" });
			// Twenty-four entries, all Tristate, equal in count to DigitalPowerUpStateLines.
			builder.SetValue(system, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate,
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
				DigitalPowerUpStatesEnum.Tristate });
			builder.SetValue(system, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes are each given the integer 1, and self-calibration is
			// marked as supported.
			builder.SetValue(system, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(system, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(system, DiscoverySymbols.SupportsSelfCalibration, true);
			// Adds one slot named Connector0 at index 0 that lists five accepted accessory names,
			// with a localized display name as the last argument.
			moduleHelper.AddAccessorySlot(
				system,
				"Connector0",
				0,
				new string[] { "68-Pin TB", 
					"68-Pin SC", 
					"Base 68-Pin BNC", 
					"Extended 68-Pin BNC", 
					"68-Pin MIO16" },
				Resources.LocalizedStrings.Connector0);
		}
	}
}

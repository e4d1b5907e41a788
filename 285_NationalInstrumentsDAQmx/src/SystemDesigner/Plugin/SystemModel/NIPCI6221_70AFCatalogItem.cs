/*
 * Describes a PCI multifunction I/O device with analog output as a catalog entry, matched to
 * PCI/PXI hardware found by probing. Build first creates the root module, and each later SetValue
 * attaches one property to it. Those properties cover front panels, analog input and output,
 * counters, and digital lines and ports with power-up states. Reset, self-test and
 * self-calibration capabilities follow. Finally one accessory connector slot is added. The channel
 * layout matches the 6220 item except for the two analog outputs and their internal channels.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Xml.Linq;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Catalog export with two license identifiers. It holds a hardware identifier pairing the
	/// PCI/PXI bus type with two numbers, the second equal to the class name's hex suffix, and says
	/// the device is found by probing.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI6221_70AFCatalogItem))]
	[PartMetadata("LicenseIdentifier",
		new string [] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 0x1093, 0x70AF)]
	[WithHardwareDetectionMetadata(HardwareDetection.ByProbingHardware)]
	public class NIPCI6221_70AFCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
	{
		// XML-qualified name of this item, whose local part repeats the string given to
		// CreateRoot.
		public static readonly XName Name = XName.Get("NIPCI6221_70AF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

	   // Populates the builder with this device's module and properties; the order matters only in
	   // that the module must exist before any SetValue.
	   public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Root module of the M Series PCI kind, using one slot and no identifier.
			IProcess module = moduleHelper.CreateRoot(
				MSeriesPCIModuleKind.Name,
				LocalizedStrings.MultifunctionIODevice,
				"NIPCI6221_70AF",
				identifier: null, numberOfSlotsTaken: 1);

			// Front panels offered; unlike the 6220 list this one includes AnalogOutput, backed by
			// the AOChannels value set below.
			builder.SetValue<IEnumerable<string>>(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput"		   
			});


			// Analog inputs are listed in string order, so ai10 to ai15 come right after ai1 and
			// ai9 comes last.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[]{"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai2","ai3","ai4","ai5","ai6","ai7","ai8","ai9"});
			// Internal channel list; compared with the 6220 it adds the two ao-versus-aognd
			// entries for the analog outputs.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIInternalChannels, new string[]{"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_aisense2","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
			// Two analog output channels; the 6220 item sets no value for this property.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AOChannels, new string[]{"ao0","ao1"});
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.CIChannels, new string[]{"ctr0","ctr1"});
			// Counter outputs: both counters plus freqout, while counter inputs list only the two
			// counters.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.COChannels, new string[]{"ctr0","ctr1","freqout"});
			// 24 digital input lines across port0 to port2, eight each, matching the three names
			// in DIPorts.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DILines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DIPorts, new string[]{"port0","port1","port2"});
			// Output lines repeat the input layout, so every line on the three ports is listed for
			// both directions.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOLines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOPorts, new string[]{"port0","port1","port2"});
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			// Power-up state per line: 24 Tristate values, one for each entry in the line list
			// just above. Their lengths should stay equal.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(module, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
			// Marks power-up state configuration as supported, the flag that goes with the two
			// lists above.
			builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Capability enums are stored as plain int values.
			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);
			
			// Connector helper is the module helper object seen through the accessory connector
			// interface.
			IAccessoryConnectorHighLevelHelper accessoryConnectorHelper = moduleHelper as IAccessoryConnectorHighLevelHelper;

			// One connector slot, Connector0 at index 0, listing the five 68-pin accessories it
			// accepts and a localized label.
			accessoryConnectorHelper.AddAccessorySlot(module, "Connector0", 0,
				new string[] {   "68-Pin TB"
						,"68-Pin SC"
						,"Base 68-Pin BNC"
						,"Extended 68-Pin BNC"
						,"68-Pin MIO16"
				},
				LocalizedStrings.Connector0
				);
		}
	}
}

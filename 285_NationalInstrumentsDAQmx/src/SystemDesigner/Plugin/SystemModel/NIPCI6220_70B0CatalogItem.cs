/*
 * Describes one PCI multifunction I/O device as a catalog entry. The class attributes export it
 * and tie it to a PCI/PXI hardware identifier that is detected by probing. Build creates the root
 * module first, because every later call targets that module. It then fills in the soft front
 * panels, analog input, counter and digital channel name lists, digital power-up states, and
 * reset, self-test and self-calibration support. Last, it adds one accessory connector slot. No
 * analog output channel list or panel is set for this device.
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
	/// Exports the class to the catalog. It attaches two license identifiers and pairs the PCI/PXI
	/// bus type with two numbers, the second matching the hex suffix in the class name. Detection
	/// metadata says the device is found by probing hardware.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI6220_70B0CatalogItem))]
	[PartMetadata("LicenseIdentifier",
		new string [] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 0x1093, 0x70B0)]
	[WithHardwareDetectionMetadata(HardwareDetection.ByProbingHardware)]
	public class NIPCI6220_70B0CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
	{
		// Qualified XML name of this catalog item; its local part is the same string passed to
		// CreateRoot below.
		public static readonly XName Name = XName.Get("NIPCI6220_70B0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

	   // Builds the whole device description through the supplied builder; nothing is returned,
	   // every result is stored on the builder's module.
	   public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Creates the root module of the M Series PCI kind, with a localized display label and
			// one slot taken, and passes no identifier.
			IProcess module = moduleHelper.CreateRoot(
				MSeriesPCIModuleKind.Name,
				LocalizedStrings.MultifunctionIODevice,
				"NIPCI6220_70B0",
				identifier: null, numberOfSlotsTaken: 1);

			// Soft front panel types offered for this device. Analog output is absent, in line
			// with the lack of an AOChannels value below.
			builder.SetValue<IEnumerable<string>>(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput"		   
			});


			// Sixteen analog input names in string order, so ai10 to ai15 sit between ai1 and ai2
			// rather than after ai9.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[]{"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai2","ai3","ai4","ai5","ai6","ai7","ai8","ai9"});
			// Internal analog input channels, kept in a separate list from the sixteen user
			// channels above.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIInternalChannels, new string[]{"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_aisense2","_aignd_vs_calSrcHi","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.CIChannels, new string[]{"ctr0","ctr1"});
			// Counter outputs list freqout in addition to the two counters that also appear as
			// counter inputs.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.COChannels, new string[]{"ctr0","ctr1","freqout"});
			// Digital input lines: three ports of eight lines each, 24 names, written as port/line
			// paths.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DILines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DIPorts, new string[]{"port0","port1","port2"});
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOLines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOPorts, new string[]{"port0","port1","port2"});
			// The same 24 line names, this time as the lines whose power-up state can be set.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			// One Tristate entry for each of the 24 power-up lines above, so both lists have the
			// same length. Adding a line needs a matching state here.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(module, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
			builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test support are stored as the int value of each enum, not as the
			// enum type itself.
			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);
			
			// Connector support comes from the same helper object, cast to the accessory connector
			// interface.
			IAccessoryConnectorHighLevelHelper accessoryConnectorHelper = moduleHelper as IAccessoryConnectorHighLevelHelper;

			// Adds slot Connector0 at index 0 to the module, accepting five 68-pin accessory types
			// and shown under a localized label.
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

/*
 * Describes fixed hardware entries for a design catalog: two multifunction I/O modules and two
 * accessories. Attributes export each class to the catalog. Its Build method gets a high-level
 * helper from the builder, creates a root process with it, then writes property values onto that
 * process through builder.SetValue. Module entries fill in channel and line names, digital
 * power-up defaults, discovery capabilities and connector slots; accessory entries only turn the
 * discovery capabilities off. Within Build, CreateRoot must run first because every later call
 * takes the process it returns.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
		/// <summary>
		/// Catalog entry for a 16-input, 2-output module with one connector. The attributes export
		/// the type as a composition part with a license identifier list, add a hardware identifier
		/// triple and mark detection as NotPresent. The sibling module entry uses the same pattern
		/// with different values.
		/// </summary>
		[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
		[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPCIe6251_717DCatalogItem))]
		[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(1, 4243, 29053)]
		[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(HardwareDetection.NotPresent)]
		public class NIPCIe6251_717DCatalogItem : ICatalogItemExport<MSeriesPCIeModuleKind>
		{
			// Runs once per build of this catalog item. It writes values only through the builder
			// and the helper, and keeps no state in the class.
			public void Build(ICatalogItemBuilder builder)
			{
				// The module helper, rather than the accessory helper, is needed here because only
				// it offers AddAccessorySlot, which is called at the end.
				var mHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
				// Passes the kind name that matches the generic argument of ICatalogItemExport, a
				// localized category label and the item's identifier string, which is the same
				// string used as the local part of Name below.
				IProcess rootProcess = mHelper.CreateRoot(MSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6251_717D");

				// Lists the soft front panel types that may be opened for this device, one string
				// per panel type.
				builder.SetValue(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
				{
					"NationalInstruments.InstrumentFramework.AnalogInput",
					"NationalInstruments.InstrumentFramework.AnalogOutput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterOutput",
					"NationalInstruments.InstrumentFramework.DigitalInput",
					"NationalInstruments.InstrumentFramework.DigitalOutput"
				});

				// Names are in ordinal string order, so ai10 to ai15 sit between ai1 and ai2;
				// there are 16 entries, ai0 to ai15.
				builder.SetValue(rootProcess, DAQmxSymbols.AIChannels, new[] {"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai2","ai3","ai4","ai5","ai6","ai7","ai8","ai9"});
				// Holds 15 internal measurement paths. Each AO channel listed below has one
				// matching entry that pairs it with aognd, ao0 and ao1.
				builder.SetValue(rootProcess, DAQmxSymbols.AIInternalChannels, new[] {"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_aisense2","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
				// Two output channels; the larger module lists four and adds matching internal
				// entries for them.
				builder.SetValue(rootProcess, DAQmxSymbols.AOChannels, new[] {"ao0","ao1"});
				builder.SetValue(rootProcess, DAQmxSymbols.CIChannels, new[] {"ctr0","ctr1"});
				// Counter outputs include freqout in addition to the two counters that also appear
				// as counter inputs.
				builder.SetValue(rootProcess, DAQmxSymbols.COChannels, new[] {"ctr0","ctr1","freqout"});
				// Three ports of eight lines give 24 line names, written as port/line paths, and
				// the output list below repeats the same 24.
				builder.SetValue(rootProcess, DAQmxSymbols.DILines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
				builder.SetValue(rootProcess, DAQmxSymbols.DIPorts, new[] {"port0","port1","port2"});
				builder.SetValue(rootProcess, DAQmxSymbols.DOLines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
				builder.SetValue(rootProcess, DAQmxSymbols.DOPorts, new[] {"port0","port1","port2"});

				// Each port has only single-digit line numbers, so this list has the same order
				// and the same 24 entries as the input and output line lists.
				builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStateLines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
				// Holds 24 values, three rows of eight, the same count as the line list above.
				// Every line defaults to Tristate.
				builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStates, new[] {DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,
					DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,
					DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
				// Marks the power-up state lists above as supported for this device.
				builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

				// The enum value is cast to int, so this property holds a plain integer, and any
				// code that reads it has to cast it back to get SupportedDeviceResetModes.
				builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, (int) (SupportedDeviceResetModes.ReinitializeHardware));
				// Stored as an int in the same way as the reset modes. Basic is the only self-test
				// mode declared here.
				builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, (int) (SupportedDeviceSelfTestModes.Basic));
				// Self-calibration is on for both module entries and off for both accessory
				// entries.
				builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);

				// Adds slot index 0 under the key Connector0 with a localized display name. The
				// slot's accepted accessory kinds are all 68-pin names, while the accessory
				// entries below are tagged as 37-Pin TB.
				mHelper.AddAccessorySlot(rootProcess, "Connector0", 0, new[]
				{
					"68-Pin TB",
					"68-Pin SC",
					"Base 68-Pin BNC",
					"Extended 68-Pin BNC",
					"68-Pin MIO16",
				}, LocalizedStrings.Connector0);
			}
			// Qualified name for this entry. Its local part is the same string passed to
			// CreateRoot, and its namespace is shared by all four entries.
			public static readonly XName Name = XName.Get("NIPCIe6251_717D", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		}
		/// <summary>
		/// Catalog entry for a 32-input, 4-output module with two connectors. It differs from the
		/// entry above in its hardware identifier, its channel counts and the extra slot.
		/// </summary>
		[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
		[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPCIe6259_717FCatalogItem))]
		[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(1, 4243, 29055)]
		[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(HardwareDetection.NotPresent)]
		public class NIPCIe6259_717FCatalogItem : ICatalogItemExport<MSeriesPCIeModuleKind>
		{
			// Follows the same order of steps as the other module's Build: create the root, set
			// the channel lists, set the power-up defaults, set discovery, then add the slots.
			public void Build(ICatalogItemBuilder builder)
			{
				var mHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
				// The identifier string again matches the local part of Name at the end of this
				// class.
				IProcess rootProcess = mHelper.CreateRoot(MSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6259_717F");

				builder.SetValue(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
				{
					"NationalInstruments.InstrumentFramework.AnalogInput",
					"NationalInstruments.InstrumentFramework.AnalogOutput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterOutput",
					"NationalInstruments.InstrumentFramework.DigitalInput",
					"NationalInstruments.InstrumentFramework.DigitalOutput"
				});

				// There are 32 entries, ai0 to ai31, in ordinal string order, so for example ai19,
				// ai2 and ai20 appear in that sequence.
				builder.SetValue(rootProcess, DAQmxSymbols.AIChannels, new[] {"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai16","ai17","ai18","ai19","ai2","ai20","ai21","ai22","ai23","ai24","ai25","ai26","ai27","ai28","ai29","ai3","ai30","ai31","ai4","ai5","ai6","ai7","ai8","ai9"});
				// Holds 17 entries: the 15 from the smaller module plus _ao2_vs_aognd and
				// _ao3_vs_aognd, one for each of the two added AO channels.
				builder.SetValue(rootProcess, DAQmxSymbols.AIInternalChannels, new[] {"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_aisense2","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_ao2_vs_aognd","_ao3_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
				builder.SetValue(rootProcess, DAQmxSymbols.AOChannels, new[] {"ao0","ao1","ao2","ao3"});
				builder.SetValue(rootProcess, DAQmxSymbols.CIChannels, new[] {"ctr0","ctr1"});
				builder.SetValue(rootProcess, DAQmxSymbols.COChannels, new[] {"ctr0","ctr1","freqout"});
				// port0 has 32 lines and ports 1 and 2 have eight each, so there are 48 names.
				// Because port0 has two-digit line numbers, the ordinal sort places port0/line10
				// right after port0/line1.
				builder.SetValue(rootProcess, DAQmxSymbols.DILines, new[] {"port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
				builder.SetValue(rootProcess, DAQmxSymbols.DIPorts, new[] {"port0","port1","port2"});
				builder.SetValue(rootProcess, DAQmxSymbols.DOLines, new[] {"port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
				builder.SetValue(rootProcess, DAQmxSymbols.DOPorts, new[] {"port0","port1","port2"});

				// Uses the same 48 lines as the input list but in numeric order, so entries at the
				// same index in the two lists can name different lines; for example, index 2 is
				// port0/line2 here but port0/line10 in the input list.
				builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStateLines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line30","port0/line31","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
				// Six rows of eight Tristate values give 48 entries, equal to the length of the
				// line list above.
				builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStates, new[] {DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,
					DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,
					DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,
					DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,
					DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,
					DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
				builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

				builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, (int) (SupportedDeviceResetModes.ReinitializeHardware));
				builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, (int) (SupportedDeviceSelfTestModes.Basic));
				builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);

				// Slot index 0 is added before slot index 1, and both slots accept the same five
				// 68-pin accessory kinds.
				mHelper.AddAccessorySlot(rootProcess, "Connector0", 0, new[]
				{
					"68-Pin TB",
					"68-Pin SC",
					"Base 68-Pin BNC",
					"Extended 68-Pin BNC",
					"68-Pin MIO16",
				}, LocalizedStrings.Connector0);

				// The second slot uses key Connector1, index 1 and its own localized name; if it
				// is removed, the model keeps only one connector.
				mHelper.AddAccessorySlot(rootProcess, "Connector1", 1, new[]
				{
					"68-Pin TB",
					"68-Pin SC",
					"Base 68-Pin BNC",
					"Extended 68-Pin BNC",
					"68-Pin MIO16",
				}, LocalizedStrings.Connector1);
			}
			// Its local part matches the CreateRoot identifier of this class.
			public static readonly XName Name = XName.Get("NIPCIe6259_717F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		}
		/// <summary>
		/// Accessory entry whose license list has three identifiers instead of two. Detection is
		/// UnknownUntilPresent, and the accessory metadata tags it with the kind string 37-Pin TB.
		/// </summary>
		[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
		[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NICB37FLP_7184CatalogItem))]
		[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(13, 4243, 29060)]
		[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(HardwareDetection.UnknownUntilPresent)]
		[NationalInstruments.SystemModel.WithAccessoryMetadata("37-Pin TB")]
		public class NICB37FLP_7184CatalogItem : ICatalogItemExport<DAQAccessoryKind>
		{
			// Creates the root process and sets only the discovery properties; no channels, lines
			// or slots are added.
			public void Build(ICatalogItemBuilder builder)
			{
				// Uses the accessory helper, whose CreateRoot takes the DAQAccessoryKind name to
				// match this class's generic argument.
				IProcess rootProcess = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NICB37FLP_7184");

				// None is cast to int in the same way as in the module entries, so readers decode
				// the value the same way.
				builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, (int) (SupportedDeviceResetModes.None));
				builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, (int) (SupportedDeviceSelfTestModes.None));
				// The self-test mode above and this calibration flag are also set to their off
				// values.
				builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, false);
			}
			// Its local part matches the identifier string passed to CreateRoot above.
			public static readonly XName Name = XName.Get("NICB37FLP_7184", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		}
		/// <summary>
		/// This accessory entry differs from the previous one only in its identifier string and in
		/// the last value of its hardware identifier.
		/// </summary>
		[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
		[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NICB37FH_7185CatalogItem))]
		[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(13, 4243, 29061)]
		[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(HardwareDetection.UnknownUntilPresent)]
		[NationalInstruments.SystemModel.WithAccessoryMetadata("37-Pin TB")]
		public class NICB37FH_7185CatalogItem : ICatalogItemExport<DAQAccessoryKind>
		{
			// Has the same body as the other accessory's Build: it creates the root and then turns
			// off reset, self-test and self-calibration.
			public void Build(ICatalogItemBuilder builder)
			{
				IProcess rootProcess = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NICB37FH_7185");

				builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, (int) (SupportedDeviceResetModes.None));
				builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, (int) (SupportedDeviceSelfTestModes.None));
				builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, false);
			}
			// Its local part matches the CreateRoot identifier of this class.
			public static readonly XName Name = XName.Get("NICB37FH_7185", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		}
}//end

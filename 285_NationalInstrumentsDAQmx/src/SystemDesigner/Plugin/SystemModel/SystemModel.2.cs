/*
 * Describes four hardware modules for a catalog. Each class is exported to the catalog by
 * attributes that carry licence identifiers, a hardware identifier and a detection flag. Its Build
 * method fills an ICatalogItemBuilder with a model of the device. Build first gets an
 * IModuleHighLevelHelper and creates a root element under the module kind that the class names as
 * its ICatalogItemExport type argument. It then writes soft front panel names, channel or line
 * names, and reset, self-test and self-calibration values on that root, and finally adds
 * connectors. The classes share no state; each also exposes a static XName whose local name
 * matches the identifier it passes to CreateRoot.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
		/// <summary>
		/// The type name, the identifier string given to CreateRoot and the local name of the
		/// static Name field all read "JalmeTec4463_7712C4C4"; rename all three together.
		/// </summary>
		[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
			[ExportItemToCatalog(typeof(JalmeTec4463_7712C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
		[WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x7712c4c4)]
		[WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
		[WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiePeripheralConnectorCatalogItem), 1, 0)]
		public class JalmeTec4463_7712C4C4CatalogItem : ICatalogItemExport<DSAPXIeModuleKind>
		{

			// The constructor does nothing, so every part of the model comes from Build.
			public JalmeTec4463_7712C4C4CatalogItem()
			{
			}

			// Every later call writes to root, so CreateRoot must run first. The kind passed to it
			// is DSAPXIeModuleKind.Name, the same type that ICatalogItemExport names.
			public void Build( ICatalogItemBuilder builder )
			{
				var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
				var root = helper.CreateRoot( DSAPXIeModuleKind.Name, LocalizedStrings.PXISoundAndVibrationModule, "JalmeTec4463_7712C4C4", null, 1 );
			// A single soft front panel name, for analog output, set beside the two analog output
			// channels on the next line.
			builder.SetValue(root, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogOutput"});
			builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1"});
			// Reset and self-test modes are both 1 in all four classes, so self-calibration is the
			// only one of these three values that differs between them; here it is true.
			builder.SetValue(root, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(root, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
				// The string cast to XName is in the {namespace}localname form, which XName parses
				// into that namespace and the local name PxiePeripheralConnector. It pairs with
				// the WithModuleMetadata attribute on the class, which names
				// PxiePeripheralConnectorCatalogItem.
				helper.AddModuleConnector( root, new SlotConnectorInfo( "PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector" ) );
			}

			// Built from the same local name as the identifier given to CreateRoot. The namespace
			// is shared by all four classes, so only the local name tells their Name values apart.
			public static readonly XName Name = XName.Get("JalmeTec4463_7712C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		}

		/// <summary>
		/// Catalog item for the counter/timer kind. It is the only class here without a
		/// WithModuleMetadata attribute, and its Build adds no PXIe module connector, only an
		/// accessory slot. As in every class, the third hardware identifier value equals the hex
		/// suffix of the class name.
		/// </summary>
		[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
			[ExportItemToCatalog(typeof(NIPCIe6612_7716C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
		[WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x7716c4c4)]
		[WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
		public class NIPCIe6612_7716C4C4CatalogItem : ICatalogItemExport<TIOSeriesPCIeModuleKind>
		{

			public NIPCIe6612_7716C4C4CatalogItem()
			{
			}

			// Build follows the same order as in the first class: helper, root, values, then
			// connectors.
			public void Build( ICatalogItemBuilder builder )
			{
				var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
				// The kind is TIOSeriesPCIeModuleKind.Name, matching the interface type argument,
				// and the display text is LocalizedStrings.CounterTimerDevice.
				var root = helper.CreateRoot( TIOSeriesPCIeModuleKind.Name, LocalizedStrings.CounterTimerDevice, "NIPCIe6612_7716C4C4", null, 1 );
			builder.SetValue(root, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
			// Counter input offers ctr0 to ctr7, eight channels.
			builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7"});
			// Counter output offers the same eight counters plus freqout, so this list has nine
			// entries against eight for input.
			builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7", "freqout"});
			// Port0 supplies line0 to line31 and port1 supplies line0 to line7, 40 lines in all.
			// They are in string-sort order, so line10 follows line1, and line2 follows line19.
			builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7"});
			builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1"});
			// The output lines repeat the input list entry for entry, just as DOPorts repeats
			// DIPorts.
			builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7"});
			builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1"});
			builder.SetValue(root, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration is false for this module, unlike the first class.
			builder.SetValue(root, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
				// Adds one accessory slot named Connector0 at index 0, which accepts the single
				// accessory name "68-Pin TIO" and is labelled with LocalizedStrings.Connector0.
				helper.AddAccessorySlot( root, "Connector0", 0, new[] { "68-Pin TIO" }, LocalizedStrings.Connector0 );
			}

			public static readonly XName Name = XName.Get("NIPCIe6612_7716C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		}

		/// <summary>
		/// Strain bridge input item. Its attributes have the same shape as the first class,
		/// including the PXIe module metadata; only the hardware identifier and the export type
		/// differ.
		/// </summary>
		[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
			[ExportItemToCatalog(typeof(JalmeTec4339_771EC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
		[WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x771ec4c4)]
		[WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
		[WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiePeripheralConnectorCatalogItem), 1, 0)]
		public class JalmeTec4339_771EC4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
		{

			public JalmeTec4339_771EC4C4CatalogItem()
			{
			}

			public void Build( ICatalogItemBuilder builder )
			{
				var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
				// The kind is SCExpressPXIeModuleKind.Name, and the display text is
				// LocalizedStrings.PXIStrainBridgeInputModule.
				var root = helper.CreateRoot( SCExpressPXIeModuleKind.Name, LocalizedStrings.PXIStrainBridgeInputModule, "JalmeTec4339_771EC4C4", null, 1 );
			builder.SetValue(root, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput"});
			// Eight analog input channels, ai0 to ai7. This is the only channel symbol set for
			// this module.
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"});
			builder.SetValue(root, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(root, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
				// The bus connector is built the same way as in the first class, so this module
				// sits in the same kind of PXIe slot.
				helper.AddModuleConnector( root, new SlotConnectorInfo( "PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector" ) );
				// Connector0 accepts three accessory names: one specific bridge accessory and two
				// catch-all SC Express entries. All three share index 0.
				helper.AddAccessorySlot( root, "Connector0", 0, new[] { "PXIe SC 8-chan universal bridge", "Unknown SC Express", "Unsupported SC Express"}, LocalizedStrings.Connector0 );
			}

			public static readonly XName Name = XName.Get("JalmeTec4339_771EC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		}

		/// <summary>
		/// Only one licence identifier is listed here, where the other classes list two. This one
		/// is the identifier that appears in all four classes.
		/// </summary>
		[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
			[ExportItemToCatalog(typeof(JalmeTec6345_77A5C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
		[WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x77a5c4c4)]
		[WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
		[WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiePeripheralConnectorCatalogItem), 1, 0)]
		public class JalmeTec6345_77A5C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
		{

			public JalmeTec6345_77A5C4C4CatalogItem()
			{
			}

			public void Build( ICatalogItemBuilder builder )
			{
				var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
				// The kind is XSeriesPXIeModuleKind.Name. This class sets the most symbols of the
				// four.
				var root = helper.CreateRoot( XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6345_77A5C4C4", null, 1 );
			builder.SetValue(root, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
			// Holds ai0 through ai79, 80 names, in string-sort order: ai1 is followed by ai10 to
			// ai19 and then ai2.
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai32", "ai33", "ai34", "ai35", "ai36", "ai37", "ai38", "ai39", "ai4", "ai40", "ai41", "ai42", "ai43", "ai44", "ai45", "ai46", "ai47", "ai48", "ai49", "ai5", "ai50", "ai51", "ai52", "ai53", "ai54", "ai55", "ai56", "ai57", "ai58", "ai59", "ai6", "ai60", "ai61", "ai62", "ai63", "ai64", "ai65", "ai66", "ai67", "ai68", "ai69", "ai7", "ai70", "ai71", "ai72", "ai73", "ai74", "ai75", "ai76", "ai77", "ai78", "ai79", "ai8", "ai9"});
			// Internal analog input names are kept under their own symbol, separate from
			// AIChannels. They begin with an underscore, and the list is also in string-sort
			// order.
			builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});
			builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1"});
			// Four counter input channels, ctr0 to ctr3. The output list on the next line adds
			// freqout.
			builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3"});
			builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout"});
			// Three ports of eight lines each give 24 lines. Unlike the counter/timer module, the
			// entries here sort the same way as text or as numbers, since every line number is a
			// single digit.
			builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2"});
			builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2"});
			// The power-up state lines repeat the same 24 line names used for digital input and
			// output.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			// Every entry is Tristate, so the order of the lines above does not change which state
			// any line gets.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});
			// This flag is true only in this class, which is the only one that sets the power-up
			// lines and states.
			builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue(root, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration is true, as for the first module.
			builder.SetValue(root, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
				helper.AddModuleConnector( root, new SlotConnectorInfo( "PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector" ) );
				// Connector0 at index 0 accepts five 68-pin accessory names.
				helper.AddAccessorySlot( root, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0 );
				// Connector1 uses index 1, matching its name suffix just as Connector0 uses 0.
				// "68-Pin TB" is accepted on both connectors.
				helper.AddAccessorySlot( root, "Connector1", 1, new[] { "68-Pin TB", "68-Pin Extended AI" }, LocalizedStrings.Connector1 );
			}

			// The local name matches the identifier "JalmeTec6345_77A5C4C4" passed to CreateRoot
			// above.
			public static readonly XName Name = XName.Get("JalmeTec6345_77A5C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		}

}

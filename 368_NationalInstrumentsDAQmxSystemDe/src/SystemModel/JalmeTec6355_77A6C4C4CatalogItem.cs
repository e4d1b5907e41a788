/*
 * Registers a PXIe multifunction I/O module with the system designer catalog and describes the
 * resources it offers. The class attributes export it to the catalog, tie it to two license
 * identifiers and a hardware identifier, mark hardware detection as not supported and declare it a
 * module for the PXIe peripheral connector. Build first obtains the module helper and creates the
 * root element, then records every property on that root through the builder, and ends by adding
 * the chassis connector and two accessory slots. The static Name carries the same model string
 * that Build passes to CreateRoot.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Design;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Defines a 'JalmeTec6355_77A6C4C4' catalog item.
	/// </summary>
	[SourceModel.ExportItemToCatalog(typeof(JalmeTec6355_77A6C4C4CatalogItem))]
	[PartMetadata("LicenseIdentifier", new[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
	[WithHardwareIdentifierMetadata(1, 4243, 2007418052)]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec6355_77A6C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
	{

		/// <summary>
		/// The name given to the XML element that represents the 'JalmeTec6355_77A6C4C4' catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec6355_77A6C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Defines the contents of this catalog item.
		/// </summary>
		/// <param name="builder">The catalog item builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper comes first because every later step works on the root it creates; plain
			// property values go through builder.SetValue, while connectors and slots go through
			// the helper.
			var highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Creates the root as the X Series PXIe module kind with a localized description and
			// the model string; each call below targets this returned root, so it must run before
			// them.
			var root = highLevel.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6355_77A6C4C4", null, 1);
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});
			// Names 80 analog input channels, ai0 through ai79, in text order rather than numeric
			// order, so ai10 to ai19 follow ai1 directly and ai2 comes after ai19.
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[] {"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai16","ai17","ai18","ai19","ai2","ai20","ai21","ai22","ai23","ai24","ai25","ai26","ai27","ai28","ai29","ai3","ai30","ai31","ai32","ai33","ai34","ai35","ai36","ai37","ai38","ai39","ai4","ai40","ai41","ai42","ai43","ai44","ai45","ai46","ai47","ai48","ai49","ai5","ai50","ai51","ai52","ai53","ai54","ai55","ai56","ai57","ai58","ai59","ai6","ai60","ai61","ai62","ai63","ai64","ai65","ai66","ai67","ai68","ai69","ai7","ai70","ai71","ai72","ai73","ai74","ai75","ai76","ai77","ai78","ai79","ai8","ai9"});
			// Internal channels, each named as one signal measured against another, are kept apart
			// from the user-facing analog input list above.
			builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[] {"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
			builder.SetValue(root, DAQmxSymbols.AOChannels, new[] {"ao0","ao1"});
			// Counter input offers four counters, ctr0 to ctr3.
			builder.SetValue(root, DAQmxSymbols.CIChannels, new[] {"ctr0","ctr1","ctr2","ctr3"});
			// Counter output reuses the same four counter names and adds freqout, giving five
			// output channels against four input channels.
			builder.SetValue(root, DAQmxSymbols.COChannels, new[] {"ctr0","ctr1","ctr2","ctr3","freqout"});
			// Three ports of eight lines give 24 digital input lines, each written as port/line so
			// its prefix matches a port name set below.
			builder.SetValue(root, DAQmxSymbols.DILines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			builder.SetValue(root, DAQmxSymbols.DIPorts, new[] {"port0","port1","port2"});
			// Digital output uses the same 24 lines and three ports as digital input.
			builder.SetValue(root, DAQmxSymbols.DOLines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			builder.SetValue(root, DAQmxSymbols.DOPorts, new[] {"port0","port1","port2"});
			// This line list and the state array on the next line pair up by position, so both
			// must keep the same length and order.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			// Every line starts as Tristate.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[] {DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
			// Turns on the power-up state feature that the two preceding lists configure.
			builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
			// Places the module in a PXIe chassis slot, naming the peripheral connector by its XML
			// name, whose namespace differs from the plugin namespace used for Name.
			highLevel.AddModuleConnector(root, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
			// Connector at index 0 accepts five 68-pin accessory types; its name, index and
			// localized label go together.
			highLevel.AddAccessorySlot(root, "Connector0", 0, new [] {"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16"}, LocalizedStrings.Connector0);
			// Connector at index 1 accepts only two accessory types, both of which differ from the
			// connector 0 list except the terminal block.
			highLevel.AddAccessorySlot(root, "Connector1", 1, new [] {"68-Pin TB","68-Pin Extended AI"}, LocalizedStrings.Connector1);
		}
	}
}

/*
 * Describes a larger PXI Express multifunction I/O module to the system-model catalog, following
 * the same steps as the 6356 item. The class attributes export it publicly and attach its hardware
 * identifier, automatic detection and PXIe connector metadata. Build creates a root element and
 * sets the channel, line, port and power-up data, the discovery capabilities, the chassis
 * connector and two accessory slots on it. Compared with the 6356 item, it has twice as many
 * analog channels, a 32-line first digital port, and a second connector. Within this file, the DI
 * and DO line lists and the power-up line list hold the same names in different orders.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	using System.ComponentModel.Composition;
	using System.Xml.Linq;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using NationalInstruments.SoftFrontPanel.SystemModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.SystemModel;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.Pxi.SystemModel;

	/// <summary>
	/// Only the third value of the hardware identifier separates this item from the 6356 item. The
	/// license identifier and module metadata are the same for both.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[ExportItemToCatalog(typeof(JalmeTec6358_7437C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata((ushort)1, (ushort)4243, 1949811908)]
	[WithHardwareDetectionMetadata(HardwareDetection.Auto)]
	[WithModuleMetadata(typeof (PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec6358_7437C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
	{
		/// <summary>
		/// The name of this item
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec6358_7437C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Implements ICatalogItem.Build()
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// As in every item of this shape, the helper must produce the root before any value
			// can be attached.
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The display name is the same localized multifunction-module string that the 6356
			// item uses, so only the last argument, which matches Name, tells the two items apart
			// here.
			var root = moduleHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6358_7437C4C4");
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// The sixteen AI names follow ordinal string order, not numeric order. For example,
			// "ai10" sorts before "ai2" because the character '1' compares below '2', which places
			// ai10 through ai15 right after ai1.
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
			// There are four analog outputs, numbered ao0 to ao3.
			builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1", "ao2", "ao3" });
			builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
			// As with the 6356 item, only the output list carries freqout.
			builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
			// Port0 has 32 lines and port1 and port2 have eight each, giving 48 names. They are in
			// the same string order as the AI list, so "port0/line10" comes before "port0/line2".
			builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
			// The DO lines repeat the DI names in the same string order.
			builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
			// Unlike the DI and DO lists, this list runs in numeric order, port0/line0 through
			// port0/line31 and then the other two ports. Code that relates the lists by index
			// therefore cannot assume the same positions.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			// Every entry is Tristate. The states are read alongside DigitalPowerUpStateLines, so
			// a change to that list needs a matching change here.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
			builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Both modes are stored as ints cast from their enums, the same values the 6356 item
			// uses.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
			// Self-calibration support, like reset and self-test, is written as a discovery
			// capability rather than as a DAQmx value.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
			// The XName has to match the PxiePeripheralConnector type named in the module
			// metadata. The namespace URI is part of that match, not just the local name.
			moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
			// Slot 0 offers five accessory kinds, the 6356 slot list without the VHDCI terminal
			// block.
			moduleHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
			// Slot 1 offers the same five accessory kinds under its own index and localized label.
			// Each slot needs a distinct name and index.
			moduleHelper.AddAccessorySlot(root, "Connector1", 1, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);
		}
	}
}

/*
 * Registers a catalog entry for a PXIe multifunction I/O module whose hardware identifier ends in
 * 0x72E8. Build asks the builder for a module helper and creates the root entity with it. It then
 * attaches channel, line, port, power-up and discovery properties to that entity through the
 * builder, keyed by symbol. Last, it adds one PXIe slot connector and one accessory slot,
 * Connector0. Every SetValue call targets the entity returned by CreateRoot, so the properties can
 * only be set after the root exists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The attributes export the type to the catalog with public access and attach a license
	/// identifier string. The hardware identifier's last value, 0x72E8, matches the suffix used in
	/// the class name, the CreateRoot string and Name. Detection is marked Undetermined, and module
	/// metadata points at PxiePeripheralConnectorCatalogItem with the values 1 and 0.
	/// </summary>
	[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(JalmeTec6251_72E8CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x72E8)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Undetermined)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec6251_72E8CatalogItem : ICatalogItemExport<MSeriesPXIeModuleKind>
	{
		// Nothing is returned: the properties and connectors exist only as calls made on the
		// builder and on the helper it supplies.
		public void Build(ICatalogItemBuilder builder)
		{
			// The same helper is cast to IAccessoryConnectorHighLevelHelper further down, and that
			// explicit cast throws InvalidCastException if the helper does not implement that
			// interface.
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
			// Entity
			var module = moduleHelper.CreateRoot(MSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6251_72E8", null, 1);
			
			// The panel list is stored as IEnumerable<string>, while every channel and line list
			// below is stored as IReadOnlyList<string>.
			builder.SetValue<IEnumerable<string>>(module, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });	
			// There are 16 entries, ai0 to ai15, in ordinal string order, so "ai10" comes before
			// "ai2".
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
			// There are 16 internal channel names, each beginning with an underscore and kept in
			// ordinal order.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIInternalChannels, new string[] { "_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
			// The counter input list has two entries, and the counter output list below adds
			// "freqout" as a third.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
			// There are 24 lines: eight per port across port0 to port2. The DO and power-up line
			// lists below repeat exactly this sequence.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
			// The lines that have a configurable power-up state are the same 24 lines listed for
			// DI and DO.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			// The repeat count of 24 equals the length of the power-up line list above, so there
			// is one Tristate entry per line. If the line list changes, this count must change to
			// keep the two lists the same length.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(module, DAQmxSymbols.DigitalPowerUpStates, Enumerable.Repeat(DigitalPowerUpStatesEnum.Tristate, 24).ToArray());
			builder.SetValue<bool>(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// The reset and self-test modes are stored as ints cast from the SystemDiagram.Design
			// enums, not as the enum types themselves.
			builder.SetValue(module, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware));
			builder.SetValue(module, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic));
			// After the properties, the unnumbered steps add the PXIe slot connector by XName and
			// then Connector0 at index 0 with six accepted accessory names.
			builder.SetValue<bool>(module, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			
			// connector info
			moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
			
			// Accessory Slots
			((IAccessoryConnectorHighLevelHelper)moduleHelper).AddAccessorySlot(module, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
		}

		// The local name equals the string passed to CreateRoot. The namespace is the plugin's
		// SystemModel URI, not the Pxi namespace used for the slot connector.
		public static readonly XName Name = XName.Get("JalmeTec6251_72E8", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}

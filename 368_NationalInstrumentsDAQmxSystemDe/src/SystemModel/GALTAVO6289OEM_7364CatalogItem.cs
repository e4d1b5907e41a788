/*
 * Describes a USB multifunction I/O device to the catalog, with 32 analog inputs, four analog
 * outputs, and a 32-line port0 next to two 8-line ports. Build creates a root of the
 * MSeriesUSBDeviceKind kind through the device helper and sets channel, digital, power-up and
 * discovery values on it. It then attaches an upstream USB connector and one accessory slot. The
 * input and output line lists are in string order, while the power-up line list is in numeric
 * order. The three lists therefore hold the same 48 names in different sequences, and they can't
 * be matched up position by position.
 */
#pragma warning disable 1591

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	using System.ComponentModel;
	using System.ComponentModel.Composition;
	using System.Xml.Linq;
	using NationalInstruments;
	using NationalInstruments.Pxi.SystemModel;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.SoftFrontPanel.SystemModel;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.SystemModel;
	
	/// <summary>Describes a GALTAVO6289OEM_7364.</summary>
	[ExportItemToCatalog(typeof(GALTAVO6289OEM_7364CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(2, 14627, 29540)]
	[WithHardwareDetectionMetadata(HardwareDetection.A)]
	[PartMetadata(@"LicenseIdentifier", @"{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	public class GALTAVO6289OEM_7364CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
		/// <summary>The name of the hardware identifier.</summary>
		public static readonly XName Name = XNamespace.Get(@"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName(@"GALTAVO6289OEM_7364");
		
		/// <summary>Builds the hardware.</summary>
		/// <param name="builder">The builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// Every SetValue below targets the root that the next call creates from this helper,
			// so the helper and root come before everything else.
			var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// The identifier passed third is the same text as the local name of the Name field,
			// and the kind is the one named in the interface's type argument.
			var root = deviceHelper.CreateRoot(MSeriesUSBDeviceKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.MultifunctionIODevice, @"GALTAVO6289OEM_7364");
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]{@"NationalInstruments.InstrumentFramework.AnalogInput", @"NationalInstruments.InstrumentFramework.AnalogOutput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterOutput", @"NationalInstruments.InstrumentFramework.DigitalInput", @"NationalInstruments.InstrumentFramework.DigitalOutput"});
			// String order puts ai10 to ai19 right after ai1, and ai20 to ai29 right after ai2.
			// The 32 names run from ai0 to ai31 and follow that pattern to the end, ending with
			// ai8 and ai9.
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[]{@"ai0", @"ai1", @"ai10", @"ai11", @"ai12", @"ai13", @"ai14", @"ai15", @"ai16", @"ai17", @"ai18", @"ai19", @"ai2", @"ai20", @"ai21", @"ai22", @"ai23", @"ai24", @"ai25", @"ai26", @"ai27", @"ai28", @"ai29", @"ai3", @"ai30", @"ai31", @"ai4", @"ai5", @"ai6", @"ai7", @"ai8", @"ai9"});
			// The four _aoN_vs_aognd entries pair with the four output channels ao0 to ao3 that
			// are set on the next line.
			builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[]{@"_ai0_vs_calSrcHi", @"_ai8_vs_calSrcHi", @"_aignd_vs_aignd", @"_aignd_vs_aisense", @"_aignd_vs_aisense2", @"_aignd_vs_calSrcHi", @"_ao0_vs_aognd", @"_ao1_vs_aognd", @"_ao2_vs_aognd", @"_ao3_vs_aognd", @"_boardTempSensor_vs_aignd", @"_calSrcHi_vs_aignd", @"_calSrcHi_vs_calSrcHi", @"_calSrcLo_vs_aignd", @"_calSrcMid_vs_aignd", @"_calref_vs_aignd", @"_calref_vs_calSrcHi"});
			builder.SetValue(root, DAQmxSymbols.AOChannels, new[]{@"ao0", @"ao1", @"ao2", @"ao3"});
			builder.SetValue(root, DAQmxSymbols.CIChannels, new[]{@"ctr0", @"ctr1"});
			// Counter output adds freqout to the two counters listed for counter input.
			builder.SetValue(root, DAQmxSymbols.COChannels, new[]{@"ctr0", @"ctr1", @"freqout"});
			// Port0's 32 lines appear in string order: line0, line1, line10 through line19, line2,
			// and so on. Port1 and port2 have eight lines each, and since their numbers stay below
			// 10, string and numeric order agree, giving 48 names in all.
			builder.SetValue(root, DAQmxSymbols.DILines, new[]{@"port0/line0", @"port0/line1", @"port0/line10", @"port0/line11", @"port0/line12", @"port0/line13", @"port0/line14", @"port0/line15", @"port0/line16", @"port0/line17", @"port0/line18", @"port0/line19", @"port0/line2", @"port0/line20", @"port0/line21", @"port0/line22", @"port0/line23", @"port0/line24", @"port0/line25", @"port0/line26", @"port0/line27", @"port0/line28", @"port0/line29", @"port0/line3", @"port0/line30", @"port0/line31", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7", @"port0/line8", @"port0/line9", @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7", @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"});
			// These three ports are the prefixes used in every line name in the lists around them.
			builder.SetValue(root, DAQmxSymbols.DIPorts, new[]{@"port0", @"port1", @"port2"});
			// This output line list has the same 48 names in the same string order as the input
			// line list.
			builder.SetValue(root, DAQmxSymbols.DOLines, new[]{@"port0/line0", @"port0/line1", @"port0/line10", @"port0/line11", @"port0/line12", @"port0/line13", @"port0/line14", @"port0/line15", @"port0/line16", @"port0/line17", @"port0/line18", @"port0/line19", @"port0/line2", @"port0/line20", @"port0/line21", @"port0/line22", @"port0/line23", @"port0/line24", @"port0/line25", @"port0/line26", @"port0/line27", @"port0/line28", @"port0/line29", @"port0/line3", @"port0/line30", @"port0/line31", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7", @"port0/line8", @"port0/line9", @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7", @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"});
			builder.SetValue(root, DAQmxSymbols.DOPorts, new[]{@"port0", @"port1", @"port2"});
			// This list has the same 48 names as the input and output lists, but port0 runs
			// numerically from line0 to line31.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[]{@"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7", @"port0/line8", @"port0/line9", @"port0/line10", @"port0/line11", @"port0/line12", @"port0/line13", @"port0/line14", @"port0/line15", @"port0/line16", @"port0/line17", @"port0/line18", @"port0/line19", @"port0/line20", @"port0/line21", @"port0/line22", @"port0/line23", @"port0/line24", @"port0/line25", @"port0/line26", @"port0/line27", @"port0/line28", @"port0/line29", @"port0/line30", @"port0/line31", @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7", @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"});
			// Every state is Tristate. This array is separate from the line names above, so
			// changing that list doesn't change it.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[]{DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
			builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
			var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector type is given as an expanded XName string, with the namespace in
			// braces followed by the local name, and the last argument labels it USB.
			var usbConnector = connectorHelper.CreateInstance(@"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, @"USB");
			// The USB connector is marked Upstream. Both USB devices in this catalog set it the same
			// way, so a change here should be made to both.
			connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
			// The connector is attached only after its direction is set.
			deviceHelper.AddConnector(root, usbConnector);
			// Connector0 at index 0 has _Unsupported as its only accessory name.
			deviceHelper.AddAccessorySlot(root, @"Connector0", 0, new[]{"_Unsupported"}, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
		}
	}
}

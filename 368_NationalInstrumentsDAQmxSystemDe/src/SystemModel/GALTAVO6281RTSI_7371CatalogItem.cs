/*
 * Describes one USB multifunction I/O device to the catalog through the builder passed to Build.
 * Build gets a device helper from the builder and creates a root node of the same
 * MSeriesUSBDeviceKind named in the interface's type argument. It then writes each capability onto
 * that root as a symbol and value pair: soft front panels, analog, counter and digital channel
 * names, digital power-up settings and discovery options. Last, it creates a USB connector, sets
 * its direction, attaches it, and adds one accessory slot. Every later call takes the root
 * returned by CreateRoot, so that call has to come first.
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
	
	/// <summary>Describes a GALTAVO6281RTSI_7371.</summary>
	[ExportItemToCatalog(typeof(GALTAVO6281RTSI_7371CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(2, 14627, 29553)]
	[WithHardwareDetectionMetadata(HardwareDetection.A)]
	[PartMetadata(@"LicenseIdentifier", @"{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	public class GALTAVO6281RTSI_7371CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
		/// <summary>The name of the hardware identifier.</summary>
		public static readonly XName Name = XNamespace.Get(@"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName(@"GALTAVO6281RTSI_7371");
		
		/// <summary>Builds the hardware.</summary>
		/// <param name="builder">The builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The same helper is used again at the end of Build to attach the connector and the
			// accessory slot to this root.
			var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// The identifier passed third is the same text as the local name of the Name field,
			// and the display text comes from the localized resources.
			var root = deviceHelper.CreateRoot(MSeriesUSBDeviceKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.MultifunctionIODevice, @"GALTAVO6281RTSI_7371");
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]{@"NationalInstruments.InstrumentFramework.AnalogInput", @"NationalInstruments.InstrumentFramework.AnalogOutput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterOutput", @"NationalInstruments.InstrumentFramework.DigitalInput", @"NationalInstruments.InstrumentFramework.DigitalOutput"});
			// The sixteen names are in string order rather than numeric order, so ai10 to ai15
			// come right after ai1, and ai2 follows them.
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[]{@"ai0", @"ai1", @"ai10", @"ai11", @"ai12", @"ai13", @"ai14", @"ai15", @"ai2", @"ai3", @"ai4", @"ai5", @"ai6", @"ai7", @"ai8", @"ai9"});
			// Each of the two output channels set on the next line has an entry pairing it with
			// aognd: _ao0_vs_aognd and _ao1_vs_aognd.
			builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[]{@"_ai0_vs_calSrcHi", @"_ai8_vs_calSrcHi", @"_aignd_vs_aignd", @"_aignd_vs_aisense", @"_aignd_vs_aisense2", @"_aignd_vs_calSrcHi", @"_ao0_vs_aognd", @"_ao1_vs_aognd", @"_boardTempSensor_vs_aignd", @"_calSrcHi_vs_aignd", @"_calSrcHi_vs_calSrcHi", @"_calSrcLo_vs_aignd", @"_calSrcMid_vs_aignd", @"_calref_vs_aignd", @"_calref_vs_calSrcHi"});
			builder.SetValue(root, DAQmxSymbols.AOChannels, new[]{@"ao0", @"ao1"});
			builder.SetValue(root, DAQmxSymbols.CIChannels, new[]{@"ctr0", @"ctr1"});
			// Counter output lists freqout in addition to the two counters that counter input
			// lists.
			builder.SetValue(root, DAQmxSymbols.COChannels, new[]{@"ctr0", @"ctr1", @"freqout"});
			// Each name has the form portN/lineM, with N one of the three ports set on the next
			// line and M from 0 to 7, which gives 24 names; the output line list below holds the
			// same names in the same order.
			builder.SetValue(root, DAQmxSymbols.DILines, new[]{@"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7", @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7", @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"});
			builder.SetValue(root, DAQmxSymbols.DIPorts, new[]{@"port0", @"port1", @"port2"});
			builder.SetValue(root, DAQmxSymbols.DOLines, new[]{@"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7", @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7", @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"});
			builder.SetValue(root, DAQmxSymbols.DOPorts, new[]{@"port0", @"port1", @"port2"});
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[]{@"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7", @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7", @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"});
			// Every state is Tristate. The states sit in a separate array from the line names
			// above, so editing that list leaves this array unchanged.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[]{DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
			builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
			var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector type is given as an expanded XName string, with the namespace in
			// braces followed by the local name, and the last argument labels it USB.
			var usbConnector = connectorHelper.CreateInstance(@"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, @"USB");
			connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
			// The connector is attached only after its direction is set, so the root receives it
			// already configured.
			deviceHelper.AddConnector(root, usbConnector);
			// The slot named Connector0 at index 0 lists five 68-pin accessory names, and the last
			// argument supplies its localized label.
			deviceHelper.AddAccessorySlot(root, @"Connector0", 0, new[]{"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
		}
	}
}

/*
 * Describes a second USB multifunction I/O device with the same Build sequence as the descriptor
 * above. It is exported to the catalog with public access and has smaller channel sets and no
 * internal analog input list. Build creates an XSeriesUSBDeviceKind root through the device helper
 * and records soft front panels, channel and line lists, power-up states, and reset, self-test and
 * self-calibration capabilities on it. It then adds a female USB connector.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	using System.ComponentModel;
	using System.ComponentModel.Composition;
	using System.Xml.Linq;
	using Resources = global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SystemModel;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.SoftFrontPanel.SystemModel;

	/// <summary>
	/// Same metadata key and GUID strings as the other descriptor, but with public catalog access
	/// and a different last hardware identifier number.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new object[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", })]
	[ExportItemToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO636664MSBNC_75DFCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(2, 0x3923,0x75DF)]
	[WithHardwareDetectionMetadata(HardwareDetection.ChassisDependent)]
	public class GALTAVO636664MSBNC_75DFCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
	{
		// The local part matches the third CreateRoot argument in Build, and the two are kept
		// apart by hand.
		public static readonly XName Name = XName.Get("GALTAVO636664MSBNC_75DF","http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		/// <summary>
		/// Creates this <see cref="GALTAVO636664MSBNC_75DFCatalogItem"/> within the given <paramref name="builder"/>.
		/// </summary>
		/// <param name="builder">The <see cref="ICatalogItemBuilder" /> in which to add this catalog item.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			IDeviceHighLevelHelper device = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			IProcess myDevice = device.CreateRoot(XSeriesUSBDeviceKind.Name, Resources::LocalizedStrings.MultifunctionIODevice, "GALTAVO636664MSBNC_75DF");
			builder.SetValue(myDevice, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
			// Eight analog input names, ai0 to ai7; with single-digit indexes, string order and
			// numeric order agree.
			builder.SetValue(myDevice, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"});
			// Two analog outputs; unlike the other descriptor, no internal analog input channels
			// are set.
			builder.SetValue(myDevice, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1"});
			builder.SetValue(myDevice, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3"});
			// Counter outputs add freqout to the four counters listed for input.
			builder.SetValue(myDevice, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout"});
			// Twenty-four digital input lines, 8 on each of port0, port1 and port2.
			builder.SetValue(myDevice, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			builder.SetValue(myDevice, DAQmxSymbols.DIPorts, new [] { "port0", "port1", "port2"});
			// The output line list is identical to the input line list.
			builder.SetValue(myDevice, DAQmxSymbols.DOLines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			builder.SetValue(myDevice, DAQmxSymbols.DOPorts, new [] { "port0", "port1", "port2"});
			// These power-up lines follow the same order as the input and output lists, because
			// every line index is a single digit.
			builder.SetValue(myDevice, DAQmxSymbols.DigitalPowerUpStateLines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			// Every power-up state given is High.
			builder.SetValue(myDevice, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High});
			builder.SetValue(myDevice, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Capability values are stored as enum-to-int casts, the same as in the other
			// descriptor.
			builder.SetValue(myDevice, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(myDevice, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
			builder.SetValue(myDevice, DiscoverySymbols.SupportsSelfCalibration, true);
			var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector is built from a common-namespace type name, with its display name from
			// UsbConnectorCatalogItem and the label USB.
			var usbConnector = connectorHelper.CreateInstance(XName.Get("UsbConnector","http://www.ni.com/SystemDesigner/Common/SystemModel"),NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName,"USB");
			connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Female);
			// Attaching the connector is the final step, after its direction has been set.
			device.AddConnector(myDevice, usbConnector);
		}
	}
}

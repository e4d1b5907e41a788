/*
 * Describes one USB multifunction device for the system catalog. When Build runs, it creates a
 * root process of the XSeriesUSBDeviceKind kind and records the device's capabilities on it as
 * symbol values: channel and line names, supported soft front panels, digital power-up states, and
 * reset, self-test and self-calibration options. It then creates an upstream USB connector and an
 * accessory slot and attaches both to that root. Every later step takes the root returned by
 * CreateRoot, so that call has to come first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;
using DiscoverySymbols = NationalInstruments.SystemManagement.DiscoverySymbols;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	// X-Series USB
	[ExportItemToCatalog(typeof(GALTAVO636664MSRTSIMT_75E3CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(2, 14627, 30179)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	public class GALTAVO636664MSRTSIMT_75E3CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
	{
		// Catalog identity of the item, a local name in the plugin's system-model namespace; the
		// local name is the same string Build passes to CreateRoot.
		public static readonly XName Name = XName.Get("GALTAVO636664MSRTSIMT_75E3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
			IDeviceHighLevelHelper catalogHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// Every SetValue, AddConnector and AddAccessorySlot call below targets this root, so
			// it must exist before any of them run.
			IProcess rootInstance = catalogHelper.CreateRoot(XSeriesUSBDeviceKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.MultifunctionIODevice, "GALTAVO636664MSRTSIMT_75E3", null);
			
			
			// Lists the soft front panel types, by full type name, recorded as supported for this
			// device.
			builder.SetValue(rootInstance, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] {
				"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"
			});
			// Eight analog input channels, ai0 through ai7, in numeric order.
			builder.SetValue(rootInstance, DAQmxSymbols.AIChannels, new [] {
				"ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"
			});
			builder.SetValue(rootInstance, DAQmxSymbols.AOChannels, new [] {
				"ao0", "ao1"
			});
			// The four counters ctr0 to ctr3 appear here as counter inputs and again below as
			// counter outputs, where freqout is the only added entry.
			builder.SetValue(rootInstance, DAQmxSymbols.CIChannels, new [] {
				"ctr0", "ctr1", "ctr2", "ctr3"
			});
			builder.SetValue(rootInstance, DAQmxSymbols.COChannels, new [] {
				"ctr0", "ctr1", "ctr2", "ctr3", "freqout"
			});
			// Twenty-four digital input lines, named port/line across three ports of eight lines
			// each; the ports they belong to are the ones listed in DIPorts.
			builder.SetValue(rootInstance, DAQmxSymbols.DILines, new [] {
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
			});
			builder.SetValue(rootInstance, DAQmxSymbols.DIPorts, new [] {
				"port0", "port1", "port2"
			});
			// The output lines repeat the input line list exactly, so the same 24 lines are
			// recorded for both directions.
			builder.SetValue(rootInstance, DAQmxSymbols.DOLines, new [] {
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
			});
			builder.SetValue(rootInstance, DAQmxSymbols.DOPorts, new [] {
				"port0", "port1", "port2"
			});
			// Lines that take a power-up state; the list is the same 24 lines as the digital lists
			// above.
			builder.SetValue(rootInstance, DAQmxSymbols.DigitalPowerUpStateLines, new [] {
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
			});
			// Twenty-four High values, one for each entry of DigitalPowerUpStateLines and written
			// in the same order.
			builder.SetValue(rootInstance, DAQmxSymbols.DigitalPowerUpStates, new [] {
				DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High
			});
			builder.SetValue(rootInstance, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// The reset and self-test modes are enum values stored as int, which is why they are
			// cast.
			builder.SetValue(rootInstance, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(rootInstance, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
			// Recorded as true here, while the C Series module and USB chassis items alongside
			// record false.
			builder.SetValue(rootInstance, DiscoverySymbols.SupportsSelfCalibration, true);
			
			
			// A separate connector helper builds the USB port as its own process before the port
			// is linked to the device.
			IConnectorHighLevelHelper connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector type is given in {namespace}local form, its display name comes from
			// the shared USB connector catalog item, and the instance is labeled USB.
			IProcess connector0Instance = connectorHighLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName, "USB");
			connectorHighLevelHelper.SetConnectorDirection(connector0Instance, ConnectorDirection.Upstream);
			// The port's direction is already set when it is attached to the device root; the
			// chassis items follow the same order for their USB port.
			catalogHelper.AddConnector(rootInstance, connector0Instance);
			
			// Adds accessory slot Connector0 at index 0, which accepts the five listed 68-pin
			// accessory names and carries a localized label.
			catalogHelper.AddAccessorySlot(rootInstance, "Connector0", 0, new [] {
				"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"
			}, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.Connector0);
		}
	}
}

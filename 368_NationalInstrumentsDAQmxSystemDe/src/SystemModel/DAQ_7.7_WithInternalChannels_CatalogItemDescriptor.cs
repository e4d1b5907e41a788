/*
 * Describes one USB multifunction I/O device as a catalog item. Attributes on the class export it
 * to the catalog with internal access and attach hardware identifier and detection metadata, and
 * Build then fills in the device model. Build gets a device helper and creates a root process of
 * the XSeriesUSBDeviceKind kind. It then records on that root the soft front panel names, the
 * analog, counter and digital channel lists (including internal analog input channels), the
 * digital power-up settings, and the reset, self-test and self-calibration capabilities. It ends
 * by creating a female USB connector through a connector helper and attaching it to the root.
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
	/// Metadata under the key LicenseIdentifier carries the two GUID strings listed; the attributes
	/// below give internal catalog access, a hardware identifier made of the three numbers shown,
	/// and chassis-dependent detection.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new object[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", })]
	[ExportItemToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6343RTSIOEM_75E0CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(2, 0x3923,0x75E0)]
	[WithHardwareDetectionMetadata(HardwareDetection.ChassisDependent)]
	public class GALTAVO6343RTSIOEM_75E0CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
	{
		// The local part of this name is the same text that Build passes to CreateRoot as its
		// third argument; changing one does not change the other.
		public static readonly XName Name = XName.Get("GALTAVO6343RTSIOEM_75E0","http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		/// <summary>
		/// Creates this <see cref="GALTAVO6343RTSIOEM_75E0CatalogItem"/> within the given <paramref name="builder"/>.
		/// </summary>
		/// <param name="builder">The <see cref="ICatalogItemBuilder" /> in which to add this catalog item.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// Every later SetValue and AddConnector call targets the process created through this
			// helper, so it has to be obtained first.
			IDeviceHighLevelHelper device = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// The root is typed by the shared XSeriesUSBDeviceKind name and labeled with the
			// localized multifunction I/O string; the values set below are what set this device
			// apart.
			IProcess myDevice = device.CreateRoot(XSeriesUSBDeviceKind.Name, Resources::LocalizedStrings.MultifunctionIODevice, "GALTAVO6343RTSIOEM_75E0");
			// Soft front panel identifiers offered for this device, given as fully qualified name
			// strings.
			builder.SetValue(myDevice, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
			// Thirty-two analog input names, ai0 to ai31, in string sort order, so ai10 to ai19
			// follow ai1 rather than ai9.
			builder.SetValue(myDevice, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});
			// Sixteen internal analog input channels, each starting with an underscore and naming
			// two terminals joined by _vs_; the other descriptor in this document sets no such
			// list.
			builder.SetValue(myDevice, DAQmxSymbols.AIInternalChannels, new [] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});
			// Four analog output channels, ao0 to ao3.
			builder.SetValue(myDevice, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1", "ao2", "ao3"});
			builder.SetValue(myDevice, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3"});
			// Counter output lists the four counters from the input list plus freqout, five names
			// in all.
			builder.SetValue(myDevice, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout"});
			// Forty-eight digital input lines: 32 on port0 in string sort order, then 8 each on
			// port1 and port2.
			builder.SetValue(myDevice, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			builder.SetValue(myDevice, DAQmxSymbols.DIPorts, new [] { "port0", "port1", "port2"});
			// The output line list repeats the input line list exactly.
			builder.SetValue(myDevice, DAQmxSymbols.DOLines, new [] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			builder.SetValue(myDevice, DAQmxSymbols.DOPorts, new [] { "port0", "port1", "port2"});
			// Power-up lines name the same 48 lines but in numeric order, so here port0/line2
			// follows port0/line1 instead of port0/line19.
			builder.SetValue(myDevice, DAQmxSymbols.DigitalPowerUpStateLines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			// Every power-up state given is High.
			builder.SetValue(myDevice, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High});
			// The support flag is set true alongside the power-up lines and states just recorded.
			builder.SetValue(myDevice, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test capabilities are stored as the integer values of their enums,
			// not as enum values.
			builder.SetValue(myDevice, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(myDevice, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
			builder.SetValue(myDevice, DiscoverySymbols.SupportsSelfCalibration, true);
			var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector type name sits in a common namespace, not the one used by the Name
			// field; its display name comes from UsbConnectorCatalogItem and the instance is
			// labeled USB.
			var usbConnector = connectorHelper.CreateInstance(XName.Get("UsbConnector","http://www.ni.com/SystemDesigner/Common/SystemModel"),NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName,"USB");
			connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Female);
			// The connector is attached only after its direction is set; this is the last step of
			// Build.
			device.AddConnector(myDevice, usbConnector);
		}
	}
}

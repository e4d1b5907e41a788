/*
 * Describes one USB multifunction I/O device of the XSeriesUSBDeviceKind to the system model
 * catalog. The attributes export the class to the catalog and tie it to a USB hardware identifier
 * and two license identifiers. When the catalog calls Build, it creates a device root through the
 * device helper and sets fixed lists of analog, counter and digital resources on that root. It
 * then records power-up and diagnostic capabilities and finally attaches a provider-side USB
 * connector and one accessory slot. Every value is a literal, so each call yields the same entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NI=NationalInstruments;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
#region Auto-Generated members

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Exported with internal catalog access. The hardware identifier attribute pairs the USB bus
	/// type with the two numbers given, and detection is marked as supported and detected.
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO6363OEM_759CCatalogItem),AccessModifier=CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(HardwareIdentifier.UsbBusType,14627,0x759C)]
	[WithHardwareDetectionMetadata(HardwareDetection.SupportedAndDetected)]
	[PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}","{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
	public class GALTAVO6363OEM_759CCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind> 
	{
		///<Summary>
		///The XML name for this entity.
		///</Summary>
		public static readonly XName Name = XName.Get("GALTAVO6363OEM_759C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		///<Summary>
		///Build the entity inside the <paramref name="builder"/>.
		///</Summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// This one helper instance creates the root and later attaches the connector and the
			// accessory slot, so all three operate on the same device.
			var helperDevice = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// The third argument is the local part of Name, GALTAVO6363OEM_759C, and the last
			// argument is null. Every SetValue call below writes onto this root.
			var deviceRoot = helperDevice.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, GALTAVO6363OEM_759CCatalogItem.Name.LocalName, null);
			builder.SetValue(deviceRoot, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<String> {"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});
			// There are 32 channel names in string order rather than numeric order. For example,
			// ai2 follows ai19 and ai3 follows ai29.
			builder.SetValue(deviceRoot, DAQmxSymbols.AIChannels, new String[] {"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai16","ai17","ai18","ai19","ai2","ai20","ai21","ai22","ai23","ai24","ai25","ai26","ai27","ai28","ai29","ai3","ai30","ai31","ai4","ai5","ai6","ai7","ai8","ai9"});
			// There are 17 internal names, each starting with an underscore. They include two
			// aisense entries and one _aoN_vs_aognd entry for each of the four AO channels set
			// next.
			builder.SetValue(deviceRoot, DAQmxSymbols.AIInternalChannels, new String[] {"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_aisense2","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_ao2_vs_aognd","_ao3_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
			// Four analog outputs, ao0 to ao3, each matched by an internal _aoN_vs_aognd name
			// above.
			builder.SetValue(deviceRoot, DAQmxSymbols.AOChannels, new String[] {"ao0","ao1","ao2","ao3"});
			builder.SetValue(deviceRoot, DAQmxSymbols.CIChannels, new String[] {"ctr0","ctr1","ctr2","ctr3"});
			// The output counter list has the four ctr channels plus freqout, which the input
			// counter list does not include.
			builder.SetValue(deviceRoot, DAQmxSymbols.COChannels, new String[] {"ctr0","ctr1","ctr2","ctr3","freqout"});
			// Port0 has 32 lines and port1 and port2 have 8 each, for 48 names. Within port0 the
			// order is by string, so line10 to line19 come right after line1.
			builder.SetValue(deviceRoot, DAQmxSymbols.DILines, new String[] {"port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			builder.SetValue(deviceRoot, DAQmxSymbols.DIPorts, new String[] {"port0","port1","port2"});
			builder.SetValue(deviceRoot, DAQmxSymbols.DOLines, new String[] {"port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			builder.SetValue(deviceRoot, DAQmxSymbols.DOPorts, new String[] {"port0","port1","port2"});
			// The same 48 lines as DILines, but in numeric order, with line8 and line9 before
			// line10. A line's position here therefore differs from its position in DILines and
			// DOLines.
			builder.SetValue(deviceRoot, DAQmxSymbols.DigitalPowerUpStateLines, new String[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line30","port0/line31","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			// There are 48 High values, one for each name in DigitalPowerUpStateLines. Changing
			// the line list means changing this array to the same length.
			builder.SetValue(deviceRoot, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High});
			builder.SetValue(deviceRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue(deviceRoot, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(deviceRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(deviceRoot, DiscoverySymbols.SupportsSelfCalibration, true);
			var helperConnector0 = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// Builds a connector from the UsbConnector name in the common system model namespace.
			// It uses the shared USB display name and the label USB.
			var connector0 = helperConnector0.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
			// The direction is set to Provider before the connector is added to the device root.
			helperConnector0.SetConnectorDirection(connector0, ConnectorDirection.Provider);
			helperDevice.AddConnector(deviceRoot, connector0);
			// Adds one accessory slot named Connector0 at index 0. Its only listed entry is
			// _Unsupported, and it carries a localized label.
			helperDevice.AddAccessorySlot(deviceRoot, "Connector0", 0, new List<String>() {"_Unsupported"}, LocalizedStrings.Connector0);
		}
	}
}
#endregion

/*
 * Describes one USB multifunction I/O device of the XSeriesUSBDeviceKind to the system model
 * catalog. The attributes export the class to the catalog and tie it to a USB hardware identifier
 * and two license identifiers. When the catalog calls Build, it creates a device root, sets the
 * device's channel, line, port, power-up and capability values on it, and then attaches a USB
 * connector and one accessory slot. Every value is a fixed literal, so each call builds the same
 * entry.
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
	[ExportItemToCatalog(typeof(GALTAVO6361OEM_759BCatalogItem),AccessModifier=CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(HardwareIdentifier.UsbBusType,14627,0x759B)]
	[WithHardwareDetectionMetadata(HardwareDetection.SupportedAndDetected)]
	[PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}","{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
	public class GALTAVO6361OEM_759BCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind> 
	{
		///<Summary>
		///The XML name for this entity.
		///</Summary>
		public static readonly XName Name = XName.Get("GALTAVO6361OEM_759B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		///<Summary>
		///Build the entity inside the <paramref name="builder"/>.
		///</Summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// The same device helper is reused below to create the root, attach the connector and
			// add the accessory slot.
			var helperDevice = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// The third argument is the local part of Name, GALTAVO6361OEM_759B, and the last
			// argument is null. Every SetValue call below writes onto this root.
			var deviceRoot = helperDevice.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, GALTAVO6361OEM_759BCatalogItem.Name.LocalName, null);
			builder.SetValue(deviceRoot, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<String> {"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});
			// The names are in string order, not numeric order, so ai10 to ai15 sit between ai1
			// and ai2. There are 16 channels in all.
			builder.SetValue(deviceRoot, DAQmxSymbols.AIChannels, new String[] {"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai2","ai3","ai4","ai5","ai6","ai7","ai8","ai9"});
			// All 14 internal names start with an underscore, unlike the names in AIChannels.
			builder.SetValue(deviceRoot, DAQmxSymbols.AIInternalChannels, new String[] {"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
			builder.SetValue(deviceRoot, DAQmxSymbols.AOChannels, new String[] {"ao0","ao1"});
			builder.SetValue(deviceRoot, DAQmxSymbols.CIChannels, new String[] {"ctr0","ctr1","ctr2","ctr3"});
			// The output counter list has the four ctr channels plus freqout, which the input
			// counter list does not include.
			builder.SetValue(deviceRoot, DAQmxSymbols.COChannels, new String[] {"ctr0","ctr1","ctr2","ctr3","freqout"});
			// Three ports of eight lines each give 24 names. The DO lists below repeat the same
			// lines and ports.
			builder.SetValue(deviceRoot, DAQmxSymbols.DILines, new String[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			builder.SetValue(deviceRoot, DAQmxSymbols.DIPorts, new String[] {"port0","port1","port2"});
			builder.SetValue(deviceRoot, DAQmxSymbols.DOLines, new String[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			builder.SetValue(deviceRoot, DAQmxSymbols.DOPorts, new String[] {"port0","port1","port2"});
			// These 24 names are in the same order as DILines and DOLines.
			builder.SetValue(deviceRoot, DAQmxSymbols.DigitalPowerUpStateLines, new String[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
			// All 24 power-up states are High. The array has the same length as
			// DigitalPowerUpStateLines, one value per listed line.
			builder.SetValue(deviceRoot, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High});
			builder.SetValue(deviceRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue(deviceRoot, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(deviceRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(deviceRoot, DiscoverySymbols.SupportsSelfCalibration, true);
			var helperConnector0 = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// Builds a connector from the UsbConnector name in the common system model namespace.
			// It uses the shared USB display name and the label USB.
			var connector0 = helperConnector0.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
			// The direction is set to Provider before the connector is added to the root.
			helperConnector0.SetConnectorDirection(connector0, ConnectorDirection.Provider);
			helperDevice.AddConnector(deviceRoot, connector0);
			// Adds one accessory slot named Connector0 at index 0. Its only listed entry is
			// _Unsupported, and it carries a localized label.
			helperDevice.AddAccessorySlot(deviceRoot, "Connector0", 0, new List<String>() {"_Unsupported"}, LocalizedStrings.Connector0);
		}
	}
}
#endregion

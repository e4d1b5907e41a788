/*
 * Adds a USB multifunction I/O device to the catalog, and unlike the two Protected items this
 * export is Public. Build runs in three stages against the builder's model: it creates the X
 * Series USB root, sets the device's capabilities as symbol values on it, and then creates,
 * orients and attaches a USB connector. The channel, line, port, power-up and discovery values
 * match those of the other two items. The connector direction passed here is Upline.
 */
using NationalInstruments;
using NationalInstruments.Core;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

using System.Collections.Generic;

using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel.Common;
using NationalInstruments.SystemManagement;
using NationalInstruments.Desktop.SystemDesign;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The metadata consists of license GUIDs, Public catalog access, a hardware identifier triple
	/// copied as given, and plug-and-play detection.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[ExportItemToCatalog(typeof(GALTAVO636632MS_7567CatalogItem),AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(2, 14627, 30055)]
	[WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
	public class GALTAVO636632MS_7567CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
	{		
		// This name is the key that identifies the item, and its local part repeats the string
		// used for the root in Build.
		public static readonly XName Name = XName.Get("GALTAVO636632MS_7567", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// The root's display text comes from the plugin's localized resources, not from the
			// item name.
			var device = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.MultifunctionIODevice, "GALTAVO636632MS_7567");
			
			builder.SetValue<IEnumerable<string>>(device,SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});

            // There are eight analog input names, ai0 to ai7, and two analog output names.
            builder.SetValue(device,DAQmxSymbols.AIChannels, new string[]{"ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7"});
            builder.SetValue(device,DAQmxSymbols.AOChannels, new string[]{"ao0","ao1"});
            builder.SetValue(device,DAQmxSymbols.CIChannels, new string[]{"ctr0","ctr1","ctr2","ctr3"});
            builder.SetValue(device,DAQmxSymbols.COChannels, new string[]{"ctr0","ctr1","ctr2","ctr3","freqout"});
            // The DI and DO line lists are identical, with 24 entries from port0/line0 through
            // port2/line7.
            builder.SetValue(device,DAQmxSymbols.DILines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            builder.SetValue(device,DAQmxSymbols.DIPorts, new string[]{"port0","port1","port2"});
            builder.SetValue(device,DAQmxSymbols.DOLines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            builder.SetValue(device,DAQmxSymbols.DOPorts, new string[]{"port0","port1","port2"});
            // Power-up lines and power-up states have to keep the same length, which is 24 in both
            // cases, so that each line has exactly one state.
            builder.SetValue(device,DAQmxSymbols.DigitalPowerUpStateLines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            builder.SetValue(device,DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High});
            builder.SetValue(device,DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset and self-test modes are the integer 1, and self-calibration is enabled.
            builder.SetValue(device,DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(device,DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(device,DiscoverySymbols.SupportsSelfCalibration, true);

			// The connector helper comes from the same builder, so the new connector joins this
			// model.
			var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			var connector = connectorHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            // The USB connector is set to Upline before it is added to the device.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Upline);
			// Attaches the already-oriented connector to the root, and this ends the build.
			deviceHelper.AddConnector(device, connector);
		}
		
	}
}

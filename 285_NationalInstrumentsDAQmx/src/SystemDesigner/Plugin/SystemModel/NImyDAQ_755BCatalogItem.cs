using NationalInstruments.Controls;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Student device entry; it uses the device helper and a USB connector rather than a slot.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {
	    "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NImyDAQ_755BCatalogItem), AccessModifier = CatalogAccessModifier.PrivateCatalog)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 30043)]
    // myDAQ 755B Definition
	public class NImyDAQ_755BCatalogItem : ICatalogItemExport<EducationalUSBDeviceKind>
	{
        public static readonly XName Name = XName.Get("NImyDAQ_755B",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			var root = deviceHelper.CreateRoot(EducationalUSBDeviceKind.Name, LocalizedStrings.MyDAQStudentDataAcquisitionDevice, "NImyDAQ_755B");
            // "CounterInput" is listed twice; the setter receives the list exactly as written.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new string[] {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"
                });

			// Supported Channels
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels,
				new string[] { "ai0", "ai1", "audioInputLeft", "audioInputRight", "dmm" });
			// Output names include the audio outputs next to ao0 and ao1, just as the inputs
			// include the audio inputs and dmm.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels,
				new string[] { "ao0", "ao1", "audioOutputLeft", "audioOutputRight" });
			// ctr0 is listed both as a counter input and as a counter output; freqout is output
			// only.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels,
				new string[] { "ctr0" });
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels,
				new string[] { "ctr0", "freqout" });
			// Digital input and output use the same eight lines on port0, from line0 to line7.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines,
				new string[] {
					"port0/line0", "port0/line1", "port0/line2", "port0/line3",
					"port0/line4", "port0/line5", "port0/line6", "port0/line7"
				});
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts,
				new string[] { "port0" });
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines,
				new string[] {
					"port0/line0", "port0/line1", "port0/line2", "port0/line3",
					"port0/line4", "port0/line5", "port0/line6", "port0/line7"
				});
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts,
				new string[] { "port0" });

			builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, false);

			// Connector to target
			var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The USB connector is built from the common system model type and given a device-side
			// direction before it is added to the root.
			var connector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
				UsbConnectorCatalogItem.DisplayName, "USB");
			connectorHelper.SetConnectorDirection(connector, ConnectorDirection.DevicePort);
			deviceHelper.AddConnector(root, connector);
		}
        
	}

}

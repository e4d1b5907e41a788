/*
 * Describes one USB multifunction I/O device for the catalog. The attributes export the class with
 * license, hardware-identifier and plug-and-play detection metadata. Build then fills in the
 * device model through the ICatalogItemBuilder it receives. It first creates the root device, then
 * stores soft front panels, channel and line names, digital power-up states and discovery
 * capabilities as values on that root, and finally creates one USB connector and attaches it.
 * Every SetValue call targets the object returned by CreateRoot, so that call must come first.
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
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The export uses Protected access. The three numbers passed to WithHardwareIdentifierMetadata
	/// are copied as they stand, and only the last one differs between the catalog items shown
	/// here.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[ExportItemToCatalog(typeof(GALTAVO6356128MS_7565CatalogItem),AccessModifier = CatalogAccessModifier.Protected)]
	[WithHardwareIdentifierMetadata(2, 14627, 30053)]
	[WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
	public class GALTAVO6356128MS_7565CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
	{		
		// The local part of this name is the same string that Build passes to CreateRoot, so a
		// rename has to change both places.
		public static readonly XName Name = XName.Get("GALTAVO6356128MS_7565", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		// Returns nothing; all of its output is recorded in the builder's model through the two
		// high-level helpers.
		public void Build(ICatalogItemBuilder builder)
		{
			var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// The root is created with the X Series USB kind, the localized multifunction I/O
			// display text and this item's name string.
			var device = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.MultifunctionIODevice, "GALTAVO6356128MS_7565");
			
			// The explicit IEnumerable<string> type argument stores the array under the symbol's
			// enumerable type instead of letting string[] be inferred.
			builder.SetValue<IEnumerable<string>>(device,SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});

            // The channel counts are 8 analog inputs and 2 analog outputs.
            builder.SetValue(device,DAQmxSymbols.AIChannels, new string[]{"ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7"});
            builder.SetValue(device,DAQmxSymbols.AOChannels, new string[]{"ao0","ao1"});
            builder.SetValue(device,DAQmxSymbols.CIChannels, new string[]{"ctr0","ctr1","ctr2","ctr3"});
            // Counter outputs reuse the four counter names from CIChannels and add freqout, which
            // gives 5 entries.
            builder.SetValue(device,DAQmxSymbols.COChannels, new string[]{"ctr0","ctr1","ctr2","ctr3","freqout"});
            // There are 24 lines, made up of 3 ports with 8 lines each, and DIPorts lists those
            // same three ports.
            builder.SetValue(device,DAQmxSymbols.DILines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            builder.SetValue(device,DAQmxSymbols.DIPorts, new string[]{"port0","port1","port2"});
            builder.SetValue(device,DAQmxSymbols.DOLines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            builder.SetValue(device,DAQmxSymbols.DOPorts, new string[]{"port0","port1","port2"});
            // This list and the DigitalPowerUpStates array both hold 24 entries in port/line
            // order, so each position pairs one line with one state, and all of the states are
            // High.
            builder.SetValue(device,DAQmxSymbols.DigitalPowerUpStateLines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            builder.SetValue(device,DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High});
            builder.SetValue(device,DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset modes and self-test modes are each stored as the integer 1, without
            // interpretation here.
            builder.SetValue(device,DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(device,DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(device,DiscoverySymbols.SupportsSelfCalibration, true);

			var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			var connector = connectorHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            // Upstream marks this USB port as the device's host-facing side; the connector is
            // configured before it is attached.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
			// Attaching the connector is the final step, after all of the device values have been
			// set.
			deviceHelper.AddConnector(device, connector);
		}
		
	}
}

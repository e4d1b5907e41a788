/*
 * Registers a USB multifunction I/O device in the catalog, using the same build steps as the 6221
 * entry but with larger channel and line lists. The class attributes export the item with USB
 * hardware identifier and detection metadata. Build creates the root element, then writes analog,
 * counter and digital channel names, 48 digital power-up entries and the discovery flags onto it
 * with builder.SetValue. It then creates an upstream USB connector, attaches it and adds one
 * accessory slot. The root must be created first, because every later call takes it as the target.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// CatalogItem for an GALTAVO6229OEM_72E2.
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO6229OEM_72E2CatalogItem), AccessModifier = CatalogAccessModifier.Global)]
	[WithHardwareIdentifierMetadata(HardwareIdentifier.UsbBusType, 14627, 29410)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	public class GALTAVO6229OEM_72E2CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
		/// <summary>
		/// The XName for the GALTAVO6229OEM_72E2 element.
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO6229OEM_72E2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Builds a GALTAVO6229OEM_72E2 element.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// The device helper is kept in a local because AddConnector and AddAccessorySlot at
			// the end of the method use it again.
			var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// CreateRoot returns the element that every SetValue, AddConnector and
			// AddAccessorySlot call below writes to. It is built with kind MSeriesUSBDeviceKind, a
			// localized display name and the literal device name.
			var process = deviceHighLevelHelper.CreateRoot(
						MSeriesUSBDeviceKind.Name,
						LocalizedStrings.MultifunctionIODevice,
						"GALTAVO6229OEM_72E2");


			// Stores the soft front panel identifiers on the root as one string array, in the
			// order written.
			builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput"
			});

			// Thirty-two analog input names, ai0 to ai31, sorted as strings, so for example ai10
			// to ai19 come after ai1 and ai20 comes right after ai2.
			builder.SetValue(process, DAQmxSymbols.AIChannels, new string[]
			{
				"ai0",
				"ai1",
				"ai10",
				"ai11",
				"ai12",
				"ai13",
				"ai14",
				"ai15",
				"ai16",
				"ai17",
				"ai18",
				"ai19",
				"ai2",
				"ai20",
				"ai21",
				"ai22",
				"ai23",
				"ai24",
				"ai25",
				"ai26",
				"ai27",
				"ai28",
				"ai29",
				"ai3",
				"ai30",
				"ai31",
				"ai4",
				"ai5",
				"ai6",
				"ai7",
				"ai8",
				"ai9"
			});
            // Internal analog channels, each joining two signals with "_vs_". There are four ao
            // entries, ao0 to ao3, which match the four outputs in AOChannels below. This gives 17
            // entries here, against 15 when there are only two outputs.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new string[]
			{
				"_ai0_vs_calSrcHi",
				"_ai8_vs_calSrcHi",
				"_aignd_vs_aignd",
				"_aignd_vs_aisense",
				"_aignd_vs_aisense2",
				"_aignd_vs_calSrcHi",
				"_ao0_vs_aognd",
				"_ao1_vs_aognd",
				"_ao2_vs_aognd",
				"_ao3_vs_aognd",
				"_boardTempSensor_vs_aignd",
				"_calSrcHi_vs_aignd",
				"_calSrcHi_vs_calSrcHi",
				"_calSrcLo_vs_aignd",
				"_calSrcMid_vs_aignd",
				"_calref_vs_aignd",
				"_calref_vs_calSrcHi"
			});
            // Four analog output channels, ao0 to ao3.
            builder.SetValue(process, DAQmxSymbols.AOChannels, new string[]
			{
				"ao0",
				"ao1",
				"ao2",
				"ao3"
			});
            // Counter inputs are ctr0 and ctr1. The output list that follows reuses both names and
            // adds freqout, for three entries.
            builder.SetValue(process, DAQmxSymbols.CIChannels, new string[]
			{
				"ctr0",
				"ctr1"
			});
            builder.SetValue(process, DAQmxSymbols.COChannels, new string[]
			{
				"ctr0",
				"ctr1",
				"freqout"
			});
            // Forty-eight digital input lines: 32 on port0 and eight each on port1 and port2. The
            // port0 names are sorted as strings, so line10 to line19 come right after line1.
            builder.SetValue(process, DAQmxSymbols.DILines, new string[]
			{
				"port0/line0",
				"port0/line1",
				"port0/line10",
				"port0/line11",
				"port0/line12",
				"port0/line13",
				"port0/line14",
				"port0/line15",
				"port0/line16",
				"port0/line17",
				"port0/line18",
				"port0/line19",
				"port0/line2",
				"port0/line20",
				"port0/line21",
				"port0/line22",
				"port0/line23",
				"port0/line24",
				"port0/line25",
				"port0/line26",
				"port0/line27",
				"port0/line28",
				"port0/line29",
				"port0/line3",
				"port0/line30",
				"port0/line31",
				"port0/line4",
				"port0/line5",
				"port0/line6",
				"port0/line7",
				"port0/line8",
				"port0/line9",
				"port1/line0",
				"port1/line1",
				"port1/line2",
				"port1/line3",
				"port1/line4",
				"port1/line5",
				"port1/line6",
				"port1/line7",
				"port2/line0",
				"port2/line1",
				"port2/line2",
				"port2/line3",
				"port2/line4",
				"port2/line5",
				"port2/line6",
				"port2/line7",
			});
            // Each line name above starts with one of these three port names.
            builder.SetValue(process, DAQmxSymbols.DIPorts, new string[]
            {
                "port0",
                "port1",
                "port2",
            });
            // The output lines use the same 48 names, in the same string-sorted order, as DILines.
            builder.SetValue(process, DAQmxSymbols.DOLines, new string[]
			{
				"port0/line0",
				"port0/line1",
				"port0/line10",
				"port0/line11",
				"port0/line12",
				"port0/line13",
				"port0/line14",
				"port0/line15",
				"port0/line16",
				"port0/line17",
				"port0/line18",
				"port0/line19",
				"port0/line2",
				"port0/line20",
				"port0/line21",
				"port0/line22",
				"port0/line23",
				"port0/line24",
				"port0/line25",
				"port0/line26",
				"port0/line27",
				"port0/line28",
				"port0/line29",
				"port0/line3",
				"port0/line30",
				"port0/line31",
				"port0/line4",
				"port0/line5",
				"port0/line6",
				"port0/line7",
				"port0/line8",
				"port0/line9",
				"port1/line0",
				"port1/line1",
				"port1/line2",
				"port1/line3",
				"port1/line4",
				"port1/line5",
				"port1/line6",
				"port1/line7",
				"port2/line0",
				"port2/line1",
				"port2/line2",
				"port2/line3",
				"port2/line4",
				"port2/line5",
				"port2/line6",
				"port2/line7",
			});
            // Output ports are the same three names as the input ports.
            builder.SetValue(process, DAQmxSymbols.DOPorts, new string[]
            {
                "port0",
                "port1",
                "port2",
            });
            // Lists the same 48 lines as DOLines, but port0 is in numeric order here (line0,
            // line1, line2 ... line31), not string order. Any code that lines these names up with
            // DOLines by position, rather than by name, therefore sees a different sequence.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
			{
				"port0/line0",
				"port0/line1",
				"port0/line2",
				"port0/line3",
				"port0/line4",
				"port0/line5",
				"port0/line6",
				"port0/line7",
				"port0/line8",
				"port0/line9",
				"port0/line10",
				"port0/line11",
				"port0/line12",
				"port0/line13",
				"port0/line14",
				"port0/line15",
				"port0/line16",
				"port0/line17",
				"port0/line18",
				"port0/line19",
				"port0/line20",
				"port0/line21",
				"port0/line22",
				"port0/line23",
				"port0/line24",
				"port0/line25",
				"port0/line26",
				"port0/line27",
				"port0/line28",
				"port0/line29",
				"port0/line30",
				"port0/line31",
				"port1/line0",
				"port1/line1",
				"port1/line2",
				"port1/line3",
				"port1/line4",
				"port1/line5",
				"port1/line6",
				"port1/line7",
				"port2/line0",
				"port2/line1",
				"port2/line2",
				"port2/line3",
				"port2/line4",
				"port2/line5",
				"port2/line6",
				"port2/line7",
			});
            // Forty-eight Tristate values, as many as there are names in DigitalPowerUpStateLines.
            // Every entry is the same, so the two orderings of the line names above give the same
            // states either way.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
			{
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
			});
            // Set to true together with the two power-up arrays above.
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as int casts of their None members. Of these
            // discovery values, only self-calibration, two lines below, is set to true.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None));
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None));
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // Connectors use their own helper, fetched from the same builder as the device helper.
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector is created from a namespace-qualified type name, the shared USB
			// display name and the literal name "USB". Its direction is then set to upstream
			// before it is attached.
			var newUsbConnectorProcess = connectorHighLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
				UsbConnectorCatalogItem.DisplayName,
				"USB");
            // The USB connector is marked as Upstream on this device.
            connectorHighLevelHelper.SetConnectorDirection(newUsbConnectorProcess, ConnectorDirection.Upstream);
            // The connector is attached only after its direction is set, so the root receives a
            // connector that is already upstream.
            deviceHighLevelHelper.AddConnector(process, newUsbConnectorProcess);

			// add an accessory slot to this device
			deviceHighLevelHelper.AddAccessorySlot(
				process,
				"Connector0",
				0,
				new string[] { "_Unsupported" },
				LocalizedStrings.Connector0);
		}
	}
}

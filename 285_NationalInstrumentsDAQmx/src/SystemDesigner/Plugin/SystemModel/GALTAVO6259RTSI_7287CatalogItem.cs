/*
 * Declares a catalog entry for one USB multifunction I/O device. The entry is exported through MEF
 * attributes that carry license, hardware identifier and hardware detection metadata. Build
 * creates one root process under the M Series USB device kind. It then writes every capability
 * onto that root as a typed value: 32 analog inputs, 4 analog outputs, counters, 48 digital lines
 * over three ports, their power-up states and discovery flags. It finishes by attaching a USB
 * connector and two accessory slots that accept the same five accessory types. Every SetValue
 * targets the root, so CreateRoot must come first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Envoys;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
#pragma warning disable 1591

    /// <summary>
    /// Attaches two license identifiers as MEF part metadata; the access modifier on the next
    /// attribute marks the catalog item as externally licensable.
    /// </summary>
    [PartMetadata(@"LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO6259RTSI_7287CatalogItem), AccessModifier = CatalogAccessModifier.ExternallyLicensable)]
    [WithHardwareIdentifierMetadata(2, 14627, 29319)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    public class GALTAVO6259RTSI_7287CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        // Qualified XML name of this catalog item; its local part is the same text that Build
        // passes as the model string to CreateRoot.
        public static readonly XName Name = XName.Get(@"GALTAVO6259RTSI_7287", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper obtained here is used both to create the root and, at the end, to
            // add the connector and the accessory slots.
            IDeviceHighLevelHelper hardwareHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is created with the device kind's name, a localized category label and the
            // model string; the last argument is passed as null.
            IProcess root = hardwareHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6259RTSI_7287", null);

            // Soft front panel identifiers the device advertises, typed as IEnumerable<string>,
            // while the channel lists below are set as IReadOnlyList<String>.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"
                });
			// Thirty-two analog input names, ai0 to ai31, in string sort order rather than numeric
			// order, so ai2 sits between ai19 and ai20 and ai3 between ai29 and ai30.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.AIChannels, new String[] {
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
			// Seventeen internal analog input names, each joining two signals with _vs_, in string
			// sort order; there is one _aoN_vs_aognd entry for each of the four output channels
			// ao0 to ao3.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.AIInternalChannels, new String[] {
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
			// Four analog output channels, matching the four _aoN_vs_aognd internal names above;
			// adding an output without its internal entry would break that one-to-one match.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.AOChannels, new String[] {
					"ao0",
					"ao1",
					"ao2",
					"ao3"
				});
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.CIChannels, new String[] {
					"ctr0",
					"ctr1"
				});
			// Counter output lists freqout in addition to the two counters that are also listed as
			// counter inputs.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.COChannels, new String[] {
					"ctr0",
					"ctr1",
					"freqout"
				});
			// Forty-eight digital input lines: port0 has 32 (line0 to line31), and port1 and port2
			// have eight each. The port0 names are in string sort order, so line10 to line19 come
			// right after line1.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.DILines, new String[] {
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
					"port2/line7"
				});
			// The three port names here must cover every port prefix used in DILines.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.DIPorts, new String[] {
					"port0",
					"port1",
					"port2"
				});
			// Same 48 names, in the same string sort order, as DILines.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.DOLines, new String[] {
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
					"port2/line7"
				});
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.DOPorts, new String[] {
					"port0",
					"port1",
					"port2"
				});
			// Same 48 line names as DILines but in numeric order, so port0/line2 is at index 2
			// here and at index 12 in DILines. Code that relates the two lists has to match by
			// name, not by index.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.DigitalPowerUpStateLines, new String[] {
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
					"port2/line7"
				});
			// Forty-eight power-up states, all Tristate, the same count as the 48 names in
			// DigitalPowerUpStateLines; a line added there needs a state added here to keep the
			// counts equal.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {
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
					DigitalPowerUpStatesEnum.Tristate
				});
			// Marks power-up state configuration as available for the lines and states set just
			// above.
			builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes are stored as int casts of the SystemDiagram enums rather
			// than as the enum values.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);


            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector is created from a fully qualified XName in the common system model
            // namespace and shown as USB; it is set bidirectional before AddConnector attaches it
            // to the device root.
            IProcess connector = connectorHelper.CreateInstance((System.Xml.Linq.XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(connector, NationalInstruments.SystemModel.ConnectorDirection.InOut);
            hardwareHelper.AddConnector(root, connector);

            

// Connector0, at index 0, accepts five 68-pin accessory types. Connector1 below repeats the
// identical list in its own array, so changing the accepted accessories for both connectors means
// editing both arrays.
hardwareHelper.AddAccessorySlot(root, "Connector0", 0, new [] {
        "68-Pin TB",
        "68-Pin SC",
        "Base 68-Pin BNC",
        "Extended 68-Pin BNC",
        "68-Pin MIO16"
    }, LocalizedStrings.Connector0);
// Second slot at index 1, labelled with the localized Connector1 string and given its own copy of
// the accessory list.
hardwareHelper.AddAccessorySlot(root, "Connector1", 1, new [] {
        "68-Pin TB",
        "68-Pin SC",
        "Base 68-Pin BNC",
        "Extended 68-Pin BNC",
        "68-Pin MIO16"
    }, LocalizedStrings.Connector1);
		}
	}

#pragma warning restore 1591
}

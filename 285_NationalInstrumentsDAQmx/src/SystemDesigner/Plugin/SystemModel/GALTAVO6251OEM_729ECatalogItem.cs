/*
 * Declares a catalog entry for one USB multifunction I/O device. The entry is exported through MEF
 * attributes that carry license, hardware identifier and hardware detection metadata. Build does
 * all the work. It gets a device helper from the builder and creates one root process under the M
 * Series USB device kind. It then writes every capability onto that root as a typed value: soft
 * front panels, channel, line and port names, digital power-up states and discovery flags. Last,
 * it attaches a USB connector and one accessory slot. Every SetValue targets the root, so
 * CreateRoot has to run before any of them.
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

    [PartMetadata(@"LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO6251OEM_729ECatalogItem), AccessModifier = CatalogAccessModifier.ExternallyLicensable)]
    [WithHardwareIdentifierMetadata(2, 14627, 29342)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    public class GALTAVO6251OEM_729ECatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        // Qualified XML name of this catalog item; its local part is the same text that Build
        // passes as the model string to CreateRoot.
        public static readonly XName Name = XName.Get(@"GALTAVO6251OEM_729E", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper hardwareHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is created with the device kind's name, a localized category label and the
            // model string; the last argument is passed as null.
            IProcess root = hardwareHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6251OEM_729E", null);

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
			// Sixteen physical analog input names, ai0 to ai15, kept in string sort order rather
			// than numeric order, so ai10 follows ai1 and ai2 follows ai15; code that needs
			// numeric order has to sort on the suffix itself.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.AIChannels, new String[] {
					"ai0",
					"ai1",
					"ai10",
					"ai11",
					"ai12",
					"ai13",
					"ai14",
					"ai15",
					"ai2",
					"ai3",
					"ai4",
					"ai5",
					"ai6",
					"ai7",
					"ai8",
					"ai9"
				});
			// Fifteen internal analog input names, each joining two signals with _vs_, in string
			// sort order; there is one _aoN_vs_aognd entry for each of the two output channels set
			// next.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.AIInternalChannels, new String[] {
					"_ai0_vs_calSrcHi",
					"_ai8_vs_calSrcHi",
					"_aignd_vs_aignd",
					"_aignd_vs_aisense",
					"_aignd_vs_aisense2",
					"_aignd_vs_calSrcHi",
					"_ao0_vs_aognd",
					"_ao1_vs_aognd",
					"_boardTempSensor_vs_aignd",
					"_calSrcHi_vs_aignd",
					"_calSrcHi_vs_calSrcHi",
					"_calSrcLo_vs_aignd",
					"_calSrcMid_vs_aignd",
					"_calref_vs_aignd",
					"_calref_vs_calSrcHi"
				});
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.AOChannels, new String[] {
					"ao0",
					"ao1"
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
			// Twenty-four digital input lines, eight per port across port0 to port2; the same 24
			// names recur in DOLines and DigitalPowerUpStateLines, so a change to the port layout
			// means editing all three lists plus DIPorts and DOPorts.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.DILines, new String[] {
					"port0/line0",
					"port0/line1",
					"port0/line2",
					"port0/line3",
					"port0/line4",
					"port0/line5",
					"port0/line6",
					"port0/line7",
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
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.DIPorts, new String[] {
					"port0",
					"port1",
					"port2"
				});
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.DOLines, new String[] {
					"port0/line0",
					"port0/line1",
					"port0/line2",
					"port0/line3",
					"port0/line4",
					"port0/line5",
					"port0/line6",
					"port0/line7",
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
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.DigitalPowerUpStateLines, new String[] {
					"port0/line0",
					"port0/line1",
					"port0/line2",
					"port0/line3",
					"port0/line4",
					"port0/line5",
					"port0/line6",
					"port0/line7",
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
			// Twenty-four power-up states, all Tristate, the same count as the 24 names in
			// DigitalPowerUpStateLines; adding or removing a line there needs a matching state
			// here to keep the two counts equal.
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

            

// A single accessory slot, Connector0 at index 0, whose accepted accessory list holds only the
// _Unsupported entry, labelled with the localized Connector0 string.
hardwareHelper.AddAccessorySlot(root, "Connector0", 0, new [] {
        "_Unsupported"
    }, LocalizedStrings.Connector0);
		}
	}

#pragma warning restore 1591
}

/*
 * Describes one USB multifunction I/O device model to a system-model catalog. Build creates a root
 * node of the X Series USB device kind and writes channel, port, line, power-up and discovery
 * values onto it. It then attaches an upstream USB connector and one accessory slot. Every later
 * SetValue and helper call takes the root returned by CreateRoot, so that call has to come first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

using Ni = NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    // Attaches two identifier strings under the LicenseIdentifier metadata key; the 759E item
    // carries the same pair.
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
#pragma warning disable 618
    [ExportItemToCatalog(typeof(GALTAVO6361MassTermination_759DCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
#pragma warning restore 618
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x759D)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    public class GALTAVO6361MassTermination_759DCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // Its local name is the same string passed to CreateRoot in Build, placed under this
        // plugin's model namespace.
        public static readonly XName Name = XName.Get("GALTAVO6361MassTermination_759D", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is built from XSeriesUSBDeviceKind.Name, the same kind the class names in
            // its generic interface, and is given the localized multifunction I/O label; the last
            // argument is null.
            var root = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name,
                Ni.MultifunctionIODevice,
                "GALTAVO6361MassTermination_759D",
                null);

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Sixteen channels, ai0 to ai15, are listed in text order, so ai10 through ai15 sit
            // between ai1 and ai2.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // Counter output offers freqout in addition to the four counters listed for counter
            // input.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Three ports of eight lines give 24 entries; the output line and port lists below
            // repeat the same values.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });

            // The power-up line list holds the same 24 lines, and the state array that follows
            // gives one entry for each.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // 24 High values in three rows of eight, the same count as the line list above.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {
                DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are each set to the integer 1, and self-calibration is
            // enabled.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector uses the common system-model UsbConnector type, labelled "USB"; its
            // direction is set to upstream before it is added to the root.
            var usbConnector = connectorHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            deviceHelper.AddConnector(root, usbConnector);

            // A single accessory slot, Connector0 at index 0, accepts any of five 68-pin accessory
            // names and shows the localized Connector0 label.
            deviceHelper.AddAccessorySlot(root, "Connector0", 0, new string[] {"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16" }, Ni.Connector0);
        }
    }
}

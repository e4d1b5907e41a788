/*
 * Describes a second USB multifunction I/O device model to the system-model catalog, following the
 * same sequence as the 759D item. It creates a root of the X Series USB kind and sets channel,
 * line, power-up and discovery values on it. It then attaches an upstream USB connector and
 * accessory slots. Compared with the 759D item, it lists 32 analog inputs, four analog outputs, a
 * 32-line port0 and two accessory slots. Each later call depends on the root returned by
 * CreateRoot.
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
    // Carries the same two LicenseIdentifier strings as the 759D item.
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
#pragma warning disable 618
    [ExportItemToCatalog(typeof(GALTAVO6363MassTermination_759ECatalogItem), AccessModifier = CatalogAccessModifier.Private)]
#pragma warning restore 618
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x759E)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    public class GALTAVO6363MassTermination_759ECatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // Its local name equals the string passed to CreateRoot below, so the catalog name and the
        // root's name stay in step.
        public static readonly XName Name = XName.Get("GALTAVO6363MassTermination_759E", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root kind is XSeriesUSBDeviceKind.Name, the same kind named by the class's
            // generic interface, with the localized multifunction I/O label and a null last
            // argument.
            var root = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name,
                Ni.MultifunctionIODevice,
                "GALTAVO6363MassTermination_759E",
                null);

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Thirty-two channels, ai0 to ai31, appear in text order, so ai10 through ai19 come
            // right after ai1 and ai20 follows ai2.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Seventeen internal channels: beyond the 759D list, this one adds _aignd_vs_aisense2
            // and the _ao2 and _ao3 entries, in step with the four analog outputs.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            // Four output channels, ao0 to ao3, each with a matching _vs_aognd internal channel
            // above.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Port0 has 32 lines in text order and ports 1 and 2 have eight each, 48 entries in
            // all; line10 through line19 of port0 sit between line1 and line2.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            // The output line list repeats the input line list entry for entry, in the same text
            // order.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });

            // The same 48 lines, but port0 is in numeric order, so positions differ from the input
            // list; for example port0/line2 is at index 2 here but at index 12 in the input list.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // 48 High values in six rows of eight, the same count as the power-up line list above.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {
                DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are each set to the integer 1, and self-calibration is
            // turned on, matching the 759D item.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector uses the common UsbConnector type with the label "USB" and is marked
            // upstream before it is attached to the root.
            var usbConnector = connectorHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            deviceHelper.AddConnector(root, usbConnector);

            // Two accessory slots, at index 0 and index 1, accept the same five 68-pin accessory
            // names, and each slot shows its own localized label.
            deviceHelper.AddAccessorySlot(root, "Connector0", 0, new string[] {"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16" }, Ni.Connector0);
            deviceHelper.AddAccessorySlot(root, "Connector1", 1, new string[] {"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16" }, Ni.Connector1);
        }
    }
}

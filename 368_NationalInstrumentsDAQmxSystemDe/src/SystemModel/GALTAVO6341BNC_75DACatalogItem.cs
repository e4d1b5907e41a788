/*
 * Describes one multifunction I/O device for a system-model catalog. The class attributes export
 * it to the catalog and tie it to a hardware identifier with automatic detection, and Build fills
 * in the device's description when the catalog calls it. Build first gets a device helper and
 * creates the root element. It then writes channel, line and port names, digital power-up settings
 * and reset, self-test and self-calibration support onto that root through the builder. Last, it
 * creates a USB connector and attaches it. Every value written targets root, so CreateRoot has to
 * run before any SetValue call.
 */
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using System.Collections.Generic;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <include file='..\..\..\..\..\..\build\NationalInstruments.DAQmx.SystemDesigner.Plugin\SystemModel\BuildSetDocs.xml' path='docs/member[@name="T:GALTAVO6341BNC_75DACatalogItem"]/*' />
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [ExportItemToCatalog(typeof(GALTAVO6341BNC_75DACatalogItem),
                         AccessModifier = CatalogAccessModifier.PlugInOnly)]
    [WithHardwareIdentifierMetadata(0x02, 0x3923, 0x75DA)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class GALTAVO6341BNC_75DACatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <include file='..\..\..\..\..\..\build\NationalInstruments.DAQmx.SystemDesigner.Plugin\SystemModel\BuildSetDocs.xml' path='docs/member[@name="M:ICatalogItemExport.Build"]/*' />
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is kept in a local because Build uses it twice: here to create the
            // root, and at the end to attach the connector.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is created under the device kind's name with a localized display label; the
            // third argument is the local part of Name, GALTAVO6341BNC_75DA, without its
            // namespace, so renaming Name also renames this root.
            var root = deviceHighLevelHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, GALTAVO6341BNC_75DACatalogItem.Name.LocalName);

            // The cast fixes the static type of the value handed to SetValue as
            // IEnumerable<string> rather than string[], unlike the channel lists below, which pass
            // plain arrays.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>)new [] { @"NationalInstruments.InstrumentFramework.AnalogInput", @"NationalInstruments.InstrumentFramework.AnalogOutput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterOutput", @"NationalInstruments.InstrumentFramework.DigitalInput", @"NationalInstruments.InstrumentFramework.DigitalOutput"});
            // The 16 names are in string order rather than numeric order, so ai10 to ai15 fall
            // between ai1 and ai2.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new [] { @"ai0", @"ai1", @"ai10", @"ai11", @"ai12", @"ai13", @"ai14", @"ai15", @"ai2", @"ai3", @"ai4", @"ai5", @"ai6", @"ai7", @"ai8", @"ai9"});
            // Internal channels are kept in their own symbol, apart from the user-facing
            // AIChannels; each of the 13 names joins two signals with _vs_.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new [] { @"_ai0_vs_calSrcHi", @"_ai8_vs_calSrcHi", @"_aignd_vs_aignd", @"_aignd_vs_aisense", @"_aignd_vs_calSrcHi", @"_ao0_vs_aognd", @"_ao1_vs_aognd", @"_boardTempSensor_vs_aignd", @"_calSrcHi_vs_aignd", @"_calSrcHi_vs_calSrcHi", @"_calSrcMid_vs_aignd", @"_calref_vs_aignd", @"_calref_vs_calSrcHi"});
            builder.SetValue(root, DAQmxSymbols.AOChannels, new [] { @"ao0", @"ao1"});
            builder.SetValue(root, DAQmxSymbols.CIChannels, new [] { @"ctr0", @"ctr1", @"ctr2", @"ctr3"});
            // Counter output reuses the four counter names given for counter input and adds
            // freqout, so this list has five entries.
            builder.SetValue(root, DAQmxSymbols.COChannels, new [] { @"ctr0", @"ctr1", @"ctr2", @"ctr3", @"freqout"});
            // Three ports of eight lines each give 24 port/line names; the same 24 names are
            // repeated for digital output and for the power-up line list.
            builder.SetValue(root, DAQmxSymbols.DILines, new [] { @"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7", @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7", @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"});
            // These port names are the same prefixes used in the line names above.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new [] { @"port0", @"port1", @"port2"});
            builder.SetValue(root, DAQmxSymbols.DOLines, new [] { @"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7", @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7", @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"});
            builder.SetValue(root, DAQmxSymbols.DOPorts, new [] { @"port0", @"port1", @"port2"});
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new [] { @"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7", @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7", @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"});
            // This array holds 24 entries, all High, the same length as the power-up line list
            // just above; keep the two lists the same length when editing either one.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High});
            // This flag is set alongside the power-up lists above.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset and self-test modes are stored as int values; this device writes 1 for
            // each, while the accessory items below write 0.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)1);
            // Self-calibration is marked supported here, whereas each accessory item sets it to
            // false.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var usb = connectorHighLevelHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName, @"USB");
            // The connector is set to Upstream before it is attached to the device in the next step.
            connectorHighLevelHelper.SetConnectorDirection(usb, NationalInstruments.SystemModel.ConnectorDirection.Upstream);
            // Because the connector is attached last, its direction is already set by the time it
            // joins the device root.
            deviceHighLevelHelper.AddConnector(root, usb);
        }
        
        /// <summary>
        /// The name of this element
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6341BNC_75DA", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}

/*
 * Describes one USB multifunction I/O device for the system designer catalog. The class attributes
 * attach a hardware identifier, programmatic detection, a public catalog export and two license
 * identifiers to the class, while Build fills in the device model. Build creates the root process
 * of kind XSeriesUSBDeviceKind, then stores on it the front panels, analog, counter and digital
 * channel names, digital power-up defaults and discovery capabilities. Last, it attaches an
 * upstream USB connector. Every SetValue call targets the process returned by CreateRoot, so root
 * creation has to come first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The three identifier arguments are used as they stand; the sibling 75E2 item passes the same
    /// first two values and differs only in the last one.
    /// </summary>
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x75E1)]
    [WithHardwareDetectionMetadata(HardwareDetection.Programmatic)]
    [ExportItemToCatalog(typeof(GALTAVO635632MSRTSIOEM_75E1CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                                      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class GALTAVO635632MSRTSIOEM_75E1CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>
        /// The name used to recognize items of this type from the catalog.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO635632MSRTSIOEM_75E1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // One device helper serves the whole method: it creates the root here and attaches the
            // USB connector at the end of Build.
            IDeviceHighLevelHelper helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            //Create Root process
            IProcess result = helper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO635632MSRTSIOEM_75E1");
            
            // The front panel identifiers are stored as an IEnumerable of strings, while every
            // channel property below is stored as an IReadOnlyList.
            builder.SetValue<System.Collections.Generic.IEnumerable<string>>(result, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // This device has eight analog inputs, ai0 to ai7, and two analog outputs on the next
            // line.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // The counter output list repeats the four counter names from the input list and adds
            // "freqout", so it has five entries against four.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Three ports of eight lines each give 3 × 8 = 24 names in port-then-line order; the
            // DI, DO and power-up line lists in this file are identical.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // There are 24 High entries, the same count as the 24 names in the power-up line list
            // above.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<DigitalPowerUpStatesEnum>>(result, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High });
            builder.SetValue<bool>(result, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are both stored as the integer 1, and the self-calibration
            // flag is set to true below.
            builder.SetValue<int>(result, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(result, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(result, DiscoverySymbols.SupportsSelfCalibration, true);

            // Add USB port
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The USB connector is created as upstream and then attached to the device root, so
            // the root must already exist at this point.
            IProcess usbConnector = connectorHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            helper.AddConnector(result, usbConnector);
        }
    }
}

/*
 * Declares a USB multifunction I/O device of kind XSeriesUSBDeviceKind, exported to the catalog
 * with public access. Build populates the device's description. It gets a device helper and
 * creates the root process, then records capabilities on that root through builder.SetValue under
 * symbol keys. These cover soft front panels, analog and counter channels, digital lines and
 * ports, power-up states, reset, self-test and self-calibration. A USB connector is then created
 * with a connector helper, given no direction and attached to the root. All of these calls take
 * the root, so its creation must come first.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents an XSeriesUSBDeviceKind catalog item. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO636664MS_7569CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 30057)]
    [WithHardwareDetectionMetadata(HardwareDetection.Passive)]
    public class GALTAVO636664MS_7569CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Gets the qualified name for the root process represented by this item.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO636664MS_7569", "http://www.devices.example/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Builds the root process of this catalog item.
        /// </summary>
        /// <param name="builder">The catalog item builder to use to build the root process.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is obtained from the builder by type and used twice, at the start
            // to create the root and at the end to add the connector.
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            
            // The third argument matches the local part of the static Name field, so a rename must
            // touch both. The root returned here is the process that every later SetValue call
            // writes to.
            IProcess device = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name,
                    LocalizedStrings.MultifunctionIODevice,
                    "GALTAVO636664MS_7569", null);
            
            // The front panel list uses namespace-qualified panel identifiers spanning analog,
            // counter and digital input and output.
            builder.SetValue(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{ 
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
		    });
            // Eight analog inputs, ai0 to ai7, named relative to the device.
            builder.SetValue(device, DAQmxSymbols.AIChannels, new string[]{ 
                    "ai0",
                    "ai1",
                    "ai2",
                    "ai3",
                    "ai4",
                    "ai5",
                    "ai6",
                    "ai7"
                });
            // Two analog outputs, ao0 and ao1.
            builder.SetValue(device, DAQmxSymbols.AOChannels, new string[]{ 
                    "ao0",
                    "ao1"
                });
            // Four counter inputs, ctr0 to ctr3. The same counters are also listed as outputs
            // below.
            builder.SetValue(device, DAQmxSymbols.CIChannels, new string[]{ 
                    "ctr0",
                    "ctr1",
                    "ctr2",
                    "ctr3"
                });
            // The output list repeats the four counters and adds freqout, which has no entry in
            // the input list.
            builder.SetValue(device, DAQmxSymbols.COChannels, new string[]{ 
                    "ctr0",
                    "ctr1",
                    "ctr2",
                    "ctr3",
                    "freqout"
                });
            // 24 input lines, three ports times eight lines, written "portN/lineM" and ordered by
            // port then line. For example, index 9 is port1/line1.
            builder.SetValue(device, DAQmxSymbols.DILines, new string[]{ 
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
            // The ports port0 to port2 match the line prefixes above.
            builder.SetValue(device, DAQmxSymbols.DIPorts, new string[]{ 
                    "port0",
                    "port1",
                    "port2"
                });
            // The output lines equal the input lines, so each of the 24 lines is listed for both
            // directions.
            builder.SetValue(device, DAQmxSymbols.DOLines, new string[]{ 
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
            // Output ports, the same three as the input ports.
            builder.SetValue(device, DAQmxSymbols.DOPorts, new string[]{ 
                    "port0",
                    "port1",
                    "port2"
                });
            // Lines whose state at power-up is described, the same 24 as the digital line lists.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{ 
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
            // 24 High entries, one for each line in DigitalPowerUpStateLines, paired by position.
            // For example, entry 0 gives port0/line0 its High. Changing the line list needs a
            // matching change here to keep the counts equal.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{ 
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High
                });
            // Declares power-up state configuration as supported, alongside the arrays just set.
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset mode is cast from the enum to int for storage. Hardware reinitialization
            // is the mode given.
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            // The self-test mode is stored as an int, with Basic as the only mode.
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // Self-calibration is marked as available.
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);
            
            // A separate helper, fetched by its connector interface type, creates and configures
            // the connector.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            
            // The connector is made from the USB connector catalog item's name and display name,
            // with "USB" passed as the third argument.
            IProcess connector = connectorHelper.CreateInstance(UsbConnectorCatalogItem.Name, 
                UsbConnectorCatalogItem.DisplayName, "USB");
                
            // The direction is set to None while the connector is still detached from the device.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.None);
            // The connector is added to the root through the device helper. This completes Build.
            deviceHelper.AddConnector(device, connector);
        }
    }
}

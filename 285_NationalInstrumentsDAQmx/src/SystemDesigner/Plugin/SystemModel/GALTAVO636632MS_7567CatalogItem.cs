/*
 * Declares one USB multifunction I/O device of kind XSeriesUSBDeviceKind for the catalog, exported
 * with public access. Its Build method fills in the device's capabilities. Build first obtains a
 * device helper and creates the root process, then writes each capability onto that root with
 * builder.SetValue under a symbol key. These include channel and line names, port names, power-up
 * states and discovery settings. Last, it creates a USB connector with a connector helper and
 * hangs it on the root. Because every write and the AddConnector call pass the root, the root must
 * exist before any of them.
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
    [ExportItemToCatalog(typeof(GALTAVO636632MS_7567CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 30055)]
    [WithHardwareDetectionMetadata(HardwareDetection.Passive)]
    public class GALTAVO636632MS_7567CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Gets the qualified name for the root process represented by this item.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO636632MS_7567", "http://www.devices.example/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Builds the root process of this catalog item.
        /// </summary>
        /// <param name="builder">The catalog item builder to use to build the root process.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper comes from the builder by its interface type. It serves two steps:
            // creating the root now and adding the connector at the end.
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            
            // The name string passed here equals the local part of the static Name field, so the
            // two must be changed together. The final argument is null. The returned process
            // receives all the values set below.
            IProcess device = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name,
                    LocalizedStrings.MultifunctionIODevice,
                    "GALTAVO636632MS_7567", null);
            
            // Soft front panels are listed by namespace-qualified identifiers, one for each of the
            // analog, counter and digital input and output functions.
            builder.SetValue(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{ 
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
		    });
            // Analog input channels ai0 to ai7, eight in all, named without a device prefix.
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
            // Two analog output channels.
            builder.SetValue(device, DAQmxSymbols.AOChannels, new string[]{ 
                    "ao0",
                    "ao1"
                });
            // Counters ctr0 through ctr3 as input channels. They are listed again under counter
            // outputs, so each counter is offered in both directions.
            builder.SetValue(device, DAQmxSymbols.CIChannels, new string[]{ 
                    "ctr0",
                    "ctr1",
                    "ctr2",
                    "ctr3"
                });
            // The output list has the same four counters plus freqout. freqout is absent from the
            // input list, so it is output only.
            builder.SetValue(device, DAQmxSymbols.COChannels, new string[]{ 
                    "ctr0",
                    "ctr1",
                    "ctr2",
                    "ctr3",
                    "freqout"
                });
            // Digital input lines, eight per port across port0 to port2, for 24 entries in
            // port-major order. For example, index 16 is port2/line0.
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
            // Port names match the three prefixes used by the line list just above.
            builder.SetValue(device, DAQmxSymbols.DIPorts, new string[]{ 
                    "port0",
                    "port1",
                    "port2"
                });
            // This list is the same as the input line list, so each line is offered for both input
            // and output.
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
            // Output ports repeat port0 to port2.
            builder.SetValue(device, DAQmxSymbols.DOPorts, new string[]{ 
                    "port0",
                    "port1",
                    "port2"
                });
            // The 24 lines whose power-up state is described by the array that follows.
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
            // Each of the 24 entries is High, matching the 24 lines in DigitalPowerUpStateLines.
            // The arrays pair by position: entry 23 (port2/line7) takes the last High. Keep the
            // counts equal when editing either array.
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
            // Marks power-up state configuration as supported, alongside the two arrays set just
            // before.
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The enum is cast to int, so the reset mode is stored as an integer. Only hardware
            // reinitialization is given.
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            // The self-test mode is stored as an int. Basic is the only mode set.
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // Self-calibration is flagged as supported.
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);
            
            // The connector helper is a separate helper obtained the same way, used for creating
            // the connector and setting its direction.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            
            // The connector kind is the USB connector catalog item's name.
            IProcess connector = connectorHelper.CreateInstance(UsbConnectorCatalogItem.Name, 
                UsbConnectorCatalogItem.DisplayName, "USB");
                
            // The connector's direction is set to None before the connector is attached.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.None);
            // The connector is added through the device helper, as the root device is the object
            // being changed. This is the final step of Build.
            deviceHelper.AddConnector(device, connector);
        }
    }
}

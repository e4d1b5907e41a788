/*
 * Describes one USB multifunction I/O device as a catalog entry. The attributes register the type
 * for export with a product identifier, two numbers and partial hardware detection. Build fills in
 * the device through the supplied builder: it creates a root process, attaches channel, line and
 * port name lists, digital power-up states and reset, self-test and self-calibration capabilities
 * with builder.SetValue, and then creates and attaches a USB connector. Every SetValue call and
 * the final AddConnector act on the root that CreateRoot returns, so CreateRoot has to run first.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The license metadata lists two identifiers. ExportItemToCatalog gives no access modifier
    /// here, while the field DAQ bank item uses the Private form. Detection is Partial, as in the
    /// two module items below, whereas the field device uses Full.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string [] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [ExportItemToCatalog(typeof(GALTAVO6349_79F7CatalogItem))]
    [WithHardwareIdentifierMetadata(ProductIdentifiers.USB6349, 14627, 31223)]
    [WithHardwareDetectionMetadata(HardwareDetection.Partial)]
    public class GALTAVO6349_79F7CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // This is the qualified XML name of the entry under the plugin namespace. Other items
        // reach catalog entries through names like this one, as the field device does with
        // InstantiateCatalogItem.
        public static readonly XName Name = XName.Get("GALTAVO6349_79F7", NamespaceStrings.DAQmxPluginNamespace);

        // Build returns nothing; its result is the process tree it leaves in the builder.
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper is used twice, once to create the root and once at the end to attach
            // the USB connector.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Create the root process
            var hardware = deviceHighLevelHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6349_79F7");

            // Set properties on the root process
            builder.SetValue(hardware, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                AnalogInput.FullName,
                AnalogOutput.FullName,
                CounterInput.FullName,
                CounterInput.FullName,
                CounterOutput.FullName,
                DigitalInput.FullName,
                DigitalOutput.FullName
            });

            // The list has 32 names, ai0 through ai31, in string sort order rather than numeric
            // order. So ai10 to ai19 sit between ai1 and ai2, and ai3 comes after ai29.
            builder.SetValue(hardware, DAQmxSymbols.AIChannels, new[]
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
                "ai9",
            });

            // The device has two analog output channels.
            builder.SetValue(hardware, DAQmxSymbols.AOChannels, new[]
            {
                "ao0",
                "ao1",
            });

            // The counter input channels are the four counters ctr0 to ctr3.
            builder.SetValue(hardware, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
            });

            // The output list repeats the four counters and adds freqout, so it has five entries
            // where the input list has four.
            builder.SetValue(hardware, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
                "freqout",
            });

            // Three ports of eight lines give 24 names of the form port/line. The digital output
            // list and the power-up line list below repeat the same 24 names in the same order.
            builder.SetValue(hardware, DAQmxSymbols.DILines, new[]
            {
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
                "port2/line7",
            });

            // The port names match the prefixes used in the line names above.
            builder.SetValue(hardware, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });

            // These are the same 24 lines as the digital input list.
            builder.SetValue(hardware, DAQmxSymbols.DOLines, new[]
            {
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
                "port2/line7",
            });

            // These are the same three ports as the digital input ports.
            builder.SetValue(hardware, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2",
            });

            // This list names the lines whose power-up state is described, the same 24 as the
            // input and output lines.
            builder.SetValue(hardware, DAQmxSymbols.DigitalPowerUpStateLines, new[]
            {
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
                "port2/line7",
            });

            // There are 24 High values, one for each position in the power-up line list above. If
            // the length of one list changes and the other does not, the two lists no longer line
            // up.
            builder.SetValue(hardware, DAQmxSymbols.DigitalPowerUpStates, new[]
            {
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
                DigitalPowerUpStatesEnum.High,
            });

            // This marks the power-up state data described by the two lists above as supported on
            // this device.
            builder.SetValue(hardware, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // The capability value is stored as its integer form, and the self-test setting on the
            // next line is stored the same way.
            builder.SetValue(hardware, DiscoverySymbols.SupportedResetModes, (int)DeviceCapabilityModes.All);
            builder.SetValue(hardware, DiscoverySymbols.SupportedSelfTestModes, (int)DeviceCapabilityModes.All);
            // Self-calibration is true here, while the module, bank and field device items all set
            // it to false.
            builder.SetValue(hardware, DiscoverySymbols.SupportsSelfCalibration, true);

            var connectorHighLevelHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IConnectorHighLevelHelper>();
            // The instance takes the USB connector item's name and display name, with "USB" as the
            // third argument.
            var connectorInstance = connectorHighLevelHelper.CreateInstance(UsbConnectorCatalogItem.Name, UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set before the connector is attached. The field device's network
            // interface uses Input instead.
            connectorHighLevelHelper.SetConnectorDirection(connectorInstance, ConnectorDirection.Output);

            // This is the only step that links the connector instance to the hardware root.
            deviceHighLevelHelper.AddConnector(hardware, connectorInstance);
        }
    }
}

/*
 * Describes a simulatable USB device of XSeriesUSBDeviceKind for the system-model catalog. Unlike
 * the modules, it is exported with Device access and has no module host metadata. Instead of a
 * slot connector, it gets an upstream USB connector. Build creates the device root through the
 * device helper and sets channels for analog in and out, counters and digital lines and ports,
 * plus digital power-up states and the discovery capabilities. It then makes a connector through
 * the connector helper and attaches it to the root, so the root and the connector must both exist
 * before AddConnector runs.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DataManagement;

using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// This license metadata lists two identifiers rather than three. No WithModuleMetadata
    /// attribute is present, because the item is a stand-alone device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof (NISimulatedDAQDevice_7870CatalogItem), AccessModifier = CatalogAccessModifier.Device)]
    [WithHardwareIdentifierMetadata(2, 14627, 30832)]
    [WithHardwareDetectionMetadata(HardwareDetection.Simulatable)]
    public class NISimulatedDAQDevice_7870CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // XML name of the device item. Its local part is the same text passed as the root name in
        // Build.
        public static readonly XName Name = XName.Get("NISimulatedDAQDevice_7870", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // The root is created with the device helper, not the module helper, and uses the
            // XSeriesUSBDeviceKind given as the export's type argument.
            IProcess root = deviceHighLevelHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.NISimulatedDAQDevice, "NISimulatedDAQDevice_7870");

            // Seven front-panel entries cover analog, counter and digital input and output, and
            // the counter input entry appears twice.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", 
            "NationalInstruments.InstrumentFramework.AnalogOutput", 
            "NationalInstruments.InstrumentFramework.CounterInput", 
            "NationalInstruments.InstrumentFramework.CounterInput", 
            "NationalInstruments.InstrumentFramework.CounterOutput", 
            "NationalInstruments.InstrumentFramework.DigitalInput", 
            "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Eight analog inputs, ai0 to ai7. They are single-digit names, so string order
            // matches numeric order.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"});
            // Two analog output channels, ao0 and ao1.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1"});
            // Counter inputs ctr0 to ctr3 share their names with the first four counter outputs
            // below.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3"});
            // The counter outputs add freqout to ctr0 to ctr3, which makes five entries.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout"});
            // There are 24 input lines, eight for each of port0, port1 and port2, named in
            // port/line form.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // These three ports are the ones that every DILines name refers to.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2"});
            // The output lines are the same 24 port/line names as the input lines.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // The output ports are the same three ports as the input ports.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2"});
            // The same 24 line names are set for power-up state, which is the same count as the
            // DigitalPowerUpStates array below.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // This holds 24 entries, all High, which matches the 24 names in
            // DigitalPowerUpStateLines. The cast fixes the array's element type for SetValue.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, (DigitalPowerUpStatesEnum[])new[]{DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High});
            // The supported flag is true here, and the two power-up values above are set with it.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);

            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.DisableAndRestoreSensors);

            // Unlike the modules, this device reports self-calibration as supported.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            IConnectorHighLevelHelper connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // The connector is created from the common UsbConnector catalog item, with its display
            // name and the instance name USB.
            IProcess usbConnector = connectorHighLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName, "USB");
            // Marking the connector Upstream comes before attaching it, so it is added to the root
            // with its direction already set.
            connectorHighLevelHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            // The device helper's AddConnector attaches the USB connector, whereas the modules use
            // AddModuleConnector with a cSeries slot.
            deviceHighLevelHelper.AddConnector(root, usbConnector);
        }
    }
}

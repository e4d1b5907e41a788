/*
 * Builds a catalog entry for a low-cost USB multifunction device on request from the catalog. The
 * attributes supply the export, license, hardware identifier and detection metadata. Build creates
 * a root device process and records its supported soft front panels, its analog, counter and
 * digital channel and line lists, and its reset, self-test and calibration capabilities. It then
 * creates a USB connector, marks it upstream and attaches it to the device. Apart from the
 * identifier metadata and the name strings, the values match the two preceding multifunction
 * items.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;
using static NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(GALTAVO6009OEM2_71D8CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata((ushort)2, (ushort)14627, (ushort)29144)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]    
    public class GALTAVO6009OEM2_71D8CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        // The local part repeats the string given to CreateRoot, so keep the two identical.
        public static readonly XName Name = XName.Get("GALTAVO6009OEM2_71D8",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is held in a local because AddConnector at the end needs it again.
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The returned process is the device that all later values and the connector are
            // attached to.
            IProcess device = deviceHelper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6009OEM2_71D8");
            // The five panels cover analog in and out, counter in, and digital in and out,
            // matching the lists set below.
            builder.SetValue(device, SupportedSoftFrontPanels, new string[]
            {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            // The eight analog input channels are named ai0 through ai7.
            builder.SetValue(device, DAQmxSymbols.AIChannels,
                new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", });
            builder.SetValue(device, DAQmxSymbols.AOChannels,
                new string[] { "ao0", "ao1", });
            builder.SetValue(device, DAQmxSymbols.CIChannels,
                new string[] { "ctr0", });
            // There are twelve lines in total, port0/line0 to port0/line7 and port1/line0 to
            // port1/line3, on the two ports in DIPorts.
            builder.SetValue(device, DAQmxSymbols.DILines,
                new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", });
            builder.SetValue(device, DAQmxSymbols.DIPorts,
                new string[] { "port0", "port1", });
            // Input and output lists are identical, so every line can be used for either
            // direction.
            builder.SetValue(device, DAQmxSymbols.DOLines,
                new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", });
            builder.SetValue(device, DAQmxSymbols.DOPorts,
                new string[] { "port0", "port1", });
            // The capability is stored as an int cast of ReinitializeHardware.
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
            // Self-test is None and calibration is false, so no test or calibration actions are
            // declared for this device.
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, false);

            IConnectorHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The kind string is a {namespace}local qualified name, and "USB" names this connector
            // instance.
            IProcess connector = highLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName, "USB");
            // The connector is marked upstream before AddConnector attaches it.
            highLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            deviceHelper.AddConnector(device, connector);
        }
    }
}

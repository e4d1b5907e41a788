/*
 * Builds a catalog entry for a low-cost USB multifunction device when the catalog calls Build. The
 * attributes carry the export, license, hardware identifier and detection metadata. Build creates
 * the root device process and sets eight analog inputs, two analog outputs, one counter, and
 * twelve digital lines on two ports, each usable for both input and output. It then sets the
 * reset, self-test and calibration capabilities and attaches one upstream USB connector. The setup
 * matches the neighbouring items except for the identifier metadata and the name strings.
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
    [ExportItemToCatalog(typeof(GALTAVO6009OEM1_71D7CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata((ushort)2, (ushort)14627, (ushort)29143)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]    
    public class GALTAVO6009OEM1_71D7CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        // The local part must stay equal to the string passed to CreateRoot below.
        public static readonly XName Name = XName.Get("GALTAVO6009OEM1_71D7",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // This one helper both creates the root and later attaches the connector to it.
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The device returned here is the target of every SetValue that follows.
            IProcess device = deviceHelper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6009OEM1_71D7");
            // Each panel identifier matches a channel or line list set below, for analog, counter
            // and digital capabilities.
            builder.SetValue(device, SupportedSoftFrontPanels, new string[]
            {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            builder.SetValue(device, DAQmxSymbols.AIChannels,
                new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", });
            builder.SetValue(device, DAQmxSymbols.AOChannels,
                new string[] { "ao0", "ao1", });
            builder.SetValue(device, DAQmxSymbols.CIChannels,
                new string[] { "ctr0", });
            // Port0 has eight lines and port1 has four, which gives twelve lines listed against
            // the two ports in DIPorts.
            builder.SetValue(device, DAQmxSymbols.DILines,
                new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", });
            builder.SetValue(device, DAQmxSymbols.DIPorts,
                new string[] { "port0", "port1", });
            // The output lines repeat the input lines, so any line can serve either direction.
            builder.SetValue(device, DAQmxSymbols.DOLines,
                new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", });
            builder.SetValue(device, DAQmxSymbols.DOPorts,
                new string[] { "port0", "port1", });
            // The reset mode is stored as the int value of ReinitializeHardware, not as the enum
            // itself.
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
            // Together with self-test mode None, this leaves reset as the only declared
            // maintenance action.
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, false);

            IConnectorHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector kind is written as a {namespace}local qualified name, and the instance
            // is named "USB".
            IProcess connector = highLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set to Upstream before the connector is added to the device.
            highLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            deviceHelper.AddConnector(device, connector);
        }
    }
}

/*
 * Builds a catalog entry that models a low-cost USB multifunction device whenever the catalog
 * calls Build. The class attributes carry the export, license, hardware identifier and detection
 * metadata for the catalog. Build writes only to the builder it is given. It creates the root
 * device process, sets its soft front panels, channel, line and port lists and its discovery
 * capabilities, and then attaches one upstream USB connector. The root exists before any SetValue
 * targets it, and the connector is created and given its direction before AddConnector attaches
 * it.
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
    [ExportItemToCatalog(typeof(GALTAVO6008OEM1_71D6CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata((ushort)2, (ushort)14627, (ushort)29142)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]    
    public class GALTAVO6008OEM1_71D6CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        // The local part of this name equals the string passed to CreateRoot in Build, so a rename
        // must change both.
        public static readonly XName Name = XName.Get("GALTAVO6008OEM1_71D6",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper instance is used again at the end for AddConnector, so it both
            // creates the root and attaches the connector.
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Every later SetValue targets the process this returns, and its kind comes from
            // LowCostUSBDeviceKind.Name.
            IProcess device = deviceHelper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6008OEM1_71D6");
            // There are five panel identifiers, one for each capability the lists below provide:
            // analog in, analog out, counter in, digital in and digital out.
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
            // There are twelve digital input lines, eight on port0 and four on port1, and each
            // line's port prefix must appear in DIPorts.
            builder.SetValue(device, DAQmxSymbols.DILines,
                new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", });
            builder.SetValue(device, DAQmxSymbols.DIPorts,
                new string[] { "port0", "port1", });
            // This list is the same as DILines, so each of the twelve lines is both an input and
            // an output.
            builder.SetValue(device, DAQmxSymbols.DOLines,
                new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", });
            builder.SetValue(device, DAQmxSymbols.DOPorts,
                new string[] { "port0", "port1", });
            // The enum values are stored as int casts, so the stored number follows the enum's own
            // numbering.
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
            // Self-test is None and self-calibration is off, so reinitialization is the only
            // maintenance capability this item declares.
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, false);

            IConnectorHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector kind uses the {namespace}local form of a qualified name, and "USB" is
            // the name given to this instance.
            IProcess connector = highLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set before the connector is attached to the device.
            highLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            deviceHelper.AddConnector(device, connector);
        }
    }
}

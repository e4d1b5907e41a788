/*
 * Describes one USB multifunction device for a catalog. The class attributes carry license,
 * hardware identifier and detection metadata, and Build fills a new root node with soft front
 * panel identifiers, channel and line names, discovery settings and one upstream USB connector.
 * Build must create the root through the device helper first, because every later SetValue and the
 * connector call act on that node.
 */
using NationalInstruments.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using System.Security.Permissions;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Both license identifier strings are passed as one array, and the second string also appears
    /// on the other catalog items in this group.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO6000_76AFCatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x76AF)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class GALTAVO6000_76AFCatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The third argument is the same text as the local part of the static Name field, so
            // renaming one without the other leaves them out of step.
            var product = deviceHelper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6000_76AF");

            builder.SetValue(product, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{"NationalInstruments.InstrumentFramework.AnalogInput",
"NationalInstruments.InstrumentFramework.CounterInput",
"NationalInstruments.InstrumentFramework.DigitalInput",
"NationalInstruments.InstrumentFramework.DigitalOutput"}
        );
            // There are eight analog input names, ai0 through ai7, and one counter, ctr0, below
            // it; the digital input and output sets each list the same four lines of port0.
            builder.SetValue(product,
                        DAQmxSymbols.AIChannels, new string[]{
            "ai0",
"ai1",
"ai2",
"ai3",
"ai4",
"ai5",
"ai6",
"ai7"});
            builder.SetValue(product,
                        DAQmxSymbols.CIChannels, new string[]{
            "ctr0"});
            builder.SetValue(product,
                        DAQmxSymbols.DILines, new string[]{
            "port0/line0",
"port0/line1",
"port0/line2",
"port0/line3"});
            builder.SetValue(product,
                        DAQmxSymbols.DIPorts, new string[]{
            "port0"});
            builder.SetValue(product,
                        DAQmxSymbols.DOLines, new string[]{
            "port0/line0",
"port0/line1",
"port0/line2",
"port0/line3"});
            builder.SetValue(product,
                        DAQmxSymbols.DOPorts, new string[]{
            "port0"});
            builder.SetValue(product, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(product, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(product, DiscoverySymbols.SupportsSelfCalibration, false);

            // Connector Creation
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector is created on its own and becomes part of the device only when
            // AddConnector attaches it, after its direction is set to upstream.
            var usbConnectorProcess = connectorHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"),
                                                        NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(usbConnectorProcess, ConnectorDirection.Upstream);
            deviceHelper.AddConnector(product, usbConnectorProcess);
        }

        public static readonly XName Name = XName.Get("GALTAVO6000_76AF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}

/*
 * Describes one USB multifunction I/O device to the system designer catalog. Its class attributes
 * export it with internal access and attach hardware-identifier, USB-detection and license
 * metadata. Build does the rest: it gets the device helper and creates a root process of kind
 * MSeriesUSBDeviceKind. It then writes the capability values onto that root, which are the
 * channel, line and port names, the digital power-up defaults and the discovery features. Last, it
 * creates a female USB connector and attaches it to the root.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(GALTAVO6210OEM_72EBCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata((ushort)2, (ushort)14627, (ushort)29419)]
    [WithHardwareDetectionMetadata(HardwareDetection.Usb)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class GALTAVO6210OEM_72EBCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        public static readonly XName Name = XName.Get("GALTAVO6210OEM_72EB", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Every SetValue call below writes onto this root, so it has to be created first; the
            // local part of Name is passed as the last argument.
            IProcess root = deviceHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, Name.LocalName);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            // These are sixteen names, ai0 through ai15, kept in string order, which is why ai10
            // to ai15 come right after ai1.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port1" });
            // The four power-up states on the next line match these four port1 output lines
            // position by position, and all of them are Low; a line added here needs a state added
            // at the same position.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);


            // The connector comes from its own helper and gets its direction before the device
            // helper attaches it to the root created above.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            IProcess connector = connectorHelper.CreateInstance(UsbConnectorCatalogItem.Name, UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Female);
            deviceHelper.AddConnector(root, connector);
        }
    }
}

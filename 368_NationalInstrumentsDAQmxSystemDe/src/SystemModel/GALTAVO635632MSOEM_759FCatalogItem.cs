/*
 * Describes one fixed USB multifunction I/O device model to a system catalog. The class attributes
 * export it with a hardware identifier and absent-detection metadata, and Build fills the supplied
 * item builder. Build gets a device helper, creates a root node, sets channel, digital line,
 * power-up and discovery properties on that root, and then adds a USB connector. Every later call
 * takes the root that CreateRoot returns, so root creation has to stay first.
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
    /// NI USB-6356 32-ch MS OEM Catalog Item
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [ExportItemToCatalog(typeof(GALTAVO635632MSOEM_759FCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x759F)]
    [WithHardwareDetectionMetadata(HardwareDetection.Absent)]
    public class GALTAVO635632MSOEM_759FCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>, ICatalogItemExport
    {
        /// <summary>
        /// Catalog item name
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO635632MSOEM_759F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds this instance.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper is used again at the end to attach the connector, so it is fetched
            // only once.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Creates the root with the XSeriesUSBDeviceKind kind, a localized multifunction I/O
            // label and the same identifier string used in Name. The last argument is passed as
            // null.
            var root = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "GALTAVO635632MSOEM_759F", null);
            // Seven soft front panel type names cover analog, counter and digital input and
            // output.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Eight analog input channels, ai0 to ai7, are set here, and the next line adds two
            // analog output channels.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
            // Counter input uses ctr0 to ctr3. Counter output on the next line reuses those four
            // counters and adds freqout, for five channels.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Names take the port/line form. Three ports of eight lines give 24 entries, which
            // match the three ports listed on the next line.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            // Digital output mirrors digital input: the same 24 lines and three ports.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // This array holds 24 High values, one per line in the list set just before. Editing
            // one list without the other leaves the two lengths different.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are each set to the integer 1, and self-calibration is
            // marked as supported.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector is built last: create a USB instance, set its direction to input, then
            // attach it to the root through the device helper.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var connector = connectorHelper.CreateInstance(
                XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"),
                UsbConnectorCatalogItem.DisplayName,
                "USB"
                );
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Input);
            deviceHelper.AddConnector(root, connector);
        }
    }
}

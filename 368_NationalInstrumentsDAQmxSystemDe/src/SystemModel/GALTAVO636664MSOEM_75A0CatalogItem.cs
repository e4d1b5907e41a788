/*
 * Declares a USB multifunction I/O device model for a system catalog. The attributes export it
 * with a hardware identifier and absent-detection metadata. Build asks the builder for a device
 * helper, creates a root node, and writes channel lists, digital power-up defaults and discovery
 * flags onto that root. It ends by creating an input USB connector and attaching it. The order is
 * fixed by data flow: every property and the connector need the root, and the connector is
 * configured before it is added.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    #region NI USB-6366 64-ch MS OEM

    /// <summary>
    /// NI USB-6366 64-ch MS OEM Catalog item
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [ExportItemToCatalog(typeof(GALTAVO636664MSOEM_75A0CatalogItem), AccessModifier = CatalogAccessModifier.@public)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x75A0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Absent)]
    public class GALTAVO636664MSOEM_75A0CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>, ICatalogItemExport
    {
        /// <summary>
        /// Catalog item name
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO636664MSOEM_75A0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds this instance.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // One device helper instance serves both root creation and the final AddConnector
            // call.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Uses the XSeriesUSBDeviceKind name, a localized multifunction I/O label, this item's
            // identifier string and a null last argument.
            var root = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "GALTAVO636664MSOEM_75A0", null);
            // Seven soft front panel type names span analog, counter and digital input and output.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Eight analog input channels, ai0 to ai7, are set here, followed by two analog output
            // channels.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
            // Counter input has ctr0 to ctr3. Counter output has the same four plus freqout, which
            // makes five.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Three ports times eight lines gives these 24 digital input names, and the next line
            // lists those three ports.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            // Digital output uses the identical 24 lines and three ports.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // This array has 24 High entries, the same count as the line list just above. Changing
            // the lines without changing this array breaks that match.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes both receive the integer 1, and self-calibration is
            // flagged as supported.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The USB connector is created by a separate connector helper, given input direction,
            // and then attached to the root.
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
    #endregion
}

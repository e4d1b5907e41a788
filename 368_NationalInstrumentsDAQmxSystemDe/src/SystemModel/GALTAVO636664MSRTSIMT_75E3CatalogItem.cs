/*
 * Describes one USB multifunction I/O device to the catalog. The attributes tie the class to
 * hardware detection and licensing, and Build fills in the device's model from the builder it is
 * handed. Build creates a single root process through the device helper, stores fixed channel,
 * port and line name lists and diagnostic capabilities on it with builder.SetValue, and then
 * attaches an inbound USB connector and one accessory slot. Every value and connector hangs off
 * that one root, and nothing is kept between calls.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <remarks>
    /// HardwareIdentifierMetadata is a way to match a discovered device from
    /// the driver hardware detection mechanism to a catalog item.
    /// 
    /// HardwareDetection specifies how this item should be matched with
    /// incoming discovered device information.
    /// </remarks>
    [ExportItemToCatalog(typeof(GALTAVO636664MSRTSIMT_75E3CatalogItem), AccessModifier = CatalogAccessModifier.Instance)]
    [WithHardwareIdentifierMetadata(2, 14627, 30179), WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    public class GALTAVO636664MSRTSIMT_75E3CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // Qualified catalog name; its local part is the same string Build passes as the last
        // argument to CreateRoot, so keep the two in step when renaming.
        public static readonly XName Name = XName.Get("GALTAVO636664MSRTSIMT_75E3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Build Catalog Item.
        /// </summary>
        /// <param name="builder">Catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is created as an XSeriesUSBDeviceKind with a localized display name, and
            // every SetValue below targets the process returned here.
            IProcess model = highLevelHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO636664MSRTSIMT_75E3");
            builder.SetValue(model, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Eight analog input names, ai0 through ai7; the next line adds two analog outputs.
            builder.SetValue(model, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"});
            builder.SetValue(model, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1"});
            builder.SetValue(model, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3"});
            // Counter output repeats the four counters from counter input and adds a fifth entry,
            // freqout, so the two lists differ in length (5 against 4).
            builder.SetValue(model, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout"});
            // Three ports of eight lines each give 24 names in port-then-line order; the DO list
            // and the power-up line list below repeat this exact sequence.
            builder.SetValue(model, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue(model, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2"});
            builder.SetValue(model, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue(model, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2"});
            builder.SetValue(model, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // Holds 24 High values, matching the 24-entry power-up line list entry for entry, so
            // adding or removing a line means editing both arrays at the same position.
            builder.SetValue(model, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High});
            builder.SetValue(model, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as the integer 1, as in every catalog item in
            // this document; unlike the module and chassis items here, this device sets
            // self-calibration to true.
            builder.SetValue(model, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(model, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(model, DiscoverySymbols.SupportsSelfCalibration, true);
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The USB connector comes from a separate connector helper rather than the device
            // helper and is identified by a fully qualified XName in the common system-model
            // namespace, labeled "USB".
            IProcess usbConnector = connectorHighLevelHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHighLevelHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Inbound);
            // The connector's direction is set before it is attached. Afterwards the device helper
            // is cast to IAccessoryConnectorHighLevelHelper, which throws InvalidCastException if
            // the helper does not implement that interface, and slot Connector0 is added at index
            // 0 with five accessory names.
            highLevelHelper.AddConnector(model, usbConnector);
            ((IAccessoryConnectorHighLevelHelper)highLevelHelper).AddAccessorySlot(model, "Connector0", 0, new[] {
            "68-Pin TB",
            "68-Pin SC",
            "Base 68-Pin BNC",
            "Extended 68-Pin BNC",
            "68-Pin MIO16"}, LocalizedStrings.Connector0);
        }
    }
}

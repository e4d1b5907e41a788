/*
 * Registers a USB multifunction I/O device model in a system catalog through its export
 * attributes, with a hardware identifier and absent-detection metadata. Build works on one root
 * node created by the device helper. It sets analog, counter and digital channel lists, digital
 * power-up defaults and discovery flags, adds an input USB connector, and finally adds an
 * accessory slot. The helper returned by the builder must also implement the accessory interface,
 * because the final step casts to it.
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
    /// NI USB-6366 64-ch MS Mass Termination Catalog Item
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [ExportItemToCatalog(typeof(GALTAVO636664MSMassTermination_75A1CatalogItem), AccessModifier = CatalogAccessModifier.@internal)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x75A1)]
    [WithHardwareDetectionMetadata(HardwareDetection.Absent)]
    public class GALTAVO636664MSMassTermination_75A1CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>, ICatalogItemExport
    {
        /// <summary>
        /// Catalog item name
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO636664MSMassTermination_75A1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds this instance.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is reused for the connector and, after a cast, for the accessory
            // slot.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is created from XSeriesUSBDeviceKind, a localized multifunction I/O label
            // and this item's identifier string. Every following SetValue call targets it.
            var root = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "GALTAVO636664MSMassTermination_75A1", null);
            // Seven soft front panel type names cover analog, counter and digital input and
            // output.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Analog input has eight channels, ai0 to ai7. The next line gives analog output two
            // channels.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
            // Counter input lists four counters. Counter output adds freqout to them, giving five
            // entries.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            // Digital output repeats the same 24 lines and three ports.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // One High default is given for each of the 24 power-up lines set just above, so the
            // two arrays keep the same length only if both are edited together.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The integer 1 is stored for both reset and self-test modes.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector is created, set to input direction, and only then added to the root.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var connector = connectorHelper.CreateInstance(
                XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"),
                UsbConnectorCatalogItem.DisplayName,
                "USB"
                );
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Input);
            deviceHelper.AddConnector(root, connector);
            // This is an explicit cast, so it throws InvalidCastException if the helper does not
            // implement IAccessoryConnectorHighLevelHelper.
            var accessoryHelper = (IAccessoryConnectorHighLevelHelper)deviceHelper;
            // Adds a slot named Connector0 at index 0 that accepts five 68-pin accessory names,
            // with a localized display label as the last argument.
            accessoryHelper.AddAccessorySlot(root, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", }, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
        }
    }
}

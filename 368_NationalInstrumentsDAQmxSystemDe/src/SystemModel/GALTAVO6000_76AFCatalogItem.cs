using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DataManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    // These exports will declare all of the available product codes with which the GALTAVO6000_76AFCatalogItem will
    // be added to the toolbox, in addition to registering all other metadata necessary to make the plugin
    // fully functional (e.g. panels in MAX, System Browser, DeviceSupport, etc).  The details of these exports are
    // described below.
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    // The name of the exported CIE.
    [ExportItemToCatalog(typeof(GALTAVO6000_76AFCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 30383)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    public class GALTAVO6000_76AFCatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        /// <summary>
        /// Qualified name of the USB device item. The local part matches the identifier passed to
        /// CreateRoot.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6000_76AF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the USB multifunction device entry. It declares four soft front panels, eight
        /// analog inputs, one counter, four digital lines on port0, basic reset and self-test, and
        /// a downstream USB connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // This uses the device helper, matching the LowCostUSBDeviceKind export. The same
            // helper is used again at the end to attach the connector.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // All of the following SetValue calls and the final AddConnector call target the root
            // process created here.
            IProcess newDevice = deviceHighLevelHelper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6000_76AF");

            // Define the traits supported by this SFP module.
            // Add SFP panels
            builder.SetValue(newDevice, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // These eight analog input channels, ai0 to ai7, back the AnalogInput panel listed
            // above.
            builder.SetValue(newDevice, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            // This single counter, ctr0, backs the CounterInput panel.
            builder.SetValue(newDevice, DAQmxSymbols.CIChannels, new string[] { "ctr0" });
            // DigitalIO lines and ports.
            builder.SetValue(newDevice, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3" });
            // The only port holds all four lines, line0 to line3.
            builder.SetValue(newDevice, DAQmxSymbols.DIPorts, new string[] { "port0" });
            // The output lines are the same four as DILines, so the lines serve both directions.
            builder.SetValue(newDevice, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3" });
            // Must match DIPorts.
            builder.SetValue(newDevice, DAQmxSymbols.DOPorts, new string[] { "port0" });

            // Defines features supported by this device
            // 0 -> None, 1 -> Basic Reset
            builder.SetValue(newDevice, DiscoverySymbols.SupportedResetModes, 1);
            // 0 -> None, 1 -> Basic Self-Test
            builder.SetValue(newDevice, DiscoverySymbols.SupportedSelfTestModes, 1);
            // True -> Supports self-calibration
            builder.SetValue(newDevice, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector is built after the device's values are set and is attached in the last
            // step. This is the device helper path rather than the AddModuleConnector call used by
            // the PXI modules.
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Creates a USB connector instance by its qualified kind name, labelled "USB".
            IProcess connector = connectorHighLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction has to be set before the connector is attached to the device.
            connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Downstream);
            // Attaching the connector lets the device be linked over USB in the system design.
            deviceHighLevelHelper.AddConnector(newDevice, connector);
        }
    }
}

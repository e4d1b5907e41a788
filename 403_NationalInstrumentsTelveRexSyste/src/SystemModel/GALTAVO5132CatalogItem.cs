/*
 * Describes one USB oscilloscope model to the catalog. The attributes export the class and attach
 * hardware-identifier metadata, and Build fills in its device tree through the builder. Build
 * creates a root of OscilloscopeUSBDeviceKind, sets the soft front panel, reset, self-test and
 * self-calibration values on it, and then attaches one upstream USB connector. The root has to be
 * created first, because every later call takes it as an argument.
 */
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.TelveRex.SystemDesigner.SystemModel
{
    [ExportItemToCatalog(typeof (GALTAVO5132CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 0x7314)]
    public class GALTAVO5132CatalogItem : ICatalogItemExport<OscilloscopeUSBDeviceKind>
    {
        public static readonly XName Name = XName.Get("GALTAVO5132", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

        /// <summary>
        /// Builds the specified builder.
        /// </summary>
        /// <param name="builder">ICatalogItemBuilder instance.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            var root = highLevelHelper.CreateRoot(OscilloscopeUSBDeviceKind.Name, LocalizedStrings.Oscilloscope, "GALTAVO5132", null);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.Scope" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector kind is passed as an expanded XML name string, with the namespace in
            // braces and then the local name, so a typo here is not caught at compile time.
            var usb = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set on the connector before AddConnector attaches it to the root.
            connectorHelper.SetConnectorDirection(usb, ConnectorDirection.Upstream);
            highLevelHelper.AddConnector(root, usb);

        }
    }
}

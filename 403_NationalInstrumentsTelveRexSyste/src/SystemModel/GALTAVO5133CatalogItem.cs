/*
 * Describes a second USB oscilloscope model to the catalog, with the same build steps as
 * GALTAVO5132CatalogItem but its own model string and hardware-identifier metadata. Build creates
 * an OscilloscopeUSBDeviceKind root and sets the soft front panel, reset mode, self-test mode and
 * self-calibration values on it. It then attaches a single upstream USB connector. Each step after
 * CreateRoot needs the returned root, so that call must come first.
 */
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.TelveRex.SystemDesigner.SystemModel
{
    [ExportItemToCatalog(typeof (GALTAVO5133CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 0x72CD)]
    public class GALTAVO5133CatalogItem : ICatalogItemExport<OscilloscopeUSBDeviceKind>
    {
        public static readonly XName Name = XName.Get("GALTAVO5133", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

        /// <summary>
        /// Builds the specified builder.
        /// </summary>
        /// <param name="builder">ICatalogItemBuilder instance.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The model string passed here is the same text as the local part of Name, so a rename
            // needs both values changed.
            var root = highLevelHelper.CreateRoot(OscilloscopeUSBDeviceKind.Name, LocalizedStrings.Oscilloscope, "GALTAVO5133", null);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.Scope" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector kind is an expanded XML name string, with the namespace in braces and
            // then the local name, so a misspelling only shows up at run time.
            var usb = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(usb, ConnectorDirection.Upstream);
            highLevelHelper.AddConnector(root, usb);
        }
    }
}

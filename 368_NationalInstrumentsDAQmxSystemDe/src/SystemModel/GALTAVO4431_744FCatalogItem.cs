/*
 * Describes one automatically detected USB sound and vibration device for the catalog. The class
 * attributes register it and tie it to a hardware identifier, and Build fills in its model. Build
 * gets the device helper and creates the root first. It then sets the soft front panels, four
 * analog input channels, one analog output channel and the discovery options on that root, and
 * finally attaches one upstream USB connector. Every SetValue call targets the root, so the root
 * must be created before any of them.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The license metadata is given here as a one-element string array, while the multifunction
    /// item passes the same identifier as a plain string.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    // Device Catalog
    [ExportItemToCatalog(typeof(GALTAVO4431_744FCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x744F)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class GALTAVO4431_744FCatalogItem : ICatalogItemExport<DSAUSBDeviceKind>
    {
        /// <summary>
        /// Tool template name.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO4431_744F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// The Build method is called by the SourceModel framework to populate device model
        /// </summary>
        /// <param name="builder">The catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var device = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // The third argument repeats the local name used in Name, and the display text comes
            // from the localized resources.
            var root = device.CreateRoot(DSAUSBDeviceKind.Name,
                Resources.LocalizedStrings.SoundAndVibrationDevice,
                "GALTAVO4431_744F");

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string>()
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput"
            });
            // Four analog input channels, ai0 to ai3, are listed in order.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new List<string>()
            {
                "ai0",
                "ai1",
                "ai2",
                "ai3"
            });

            // There is one analog output channel, and no counter or digital lists are set for this
            // device.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new List<string>()
            {
                "ao0"
            });
            // The enum values are cast to int, so the stored property holds a plain integer rather
            // than the enum type.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);

            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);

            // Self-calibration is reported as unsupported here, unlike the multifunction and PXI
            // items, which set true.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            var connector = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // The USB connector setup matches the multifunction device: it is created, set as
            // upstream, then attached to the root, and the device is reached only through this
            // connector.
            var usbConnector = connector.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName,
                "USB");

            // The direction is set before AddConnector, so the connector is already upstream when
            // it joins the root.
            connector.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);

            device.AddConnector(root, usbConnector);
        }
    }
}

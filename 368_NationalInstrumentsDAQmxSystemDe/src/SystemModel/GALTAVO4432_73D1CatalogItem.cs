/*
 * Describes one USB catalog device. Build gets a device helper from the builder and creates a
 * DSAUSBDeviceKind root, which every later call writes to. It then stores the analog input front
 * panel, five channel names and the reset, self-test and calibration capabilities. Last, it makes
 * a USB connector and attaches it to the root.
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
    /// CatalogItem representation of <see cref="!:GALTAVO4432_73D1_USBModule"/>.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO4432_73D1CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(vendorId: 14627, hardwareModelId: 29649, productFamilyId: 2)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    public class GALTAVO4432_73D1CatalogItem : ICatalogItemExport<DSAUSBDeviceKind>
    {
        // Qualified XML name of this item, built from a local name and a namespace URI; the local
        // name is the same literal passed to CreateRoot in Build, so a rename must touch both.
        public static readonly XName Name = XName.Get("GALTAVO4432_73D1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            var root = deviceHelper.CreateRoot(
                DSAUSBDeviceKind.Name,
                Resources.LocalizedStrings.SoundAndVibrationDevice,
                "GALTAVO4432_73D1",
                null);

            // Each capability is its own SetValue on the root; the reset and self-test enums are
            // cast to int, so an integer is stored rather than the enum.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int) ResetModes.Modern);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int) SelfTestModes.Full);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector is created and its direction set to Output before AddConnector
            // attaches it, so the root only ever receives a fully configured connector.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var connectorConcept = connectorHelper.CreateInstance(
                "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName,
                "USB");
            connectorHelper.SetConnectorDirection(connectorConcept, ConnectorDirection.Output);

            deviceHelper.AddConnector(root, connectorConcept);
        }
    }
}

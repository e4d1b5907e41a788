/*
 * Describes a USB-attached multimeter device as a public catalog entry that the catalog framework
 * builds by calling Build. Build creates a root device element of the DAQmx device kind and
 * records the reset and self-test modes it supports. It then creates a USB connector, marks it
 * upstream and attaches it to the device. The attributes carry the hardware identifier and
 * detection metadata that go with the exported item.
 */
using Foundation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DMM.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(GALTAVO4065CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI USB-4065", 2, 14627, 29492)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class GALTAVO4065CatalogItem : ICatalogItemExport<DMMDeviceModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified item name in the plugin's system model namespace; its local part matches the
        /// string passed to CreateRoot in Build.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO4065", DMMSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);
        public void Build(ICatalogItemBuilder builder)
        {
            var hlHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            var module = hlHelper.CreateRoot(DMMDeviceModuleDAQmxKind.Name, LocalizedStrings.Digital_Multimeter_Device, "GALTAVO4065");
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            var channelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector's direction is set before AddConnector, so it is already configured
            // when it is linked to the device.
            var usbConnector = channelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            channelHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            hlHelper.AddConnector(module, usbConnector);
        }
    }
}

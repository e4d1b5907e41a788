using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemModel
{
    /// <summary>
    /// This class provides catalog information for the GALTAVO-4065 hardware device in the Project Explorer.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(GALTAVO4065CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 29492)]
    public class GALTAVO4065CatalogItem : ICatalogItemExport<DmmUSBDeviceKind>
    {
        /// <summary>
        /// The identifying name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO4065", SelbeDorSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName);

        #region ICatalogItemExport Members

        /// <summary>
        /// Builds the model.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This is a standalone USB device rather than a slot module, so it uses the device
            // helper and has no WithModuleMetadata attribute.
            IDeviceHighLevelHelper deviceBuilder = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // The kind must be DmmUSBDeviceKind to match the generic argument on the interface.
            IProcess instance = deviceBuilder.CreateRoot(
                DmmUSBDeviceKind.Name,
                LocalizedStrings.DAQmxDMM,
                "GALTAVO4065");

            // Indicate which SFP instrument clients are meant to use this module. 
            builder.SetValue(instance, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Dmm" });

            // Declare that this hardware device supports the *RST modes provided.  The default reset
            // mode configuration value is taken to be the first listed mode given here
            builder.SetValue(instance, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);
            // Declare that this hardware device supports the Self Test modes provided.  The default self test
            // mode configuration value is taken to be the first listed mode given here
            builder.SetValue(instance, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);
            // Declare that this hardware device does not support Self Calibration.
            builder.SetValue(instance, DiscoverySymbols.SupportsSelfCalibration, false);

            // Create the USB connector for the device instance,
            // and set its connector direction to the expected value ConnectorDirection.Out
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The USB connector kind is written as a literal XName in the common system model
            // namespace, not taken from a constant, so its spelling must match exactly.
            IProcess connectorInstance = connectorHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                                                                           UsbConnectorCatalogItem.DisplayName,
                                                                           "USB");
            // The direction is set before the connector is attached to the device, so it is
            // already Output when it joins the device.
            connectorHelper.SetConnectorDirection(connectorInstance, NationalInstruments.SystemModel.ConnectorDirection.Out);
            // The connector must be attached to the device root created above; building it alone
            // does not link it to the device.
            deviceBuilder.AddConnector(instance, connectorInstance);
        }
        #endregion
    }
}

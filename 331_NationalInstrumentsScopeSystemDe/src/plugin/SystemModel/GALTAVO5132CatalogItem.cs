/*
 * Describes one USB oscilloscope model as a catalog entry. When the catalog builds it, Build
 * creates a device root of ScopeDeviceModuleDAQmxKind and writes the reset, self-test and
 * self-calibration capabilities onto that root. It then creates a USB connector, sets its
 * direction to Output and attaches it to the same root. Name places the logical device in the
 * plugin's XML namespace.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System.Xml.Linq;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
    /// <summary>
    /// Exported publicly under its own type. The identifier metadata differs from the GALTAVO5133
    /// entry only in the model string and its last number.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO5132CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI USB-5132", 2, 14627, 29460)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotAvailable)]
    public class GALTAVO5132CatalogItem : ICatalogItemExport<ScopeDeviceModuleDAQmxKind>
    {
        /// <summary>
        /// Defines the name of the <see cref="ILogicalDevice"/> which will be 
        /// created when this catalog item is instantiated on a <see cref="ISystem"/>.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO5132", ScopeSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The last argument is the same text as the local part of Name.
            IProcess root = highLevelHelper.CreateRoot(ScopeDeviceModuleDAQmxKind.Name, LocalizedStrings.Oscilloscope_Device, "GALTAVO5132");
            // Capability enums are stored as int, so code reading them back has to cast to
            // ResetModes or SelfTestModes.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetModes.ResetToFactory);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.LoadAndPerformSelfTest));
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // Create a connector and attach it to the device
            IConnectorHighLevelHelper connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector kind is given as an expanded name, with the namespace in braces
            // followed by the local name.
            IProcess connector = connectorHighLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Output);
            // Links the connector to the root created above, through the same device helper that
            // made that root.
            highLevelHelper.AddConnector(root, connector);
        }
    }
}

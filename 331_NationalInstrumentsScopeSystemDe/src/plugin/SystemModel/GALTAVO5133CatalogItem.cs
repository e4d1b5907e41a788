/*
 * Registers a USB oscilloscope model in the system catalog. Build makes a device root of
 * ScopeDeviceModuleDAQmxKind and stores the supported reset mode, self-test mode and
 * self-calibration flag on it. It then makes a USB connector, marks it as Output and adds it to
 * that root, so the connector only exists once the root does. Name ties the logical device to the
 * plugin's schema namespace.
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
    /// Public catalog export. Its identifier metadata matches the GALTAVO5132 entry apart from the
    /// model string and the last number.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO5133CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI USB-5133", 2, 14627, 29389)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotAvailable)]
    public class GALTAVO5133CatalogItem : ICatalogItemExport<ScopeDeviceModuleDAQmxKind>
    {
        /// <summary>
        /// Defines the name of the <see cref="ILogicalDevice"/> which will be 
        /// created when this catalog item is instantiated on a <see cref="ISystem"/>.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO5133", ScopeSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Third argument matches the local part of Name.
            IProcess root = highLevelHelper.CreateRoot(ScopeDeviceModuleDAQmxKind.Name, LocalizedStrings.Oscilloscope_Device, "GALTAVO5133");
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetModes.ResetToFactory);
            // The enum is cast to int because the value is kept as a plain integer on the root.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.LoadAndPerformSelfTest));
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // Create a connector and attach it to the device
            IConnectorHighLevelHelper connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Creates the connector from an expanded type name: namespace in braces, then the
            // local name.
            IProcess connector = connectorHighLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Output);
            // Must use the root returned at the CreateRoot call, because the connector is attached
            // to that process.
            highLevelHelper.AddConnector(root, connector);
        }
    }
}

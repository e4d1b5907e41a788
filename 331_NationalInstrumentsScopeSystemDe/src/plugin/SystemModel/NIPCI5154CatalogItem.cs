/*
 * Describes a desktop oscilloscope module for the catalog. Build asks for the module helper,
 * creates a root of ScopeDesktopModuleDAQmxKind, records the reset mode, self-test mode and
 * self-calibration support as values on that root, and adds a slot connector named
 * DesktopConnector. The slot points at desktopConnectorDefinitionCatalogItem, which builds a
 * ScopeDesktopKind root and is also referenced by WithModuleMetadata.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCI5154CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5154", 1, 4243, 29514)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotAvailable)]
    [WithModuleMetadata(typeof(desktopConnectorDefinitionCatalogItem), 1, 0)]
    public class NIPCI5154CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
    {
        /// <summary>
        /// Defines the name of the <see cref="ILogicalDevice"/> which will be 
        /// created when this catalog item is instantiated on a <see cref="ISystem"/>.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI5154", ScopeSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The slot connector is added through this helper instead of being created and
            // attached as a separate process.
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess root = highLevelHelper.CreateRoot(ScopeDesktopModuleDAQmxKind.Name, LocalizedStrings.Oscilloscope_Device, "NIPCI5154");
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetModes.ResetToFactory);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.LoadAndPerformSelfTest);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Links the slot by XName to the connector definition item named on the class.
            highLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("DesktopConnector", desktopConnectorDefinitionCatalogItem.Name));
        }
    }
}

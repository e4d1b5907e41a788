/*
 * Adds a desktop oscilloscope module to the catalog. On Build, a module root of
 * ScopeDesktopModuleDAQmxKind is created, the supported reset and self-test modes and the
 * self-calibration flag are stored on it as values, and a slot connector named DesktopConnector is
 * added. That connector points at desktopConnectorDefinitionCatalogItem, whose own Build creates a
 * ScopeDesktopKind root. The same type appears in WithModuleMetadata.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCI5142CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5142", 1, 4243, 29281)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotAvailable)]
    [WithModuleMetadata(typeof(desktopConnectorDefinitionCatalogItem), 1, 0)]
    public class NIPCI5142CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
    {
        /// <summary>
        /// Defines the name of the <see cref="ILogicalDevice"/> which will be 
        /// created when this catalog item is instantiated on a <see cref="ISystem"/>.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI5142", ScopeSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Module helper, not device helper: the connector below is a slot reference.
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess root = highLevelHelper.CreateRoot(ScopeDesktopModuleDAQmxKind.Name, LocalizedStrings.Oscilloscope_Device, "NIPCI5142");
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetModes.ResetToFactory);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.LoadAndPerformSelfTest);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The SlotConnectorInfo pairs the slot name with the XName of the connector definition
            // item.
            highLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("DesktopConnector", desktopConnectorDefinitionCatalogItem.Name));
        }
    }
}

/*
 * Publishes a desktop oscilloscope module as a catalog item. Build creates a root process of
 * ScopeDesktopModuleDAQmxKind and sets the supported reset and self-test modes and the
 * self-calibration flag on it. It then adds a DesktopConnector slot tied to
 * desktopConnectorDefinitionCatalogItem, whose Build produces a ScopeDesktopKind connector root.
 * The class attribute WithModuleMetadata names that same connector type.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCI5153CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5153", 1, 4243, 29681)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotAvailable)]
    [WithModuleMetadata(typeof(desktopConnectorDefinitionCatalogItem), 1, 0)]
    public class NIPCI5153CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
    {
        /// <summary>
        /// Defines the name of the <see cref="ILogicalDevice"/> which will be 
        /// created when this catalog item is instantiated on a <see cref="ISystem"/>.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI5153", ScopeSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Module helper, so the connector is declared as a slot and not created as its own
            // process.
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess root = highLevelHelper.CreateRoot(ScopeDesktopModuleDAQmxKind.Name, LocalizedStrings.Oscilloscope_Device, "NIPCI5153");
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetModes.ResetToFactory);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.LoadAndPerformSelfTest);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The second argument is the XName of the internal connector definition item.
            highLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("DesktopConnector", desktopConnectorDefinitionCatalogItem.Name));
        }
    }
}

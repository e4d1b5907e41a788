/*
 * Defines the catalog entry for a desktop oscilloscope module. Build creates a module root of
 * ScopeDesktopModuleDAQmxKind and stores the supported reset and self-test modes plus the
 * self-calibration flag on it. It then adds a DesktopConnector slot that refers to
 * desktopConnectorDefinitionCatalogItem, the internal connector item whose Build creates a
 * ScopeDesktopKind root. WithModuleMetadata on the class names that same connector type.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System.Xml.Linq;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCI5922CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5922", 1, 4243, 28913)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotAvailable)]
    [WithModuleMetadata(typeof(desktopConnectorDefinitionCatalogItem), 1, 0)]
    public class NIPCI5922CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
    {
        /// <summary>
        /// Defines the name of the <see cref="ILogicalDevice"/> which will be 
        /// created when this catalog item is instantiated on a <see cref="ISystem"/>.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI5922", ScopeSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Uses the module helper, so the connector is declared as a slot reference rather than
            // built as a process and attached.
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess root = highLevelHelper.CreateRoot(ScopeDesktopModuleDAQmxKind.Name, LocalizedStrings.Oscilloscope_Device, "NIPCI5922");
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetModes.ResetToFactory);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.LoadAndPerformSelfTest);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The SlotConnectorInfo names the slot and points by XName at the connector definition
            // item named on the class.
            highLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("DesktopConnector", desktopConnectorDefinitionCatalogItem.Name));
        }
    }
}

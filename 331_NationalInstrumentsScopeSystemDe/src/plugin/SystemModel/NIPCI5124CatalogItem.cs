/*
 * Registers a desktop oscilloscope module in the catalog. Build creates a module root of
 * ScopeDesktopModuleDAQmxKind, writes the reset, self-test and self-calibration capabilities onto
 * it, and adds a slot connector pointing at desktopConnectorDefinitionCatalogItem. That internal
 * connector item builds a ScopeDesktopKind root. The WithModuleMetadata attribute names the same
 * connector type.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCI5124CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5124", 1, 4243, 28997)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotAvailable)]
    [WithModuleMetadata(typeof(desktopConnectorDefinitionCatalogItem), 1, 0)]
    public class NIPCI5124CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
    {
        /// <summary>
        /// Defines the name of the <see cref="ILogicalDevice"/> which will be 
        /// created when this catalog item is instantiated on a <see cref="ISystem"/>.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI5124", ScopeSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Uses the module helper, so the connector is added as a slot reference rather than
        /// created and attached like a USB connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess root = highLevelHelper.CreateRoot(ScopeDesktopModuleDAQmxKind.Name, LocalizedStrings.Oscilloscope_Device, "NIPCI5124");
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetModes.ResetToFactory);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.LoadAndPerformSelfTest);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Refers by XName to the same connector item that the class attribute names.
            highLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("DesktopConnector", desktopConnectorDefinitionCatalogItem.Name));
        }
    }
}

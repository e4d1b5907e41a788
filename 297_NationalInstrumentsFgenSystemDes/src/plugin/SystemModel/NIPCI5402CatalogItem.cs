/*
 * Exports the catalog entry for a desktop PCI waveform generator board, with product access and
 * hardware identity metadata. Build creates the root element of the FgenDesktopModuleDAQmxKind
 * kind through a module helper. It records reset, self-test and self-calibration support on that
 * root and attaches a desktop slot connector. The connector's element name comes from
 * desktopConnectorDefinitionCatalogItem.Name, the same type named in the module metadata, so both
 * are tied to one definition.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCI5402CatalogItem), AccessModifier = CatalogAccessModifier.Product)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5402", 1, 4243, 29080)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(desktopConnectorDefinitionCatalogItem), 1, 0)]
    public class NIPCI5402CatalogItem : ICatalogItemExport<FgenDesktopModuleDAQmxKind>
    {
        /// <summary>
        /// Element name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI5402", FgenSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The local name matches the one in Name, so keep the two equal when renaming.
            var rootProcess = hlh.CreateRoot(FgenDesktopModuleDAQmxKind.Name, LocalizedStrings.Waveform_Generator_Device, "NIPCI5402", null, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            hlh.AddModuleConnector(rootProcess, new SlotConnectorInfo("DesktopConnector", desktopConnectorDefinitionCatalogItem.Name));
        }
    }
}

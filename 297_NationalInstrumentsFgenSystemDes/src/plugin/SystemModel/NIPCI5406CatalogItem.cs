/*
 * Describes a desktop PCI waveform generator for the system catalog. Its attributes mark it as a
 * product-level export with identity metadata and tie it to the desktop connector definition type.
 * Build then creates the FgenDesktopModuleDAQmxKind root via the module helper. The three
 * discovery values and the connector are all applied to that root, so CreateRoot has to run first.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCI5406CatalogItem), AccessModifier = CatalogAccessModifier.Product)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5406", 1, 4243, 29155)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(desktopConnectorDefinitionCatalogItem), 1, 0)]
    public class NIPCI5406CatalogItem : ICatalogItemExport<FgenDesktopModuleDAQmxKind>
    {
        /// <summary>
        /// Element name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI5406", FgenSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var rootProcess = hlh.CreateRoot(FgenDesktopModuleDAQmxKind.Name, LocalizedStrings.Waveform_Generator_Device, "NIPCI5406", null, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            // Taking desktopConnectorDefinitionCatalogItem.Name instead of a literal keeps this
            // connector's element name in step with that definition's exported Name.
            hlh.AddModuleConnector(rootProcess, new SlotConnectorInfo("DesktopConnector", desktopConnectorDefinitionCatalogItem.Name));
        }
    }
}

/*
 * Adds a desktop PCI waveform generator board to the system catalog. Its attributes export it as a
 * product item and link it to desktopConnectorDefinitionCatalogItem as its module connector type.
 * Build creates the FgenDesktopModuleDAQmxKind root through the module helper and configures only
 * that root. It sets the reset and self-test mode values and self-calibration support, then adds a
 * slot connector whose element name is read from desktopConnectorDefinitionCatalogItem.Name.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCI5421CatalogItem), AccessModifier = CatalogAccessModifier.Product)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5421", 1, 4243, 28684)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(desktopConnectorDefinitionCatalogItem), 1, 0)]
    public class NIPCI5421CatalogItem : ICatalogItemExport<FgenDesktopModuleDAQmxKind>
    {
        /// <summary>
        /// Element name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI5421", FgenSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The local name passed here must stay equal to the local name in Name, or the root
            // and the exported element disagree.
            var rootProcess = hlh.CreateRoot(FgenDesktopModuleDAQmxKind.Name, LocalizedStrings.Waveform_Generator_Device, "NIPCI5421", null, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            hlh.AddModuleConnector(rootProcess, new SlotConnectorInfo("DesktopConnector", desktopConnectorDefinitionCatalogItem.Name));
        }
    }
}

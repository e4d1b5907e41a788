/*
 * Supplies the catalog item for a desktop PCI waveform generator. Its attributes export it with
 * product access, identity metadata, no hardware detection and a link to the desktop connector
 * definition. Build asks the builder for a module helper and creates a root of the
 * FgenDesktopModuleDAQmxKind kind with the localized waveform generator device name. It then sets
 * the discovery values and adds one connector on that root.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCI5412CatalogItem), AccessModifier = CatalogAccessModifier.Product)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5412", 1, 4243, 29032)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(desktopConnectorDefinitionCatalogItem), 1, 0)]
    public class NIPCI5412CatalogItem : ICatalogItemExport<FgenDesktopModuleDAQmxKind>
    {
        /// <summary>
        /// Element name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI5412", FgenSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root's local name repeats the one in Name, so a rename has to change both.
            var rootProcess = hlh.CreateRoot(FgenDesktopModuleDAQmxKind.Name, LocalizedStrings.Waveform_Generator_Device, "NIPCI5412", null, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            hlh.AddModuleConnector(rootProcess, new SlotConnectorInfo("DesktopConnector", desktopConnectorDefinitionCatalogItem.Name));
        }
    }
}

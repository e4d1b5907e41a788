/*
 * Defines the connector element that the desktop waveform generator catalog items attach to. It is
 * exported with library access and with connector metadata for FgenDesktopKind. Build creates a
 * single connector root of that kind through the connector helper.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(desktopConnectorDefinitionCatalogItem), AccessModifier = CatalogAccessModifier.Library)]
    [WithConnectorMetadata(typeof(FgenDesktopKind))]
    public class desktopConnectorDefinitionCatalogItem : ICatalogItemExport<ConnectorKind>
    {
        /// <summary>
        /// Element name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("desktopConnectorDefinition", FgenSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The local name matches Name, which the PCI catalog items pass as their connector's
            // element name, so the two must change together.
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(FgenDesktopKind.Name, "desktopConnectorDefinition");
        }
    }
}

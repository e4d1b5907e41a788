/*
 * Defines the internal connector type that the desktop multimeter items attach to. Build creates a
 * single root connector of the desktop kind. The qualified form of Name, in the plugin namespace,
 * is the exact type string those items pass to SlotConnectorInfo.
 */
using Foundation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DMM.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(desktopConnectorDefinitionCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithConnectorMetadata(typeof(DMMDesktopKind))]
    public class desktopConnectorDefinitionCatalogItem : ICatalogItemExport<ConnectorKind>
    {
        public static readonly XName Name = XName.Get("desktopConnectorDefinition", DMMSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);
        public void Build(ICatalogItemBuilder builder)
        {
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(DMMDesktopKind.Name, "desktopConnectorDefinition");
        }
    }
}

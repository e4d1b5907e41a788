/*
 * Exports an internal catalog item that describes the Scope desktop connector, and creates its
 * root under the ScopeDesktopKind name.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(DesktopConnectorDefinitionCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithConnectorMetadata(typeof(ScopeDesktopKind))]
    public class DesktopConnectorDefinitionCatalogItem : ICatalogItemExport<ConnectorKind>
    {
        /// <summary>
        /// Only the local name reaches the connector root; the namespace keeps the XName unique
        /// within the plugin.
        /// </summary>
        public static readonly XName Name = XName.Get("desktopConnectorDefinition", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(ScopeDesktopKind.Name, Name.LocalName);
        }
    }
}

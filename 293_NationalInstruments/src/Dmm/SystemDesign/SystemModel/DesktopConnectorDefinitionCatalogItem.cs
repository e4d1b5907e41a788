/*
 * Exports a built-in connector catalog item that WithConnectorMetadata links to the DMM desktop
 * kind. Build gets the connector high-level helper from the builder and creates a root keyed by
 * DMMDesktopKind.Name.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.DMM.SystemDesign.plugin.SystemModel;

namespace NationalInstruments.DMM.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(DesktopConnectorDefinitionCatalogItem), AccessModifier = CatalogAccessModifier.BuiltIn)]
    [WithConnectorMetadata(typeof(DMMDesktopKind))]
    public class DesktopConnectorDefinitionCatalogItem : ICatalogItemExport<ConnectorKind>
    {
        /// <summary>
        /// Name for the extension.
        /// </summary>
        public static readonly XName Name = XName.Get("desktopConnectorDefinition", "http://www.instrumentvendor.example/DMM.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the desktop connector definition catalog item.
        /// </summary>
        /// <param name="builder">Catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The literal repeats the local part of the static Name field, so keep the two strings
            // in step when renaming.
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(DMMDesktopKind.Name, "desktopConnectorDefinition");
        }
    }
}

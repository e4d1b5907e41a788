/*
 * Exports a friend-access catalog item whose build step creates the root connector definition for
 * the desktop. It uses the desktop connector port kind for the port and this item's local name for
 * the definition. DesktopSlotConnectorInfo points at this item through Name, and the
 * WithConnectorMetadata attribute ties in the same port kind.
 */
using System.Xml.Linq;
using NationalInstruments.Restricted.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// Defines a catalog item for the LabVIEW development system's root connector definition.
    /// </summary>
    [ExportItemToCatalog(typeof(DesktopConnectorDefinitionCatalogItem), AccessModifier = CatalogAccessModifier.Friend)]
    [WithConnectorMetadata(typeof(DesktopConnectorPortKind))]
    public class DesktopConnectorDefinitionCatalogItem : ICatalogItemExport<ConnectorKind>
    {
        /// <summary>
        /// The catalog name.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, DesktopNamespaceSchema.XmlNamespace);

        #region ICatalogItemExport Members

        private const string LocalName = "DesktopConnectorDefinition";

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(DesktopConnectorPortKind.Name, LocalName);
        }
        #endregion
    }
}

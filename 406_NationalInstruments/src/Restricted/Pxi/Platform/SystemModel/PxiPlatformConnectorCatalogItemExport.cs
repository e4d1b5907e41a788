/*
 * Builds a connector catalog item's root, passing the connector port kind name read from the
 * item's own catalog metadata, together with the item name, to the connector helper.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Exports a connector of the embedded controller's Pxi Platform.
    /// </summary>
    public abstract class PxiPlatformConnectorCatalogItemExport : PxiCatalogItemExport<ConnectorKind>
    {
        /// <inheritdoc />
        public override void Build(ICatalogItemBuilder builder)
        {
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
                .CreateRoot(this.GetConnectorKindName(builder), this.CatalogItemName);
        }

        private KindName GetConnectorKindName(ICatalogItemBuilder builder)
        {
            // The kind name comes from the connector metadata stored under this item's name.
            return ConnectorMetadata.GetFrom(builder.GetCatalogMetadata(this.CatalogItemName)).ConnectorPortKind.Name;
        }
    }
}

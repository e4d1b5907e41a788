using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Represents the catalog item for a Gen 2 SFF-8644 MXI Upstream Connector.
    /// </summary>
    [ExportItemToCatalog(typeof(Sff8644MxiUpstreamConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithConnectorMetadata(typeof(MxiConnectorPortKind))]
    public class Sff8644MxiUpstreamConnectorCatalogItem : ICatalogItemExport<ReconfigurableMxiConnectorKind>
    {
        /// <summary>
        /// The name of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiSystemModelNamespaceSchema.ParsableNamespaceName);

        private const string LocalName = "Sff8644MxiUpstreamDef";

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // This uses the reconfigurable connector kind with an SFF-8644 port, so bank
            // configurators that search by that kind can find it.
            var upstreamConnector = connectorHelper.CreateRoot(
                ReconfigurableMxiConnectorKind.Name,
                Sff8644ConnectorPortKind.Name,
                MxiCableKind.Name,
                LocalName);
            // Upstream is the direction MxiBankConfigurator gives to the upstream connector at offset
            // 0, and matching compares direction.
            connectorHelper.SetConnectorDirection(upstreamConnector, ConnectorDirection.Upstream);
        }
    }
}

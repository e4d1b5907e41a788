using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Represents the catalog item for a Gen 2 SFF-8644 MXI Downstream Connector.
    /// </summary>
    [ExportItemToCatalog(typeof(Sff8644MxiDownstreamConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithConnectorMetadata(typeof(MxiConnectorPortKind))]
    public class Sff8644MxiDownstreamConnectorCatalogItem : ICatalogItemExport<ReconfigurableMxiConnectorKind>
    {
        /// <summary>
        /// The name of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiSystemModelNamespaceSchema.ParsableNamespaceName);

        private const string LocalName = "Sff8644MxiDownstreamDef";

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // This uses the reconfigurable connector kind with an SFF-8644 port, so bank
            // configurators that search by that kind can find it.
            var downstreamConnector = connectorHelper.CreateRoot(
                ReconfigurableMxiConnectorKind.Name,
                Sff8644ConnectorPortKind.Name,
                MxiCableKind.Name,
                LocalName);
            // Downstream is the direction MxiBankConfigurator gives to downstream connectors, and
            // matching compares direction.
            connectorHelper.SetConnectorDirection(downstreamConnector, ConnectorDirection.Downstream);
        }
    }
}

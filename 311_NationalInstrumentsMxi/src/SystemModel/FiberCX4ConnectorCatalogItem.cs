using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Represents the catalog item for a MXI Gen 2 CX4 Fiber Connector.
    /// </summary>
    [ExportItemToCatalog(typeof(FiberCX4ConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithConnectorMetadata(typeof(FiberCX4ConnectorPortKind))]
    public class FiberCX4ConnectorCatalogItem : ICatalogItemExport<MxiConnectorKind>
    {
        /// <summary>
        /// The name of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiSystemModelNamespaceSchema.ParsableNamespaceName);

        private const string LocalName = "FiberCX4Def";

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The root pairs the MXI connector kind with the CX4 fiber port kind and an MXI cable
            // kind, and LocalName is the definition name.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            connectorHelper.CreateRoot(
                MxiConnectorKind.Name,
                FiberCX4ConnectorPortKind.Name,
                MxiCableKind.Name,
                LocalName);
        }
    }
}

using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Represents the catalog item for a MXI Gen 1 x4X4X8 Copper Connector.
    /// </summary>
    [ExportItemToCatalog(typeof(CopperG1X4X8ConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithConnectorMetadata(typeof(CopperG1X4X8ConnectorPortKind))]
    public class CopperG1X4X8ConnectorCatalogItem : ICatalogItemExport<MxiConnectorKind>
    {
        /// <summary>
        /// The name of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiSystemModelNamespaceSchema.ParsableNamespaceName);

        private const string LocalName = "CopperG1X4X8Def";

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The root pairs the MXI connector kind with the x4X4X8 copper port kind and an MXI
            // cable kind, and LocalName is the definition name.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            connectorHelper.CreateRoot(
                MxiConnectorKind.Name,
                CopperG1X4X8ConnectorPortKind.Name,
                MxiCableKind.Name,
                LocalName);
        }
    }
}

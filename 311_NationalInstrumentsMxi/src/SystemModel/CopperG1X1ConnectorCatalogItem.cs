using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Represents the catalog item for a MXI Gen 1 x1 Copper Connector.
    /// </summary>
    [ExportItemToCatalog(typeof(CopperG1X1ConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithConnectorMetadata(typeof(CopperG1X1ConnectorPortKind))]
    public class CopperG1X1ConnectorCatalogItem : ICatalogItemExport<MxiConnectorKind>
    {
        /// <summary>
        /// The name of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiSystemModelNamespaceSchema.ParsableNamespaceName);

        private const string LocalName = "CopperG1X1Def";

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The root pairs the MXI connector kind with the Gen 1 x1 copper port kind and an MXI
            // cable kind, and LocalName is the definition name.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            connectorHelper.CreateRoot(
                MxiConnectorKind.Name,
                CopperG1X1ConnectorPortKind.Name,
                MxiCableKind.Name,
                LocalName);
        }
    }
}

using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Represents the catalog item for a MXI Gen 2 LC Duplex Fiber Connector.
    /// </summary>
    [ExportItemToCatalog(typeof(FiberLCDuplexConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithConnectorMetadata(typeof(FiberLCDuplexConnectorPortKind))]
    public class FiberLCDuplexConnectorCatalogItem : ICatalogItemExport<MxiConnectorKind>
    {
        /// <summary>
        /// The name of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, MxiSystemModelNamespaceSchema.ParsableNamespaceName);

        private const string LocalName = "FiberLCDuplexDef";

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The root pairs the MXI connector kind with the LC duplex fiber port kind and an MXI
            // cable kind, and LocalName is the definition name.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            connectorHelper.CreateRoot(
                MxiConnectorKind.Name,
                FiberLCDuplexConnectorPortKind.Name,
                MxiCableKind.Name,
                LocalName);
        }
    }
}

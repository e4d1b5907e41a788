using System.Xml.Linq;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the base PXI generic peripheral connector metadata definition.
    /// </summary>
    [ExportItemToCatalog(typeof(PxiGenericPeripheralConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithConnectorMetadata(typeof(PxiGenericPeripheralConnectorPortKind))]
    public class PxiGenericPeripheralConnectorCatalogItem : PxiPlatformConnectorCatalogItemExport
    {
        /// <summary>
        /// The fully qualified XName of the catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("PxiGenericPeripheralConnector");
    }
}

using System.Xml.Linq;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the base PXI generic controller connector metadata definition.
    /// </summary>
    [ExportItemToCatalog(typeof(PxiGenericControllerConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithConnectorMetadata(typeof(PxiGenericControllerConnectorPortKind))]
    public class PxiGenericControllerConnectorCatalogItem : PxiPlatformConnectorCatalogItemExport
    {
        /// <summary>
        /// The fully qualified XName of the catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("PxiGenericControllerConnector");
    }
}

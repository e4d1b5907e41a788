using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the base PXIe-8370 module metadata definition.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8370ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI PXIe-8370", busType: 1, vendorId: 0x1093, productId: 0x8370)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8370", "Model")]
    public class Pxie8370ModuleCatalogItem : PxiRemoteControllerModuleCatalogItemExport<CopperG1X4ConnectorCatalogItem>
    {
        /// <summary>
        /// The fully qualified XName of the catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8370");
    }
}

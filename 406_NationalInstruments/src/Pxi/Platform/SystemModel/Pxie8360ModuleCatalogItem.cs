using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the base PXIe-8360 module metadata definition.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8360ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI PXIe-8360", busType: 1, vendorId: 0x1093, productId: 0x8360)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8360", "Model")]
    public class Pxie8360ModuleCatalogItem : PxiRemoteControllerModuleCatalogItemExport<CopperG1X1ConnectorCatalogItem>
    {
        /// <summary>
        /// The fully qualified XName of the catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8360");
    }
}

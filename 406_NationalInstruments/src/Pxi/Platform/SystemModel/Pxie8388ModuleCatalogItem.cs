using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the base PXIe-8388 module metadata definition.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8388ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI PXIe-8388", busType: 1, vendorId: 0x1093, productId: 0x75AC)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8388", "Model")]
    public class Pxie8388ModuleCatalogItem : PxiRemoteControllerModuleCatalogItemExport<CopperG1X16ConnectorCatalogItem>
    {
        /// <summary>
        /// The fully qualified XName of the catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8388");
    }
}

using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the base PXIe-8375 module metadata definition.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8375ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI PXIe-8375", busType: 1, vendorId: 0x1093, productId: 0x8375)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8375", "Model")]
    public class Pxie8375ModuleCatalogItem : PxiRemoteControllerModuleCatalogItemExport<FiberCX4ConnectorCatalogItem>
    {
        /// <summary>
        /// This fiber module also enables the downstream port, like the 8389; the other remote
        /// controllers here do not.
        /// </summary>
        private protected override bool ProvidesDownstreamPort => true;

        /// <summary>
        /// The fully qualified XName of the catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8375");
    }
}

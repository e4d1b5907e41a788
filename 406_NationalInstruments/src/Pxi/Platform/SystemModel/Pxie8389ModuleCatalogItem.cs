using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the base PXIe-8389 module metadata definition.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8389ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI PXIe-8389", busType: 1, vendorId: 0x1093, productId: 0x75AD)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8389", "Model")]
    public class Pxie8389ModuleCatalogItem : PxiRemoteControllerModuleCatalogItemExport<CopperG1X16ConnectorCatalogItem>
    {
        /// <summary>
        /// Set here and on the 8375; the 8388, with the same x16 copper connector, leaves it at its
        /// base value.
        /// </summary>
        private protected override bool ProvidesDownstreamPort => true;

        /// <summary>
        /// The fully qualified XName of the catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8389");
    }
}

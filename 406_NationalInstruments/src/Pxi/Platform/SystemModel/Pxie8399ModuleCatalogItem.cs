/*
 * Declares a reconfigurable MXI module catalog item of kind PxiReconfigurableRemoteControllerKind,
 * which fits the PXIe controller connector. It overrides BankCount to two and SupportsUpstream to
 * true. Apart from its identifiers, it differs from the PXIe-8398 item only in having two banks
 * rather than one.
 */
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the base PXIe-8399 module metadata definition.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8399ModuleCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "18.1")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "18.1")]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI PXIe-8399", busType: 1, vendorId: 0x1093, productId: 0x7765)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8399", "Model")]
    public class Pxie8399ModuleCatalogItem : PxiReconfigurableMxiModuleCatalogItemExport<PxiReconfigurableRemoteControllerKind>
    {
        /// <summary>
        /// Two banks. This is the only item here that reports more than one.
        /// </summary>
        private protected override int BankCount => 2;

        /// <summary>
        /// Reports upstream support as true, the same as the PXIe-8398 item.
        /// </summary>
        private protected override bool SupportsUpstream => true;

        /// <summary>
        /// The fully qualified XName of the catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8399");
    }
}

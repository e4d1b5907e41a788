/*
 * Declares a reconfigurable MXI module catalog item of kind PxiReconfigurableRemoteControllerKind,
 * which fits the PXIe controller connector. It overrides BankCount to one and SupportsUpstream to
 * true. Apart from its identifiers, it differs from the PXIe-8399 item only in that bank count.
 */
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the base PXIe-8398 module metadata definition.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8398ModuleCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "18.1")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "18.1")]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI PXIe-8398", busType: 1, vendorId: 0x1093, productId: 0x7764)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8398", "Model")]
    public class Pxie8398ModuleCatalogItem : PxiReconfigurableMxiModuleCatalogItemExport<PxiReconfigurableRemoteControllerKind>
    {
        /// <summary>
        /// One bank, compared with two for the PXIe-8399, which is otherwise configured the same
        /// way.
        /// </summary>
        private protected override int BankCount => 1;

        /// <summary>
        /// Reports upstream support as true, which the PXIe-8394 item does not override.
        /// </summary>
        private protected override bool SupportsUpstream => true;

        /// <summary>
        /// The fully qualified XName of the catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8398");
    }
}

/*
 * Declares a reconfigurable MXI module catalog item of kind PxiReconfigurableMxiModuleKind. Its
 * module metadata names the PXIe peripheral connector, whereas the PXIe-8398 and PXIe-8399 items
 * use the PXIe controller connector. It overrides only the bank count, setting it to one, and
 * leaves SupportsUpstream at its inherited value.
 */
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the base PXIe-8394 module metadata definition.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8394ModuleCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "18.1")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "18.1")]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI PXIe-8394", busType: 1, vendorId: 0x1093, productId: 0x7902)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiePeripheralConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8394", "Model")]
    public class Pxie8394ModuleCatalogItem : PxiReconfigurableMxiModuleCatalogItemExport<PxiReconfigurableMxiModuleKind>
    {
        /// <summary>
        /// Reports a single bank, the same as the PXIe-8398 and half the two banks of the
        /// PXIe-8399.
        /// </summary>
        private protected override int BankCount => 1;

        /// <summary>
        /// The fully qualified XName of the catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8394");
    }
}

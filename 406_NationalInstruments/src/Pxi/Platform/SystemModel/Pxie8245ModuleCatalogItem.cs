using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Represents the NI PXIe-8245 remote controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8245ModuleCatalogItem), AccessModifier = CatalogAccessModifier.NoContexts)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8245", 1, 4243, 31339)]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "20.0")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "20.0")]
    [WithContextHelpMetadata("PXIe-8245", "Model")]
    public class Pxie8245ModuleCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEthernetModuleCatalogItemExport
    {
        /// <summary>
        /// The name associated with the catalog item used in SystemLinkSigma.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = CreatePxiPlatformName("Pxie8245");

        /// <inheritdoc/>
        protected override int InterfaceCount => 4;
    }
}

using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Represents the NI PXIe-8238 controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8238ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8238", 1, 4243, 31004)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8238", "Model")]
    public class Pxie8238ModuleCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEthernetModuleCatalogItemExport
    {
        /// <summary>
        /// The name associated with the catalog item used in SystemLinkSigma.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = CreatePxiPlatformName("Pxie8238");

        /// <inheritdoc/>
        protected override int InterfaceCount => 2;
    }
}

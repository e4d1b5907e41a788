using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Represents the NI PXIe-8240 remote controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8240ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8240", 1, 4243, 31022)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8240", "Model")]
    public class Pxie8240ModuleCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEthernetModuleCatalogItemExport
    {
        /// <summary>
        /// The name associated with the catalog item used in SystemLinkSigma.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = CreatePxiPlatformName("Pxie8240");

        /// <inheritdoc/>
        protected override int InterfaceCount => 2;
    }
}

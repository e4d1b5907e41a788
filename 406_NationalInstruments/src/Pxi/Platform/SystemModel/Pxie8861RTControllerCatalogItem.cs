/*
 * Defines a catalog item for a controller tagged NI-Linux x64, exported with the default access
 * modifier. Its base class is closed over PxiRealTimeEmbeddedControllerKind. It carries two
 * associated package version entries alongside the hardware identifier, connector module type and
 * help key. Name is produced once by CreatePxiPlatformRealTimeName.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the real-time NI PXIe-8861 embedded controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8861RTControllerCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "19.1")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "19.1")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8861")]
    [WithPxiEmbeddedControllerMetadata("NI-Linux x64")]    
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8861Rt", "Model")]
    public class Pxie8861RTControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <summary>
        /// Qualified name for the <see cref="NationalInstruments.Pxi.Platform.SystemModel.Pxie8861RTControllerCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformRealTimeName("Pxie8861Rt");

        /// <summary>
        /// The port list is not spelled out here. Each read calls the inherited
        /// GetAllPortsWithEthernetInterfaceCount with 2 as the Ethernet interface count and returns
        /// whatever builders that helper yields.
        /// </summary>
        private protected override System.Collections.Generic.IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => 
            GetAllPortsWithEthernetInterfaceCount(2);
    }
}

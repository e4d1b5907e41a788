/*
 * Registers the PXIe-8881 Windows x64 controller with the catalog, using the Internal access
 * modifier, and ties it to two associated packages through version metadata. Unlike the other
 * controller items, it takes its port list from the inherited helper
 * GetAllPortsWithEthernetInterfaceCount instead of naming each port.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Describes a PXI embedded controller module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8881ControllerCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8881")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8881", "Model")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "20.0")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "20.0")]
    public class Pxie8881ControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// The formal name for the Pxie8881Controller catalog item.
        /// </summary>
        public static new readonly XName Name = CreatePxiPlatformName("Pxie8881");

        /// <summary>
        /// Asks the inherited helper for its full port set with two Ethernet interfaces. Which
        /// ports that set holds is decided by the helper, not here, and the call repeats on each
        /// read.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports =>
            GetAllPortsWithEthernetInterfaceCount(2);
    }
}

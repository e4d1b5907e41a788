/*
 * Registers a real-time embedded PXIe controller with the catalog, using the
 * PxiRealTimeEmbeddedControllerKind kind and RtOnly platform support. Instead of an explicit
 * array, Ports delegates to the base helper GetAllPortsWithEthernetInterfaceCount with two
 * Ethernet interfaces. Name comes from CreatePxiPlatformRealTimeName rather than
 * CreatePxiPlatformName.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// There is no AccessModifier, and hardware detection is marked Dynamic. Both package version
    /// attributes give 20.7. The help key "PXIe-8881Rt" keeps the Rt suffix, while the hardware
    /// identifier "NI PXIe-8881" omits it.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8881RTControllerCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "20.7")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "20.7")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8881")]
    [WithHardwareDetectionMetadata(HardwareDetection.Dynamic)]
    [WithPlatformSupportMetadata(PlatformSupportType.RtOnly)]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8881Rt", "Model")]
    public class Pxie8881RTControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <inheritdoc/>
        private protected override System.Collections.Generic.IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports =>
            GetAllPortsWithEthernetInterfaceCount(2);

        /// <summary>
        /// Instance of <see cref="TypeCatalogItemName"/> for this catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformRealTimeName("Pxie8881Rt");
    }
}

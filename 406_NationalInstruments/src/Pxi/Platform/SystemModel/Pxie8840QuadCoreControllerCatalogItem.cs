/*
 * Registers two PXIe-8840 Quad-Core controller items that share one hardware identifier and
 * connector. One is a Windows x64 item of the embedded controller kind, and the other is an
 * NI-Linux x64 item of the real-time kind. Each lists the same four ports through the Ports
 * override read by the embedded controller export base, and each hides the base Name with its own.
 */
using System.Collections.Generic;
using System.Xml.Linq;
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
    [ExportItemToCatalog(typeof(Pxie8840QuadCoreControllerCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8840 Quad-Core")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8840QuadCore", "Model")]
    public class Pxie8840QuadCoreControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// The formal name for the Pxie8840QuadCoreController catalog item.
        /// </summary>
        public static new readonly XName Name = CreatePxiPlatformName("Pxie8840QuadCore");

        /// <summary>
        /// Uses the same four ports as the PXIe-8840 item: Ethernet with two interfaces, USB, GPIB
        /// and serial. The array is built anew on each read.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new IPxiEmbeddedControllerPortBuilder[]
        {
            GetEthernetWithInterfaceCount(2),
            Usb,
            Gpib,
            Serial
        };
    }

    /// <summary>
    /// Real-time counterpart of the item above. It keeps the same hardware identifier and
    /// connector, but has NI-Linux x64 metadata, its own help key and the real-time controller
    /// kind.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8840QuadCoreRTControllerCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8840 Quad-Core")]
    [WithPxiEmbeddedControllerMetadata("NI-Linux x64")]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8840QuadCoreRt", "Model")]
    public class Pxie8840QuadCoreRTControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <summary>
        /// The Rt suffix and CreatePxiPlatformRealTimeName keep this name apart from the Windows
        /// item's name, even though both items share a hardware identifier.
        /// </summary>
        public static new readonly XName Name = CreatePxiPlatformRealTimeName("Pxie8840QuadCoreRt");

        /// <summary>
        /// Matches the Windows item's port list, but the two are separate arrays. A change to one
        /// port list is not seen by the other.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new IPxiEmbeddedControllerPortBuilder[]
        {
            GetEthernetWithInterfaceCount(2),
            Usb,
            Gpib,
            Serial
        };
    }
}

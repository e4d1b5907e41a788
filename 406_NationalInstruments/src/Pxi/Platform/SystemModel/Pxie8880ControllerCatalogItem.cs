/*
 * Registers two PXIe-8880 controller items under one hardware identifier, both fitting the PXIe
 * controller connector. One is a Windows x64 item of the embedded controller kind, and the other
 * is an NI-Linux x64 item of the real-time kind. Their Ports overrides give the embedded
 * controller export base the same three ports, leaving out the serial port that the PXIe-8840
 * items list.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Describes a PXI embedded controller module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8880ControllerCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8880")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8880", "Model")]
    public class Pxie8880ControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// The formal name for the Pxie8880Controller catalog item.
        /// </summary>
        public static new readonly XName Name = CreatePxiPlatformName("Pxie8880");

        /// <summary>
        /// Lists Ethernet with two interfaces, USB and GPIB. The array is rebuilt on each read of
        /// the expression-bodied property.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new IPxiEmbeddedControllerPortBuilder[]
        {
            GetEthernetWithInterfaceCount(2),
            Usb,
            Gpib
        };
    }

    /// <summary>
    /// Real-time variant that shares the hardware identifier and connector with the item above. It
    /// is set apart by its NI-Linux x64 metadata, its own help key and the real-time controller
    /// kind.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8880RTControllerCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8880")]
    [WithPxiEmbeddedControllerMetadata("NI-Linux x64")]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8880Rt", "Model")]
    public class Pxie8880RTControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <summary>
        /// Made by CreatePxiPlatformRealTimeName with an Rt suffix. The new modifier hides the base
        /// class Name.
        /// </summary>
        public static new readonly XName Name = CreatePxiPlatformRealTimeName("Pxie8880Rt");

        /// <summary>
        /// Matches the Windows item's three ports, but the arrays are separate, so edit both
        /// together to keep the variants alike.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new IPxiEmbeddedControllerPortBuilder[]
        {
            GetEthernetWithInterfaceCount(2),
            Usb,
            Gpib
        };
    }
}

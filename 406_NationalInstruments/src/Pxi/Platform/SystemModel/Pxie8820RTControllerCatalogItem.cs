/*
 * Exports a catalog item for a controller tagged NI-Linux x64, hidden in the catalog through the
 * Hidden access modifier. The base class is closed over PxiRealTimeEmbeddedControllerKind. Name
 * comes from CreatePxiPlatformRealTimeName, evaluated once at type initialization. The other
 * attributes give the hardware identifier, connector module type and context help key.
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
    /// Catalog item for the real-time NI PXIe-8820 embedded controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8820RTControllerCatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8820")]
    [WithPxiEmbeddedControllerMetadata("NI-Linux x64")]    
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8820Rt", "Model")]
    public class Pxie8820RTControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <summary>
        /// Qualified name for the <see cref="NationalInstruments.Pxi.Platform.SystemModel.Pxie8820RTControllerCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformRealTimeName("Pxie8820Rt");

        /// <summary>
        /// Each read allocates a new three-element array. It holds Ethernet from
        /// GetEthernetWithInterfaceCount with a single interface, then the inherited Usb and Serial
        /// builders. No Gpib builder is listed.
        /// </summary>
        private protected override System.Collections.Generic.IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new[]
        {
            GetEthernetWithInterfaceCount(1),
            Usb,
            Serial
        };
    }
}

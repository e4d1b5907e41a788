/*
 * Registers a catalog item, exported with the Advanced access modifier, for a controller tagged
 * NI-Linux x64. Its base class is parameterized with PxiRealTimeEmbeddedControllerKind. Name comes
 * from CreatePxiPlatformRealTimeName, set once when the type initializes. The attributes also
 * carry the hardware identifier, connector module type and context help key.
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
    /// Catalog item for the real-time NI PXIe-8821 embedded controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8821RTControllerCatalogItem), AccessModifier = CatalogAccessModifier.Advanced)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8821")]
    [WithPxiEmbeddedControllerMetadata("NI-Linux x64")]    
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8821Rt", "Model")]
    public class Pxie8821RTControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <summary>
        /// Qualified name for the <see cref="NationalInstruments.Pxi.Platform.SystemModel.Pxie8821RTControllerCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformRealTimeName("Pxie8821Rt");

        /// <summary>
        /// Being expression-bodied, this builds a fresh array on each read. The array holds
        /// Ethernet from GetEthernetWithInterfaceCount with 1 interface, then the inherited Usb and
        /// Serial builders, with no Gpib entry.
        /// </summary>
        private protected override System.Collections.Generic.IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new[]
        {
            GetEthernetWithInterfaceCount(1),
            Usb,
            Serial
        };
    }
}

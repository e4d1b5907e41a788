/*
 * Defines a catalog item for a controller tagged NI-Linux x64, exported with the Hidden access
 * modifier. Name comes from CreatePxiPlatformRealTimeName rather than CreatePxiPlatformName and is
 * set once at type initialization. The remaining attributes give the hardware identifier,
 * connector module type and context help key. Ports lists the port builders.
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
    /// Catalog item for the real-time NI PXIe-8135 embedded controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8135RTControllerCatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8135")]
    [WithPxiEmbeddedControllerMetadata("NI-Linux x64")]    
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8135Rt", "Model")]
    public class Pxie8135RTControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// Qualified name for the <see cref="NationalInstruments.Pxi.Platform.SystemModel.Pxie8135RTControllerCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformRealTimeName("Pxie8135Rt");

        /// <summary>
        /// A fresh array is built on every read. It contains Ethernet from
        /// GetEthernetWithInterfaceCount with a count of 2, followed by the inherited Usb, Gpib and
        /// Serial builders.
        /// </summary>
        private protected override System.Collections.Generic.IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new[]
        {
            GetEthernetWithInterfaceCount(2),
            Usb,
            Gpib,
            Serial
        };
    }
}

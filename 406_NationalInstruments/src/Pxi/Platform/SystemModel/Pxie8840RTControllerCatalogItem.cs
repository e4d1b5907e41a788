/*
 * Defines a catalog item for a controller tagged NI-Linux x64, using the Advanced access modifier
 * and a base class closed over PxiRealTimeEmbeddedControllerKind. The static Name is produced by
 * CreatePxiPlatformRealTimeName and computed once per type. The attributes also supply the
 * hardware identifier, connector module type and help key.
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
    /// Catalog item for the real-time NI PXIe-8840 embedded controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8840RTControllerCatalogItem), AccessModifier = CatalogAccessModifier.Advanced)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8840")]
    [WithPxiEmbeddedControllerMetadata("NI-Linux x64")]    
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8840Rt", "Model")]
    public class Pxie8840RTControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <summary>
        /// Qualified name for the <see cref="NationalInstruments.Pxi.Platform.SystemModel.Pxie8840RTControllerCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformRealTimeName("Pxie8840Rt");

        /// <summary>
        /// Each access creates a new array of four builders: Ethernet built with an interface count
        /// of 2, then the inherited Usb, Gpib and Serial builders.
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

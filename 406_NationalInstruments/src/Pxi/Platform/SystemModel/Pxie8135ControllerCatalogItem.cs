/*
 * Describes an embedded controller catalog item. It is exported without an access modifier, so the
 * attribute default holds. The attributes give its hardware identifier, a Windows x64 tag, its
 * connector module type and a help key. Name is a static platform-qualified name fixed at type
 * initialization. Ports provides the controller's port builders.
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
    /// Catalog item for the NI PXIe-8135 embedded controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8135ControllerCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8135")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]    
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8135", "Model")]
    public class Pxie8135ControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// Qualified name for the <see cref="NationalInstruments.Pxi.Platform.SystemModel.Pxie8135ControllerCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8135");

        /// <summary>
        /// Each access creates a new array of four builders: Ethernet with an interface count of 2,
        /// then the inherited Usb, Gpib and Serial builders.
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

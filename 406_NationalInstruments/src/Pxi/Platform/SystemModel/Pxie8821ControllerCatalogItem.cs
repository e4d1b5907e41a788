/*
 * Describes an embedded controller catalog item exported without an access modifier, so the
 * attribute's default applies. The attributes attach its hardware identifier, a Windows x64 tag,
 * its connector module type and a help key. Name is a static platform-qualified name built once.
 * Ports supplies the port builders.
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
    /// Catalog item for the NI PXIe-8821 embedded controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8821ControllerCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8821")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]    
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8821", "Model")]
    public class Pxie8821ControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// Qualified name for the <see cref="NationalInstruments.Pxi.Platform.SystemModel.Pxie8821ControllerCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8821");

        /// <summary>
        /// This returns a new three-element array on every access: Ethernet with an interface count
        /// of 1, then the inherited Usb and Serial builders. Gpib is omitted.
        /// </summary>
        private protected override System.Collections.Generic.IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new[]
        {
            GetEthernetWithInterfaceCount(1),
            Usb,
            Serial
        };
    }
}

/*
 * Registers an embedded controller catalog item whose export sets the access modifier to Advanced.
 * The attributes also carry its hardware identifier, a Windows x64 tag, its connector module type
 * and a help key. Name is a platform-qualified name computed once when the type initializes. Ports
 * gives the builders for the controller's ports.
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
    /// <summary>Catalog item for the NI PXIe-8115 embedded controller.</summary>
    [ExportItemToCatalog(typeof(Pxie8115ControllerCatalogItem), AccessModifier = CatalogAccessModifier.Advanced)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8115")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]    
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8115", "Model")]
    public class Pxie8115ControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// Qualified name for the <see cref="NationalInstruments.Pxi.Platform.SystemModel.Pxie8115ControllerCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8115");

        /// <summary>
        /// Every read of this property allocates a new four-element array: Ethernet built with an
        /// interface count of 2, followed by the inherited Usb, Gpib and Serial builders.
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

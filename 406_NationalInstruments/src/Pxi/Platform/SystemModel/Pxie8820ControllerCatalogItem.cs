/*
 * Registers an embedded controller catalog item with the Advanced access modifier. Its attributes
 * supply a hardware identifier, a Windows x64 tag, its connector module type and a help key. The
 * static Name is a platform-qualified name computed once. Ports returns the builders for the ports
 * this model exposes.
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
    /// Catalog item for the NI PXIe-8820 embedded controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8820ControllerCatalogItem), AccessModifier = CatalogAccessModifier.Advanced)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8820")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]    
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8820", "Model")]
    public class Pxie8820ControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// Qualified name for the <see cref="NationalInstruments.Pxi.Platform.SystemModel.Pxie8820ControllerCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8820");

        /// <summary>
        /// This array has three builders, not four, because no Gpib builder is included: Ethernet
        /// with an interface count of 1, then the inherited Usb and Serial. A new array is created
        /// on each read.
        /// </summary>
        private protected override System.Collections.Generic.IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new[]
        {
            GetEthernetWithInterfaceCount(1),
            Usb,
            Serial
        };
    }
}

/*
 * Exports an embedded controller catalog item with the attribute-default access modifier. Beyond
 * the hardware identifier, Windows x64 tag, connector module type and help key, it declares two
 * associated package version entries. Name is a static platform-qualified name fixed at type
 * initialization. Ports takes its builders from an inherited helper.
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
    /// Catalog item for the NI PXIe-8861 embedded controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8861ControllerCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "18.5")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "18.5")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8861")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]    
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8861", "Model")]
    public class Pxie8861ControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// Qualified name for the <see cref="NationalInstruments.Pxi.Platform.SystemModel.Pxie8861ControllerCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8861");

        /// <summary>
        /// Rather than listing builders inline, this delegates to the inherited
        /// GetAllPortsWithEthernetInterfaceCount with an Ethernet interface count of 2. Because the
        /// property is expression-bodied, the helper is called again on every read.
        /// </summary>
        private protected override System.Collections.Generic.IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => 
            GetAllPortsWithEthernetInterfaceCount(2);
    }
}

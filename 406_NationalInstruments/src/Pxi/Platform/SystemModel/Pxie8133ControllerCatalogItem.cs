/*
 * Exports an embedded controller to the catalog with the Advanced access modifier. Its attributes
 * attach the hardware identifier, a Windows x64 tag, the connector module type and a context help
 * key. The static Name comes from CreatePxiPlatformName and is evaluated once per type. Ports
 * lists the port builders offered for this model.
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
    /// <summary>Catalog item for the NI PXIe-8133 embedded controller.</summary>
    [ExportItemToCatalog(typeof(Pxie8133ControllerCatalogItem), AccessModifier = CatalogAccessModifier.Advanced)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8133")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]    
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8133", "Model")]
    public class Pxie8133ControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// Qualified name for the <see cref="NationalInstruments.Pxi.Platform.SystemModel.Pxie8133ControllerCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8133");

        /// <summary>
        /// Being expression-bodied, this returns a newly built array on each access. The array
        /// holds Ethernet from GetEthernetWithInterfaceCount with 2 interfaces, then the inherited
        /// Usb, Gpib and Serial builders.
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

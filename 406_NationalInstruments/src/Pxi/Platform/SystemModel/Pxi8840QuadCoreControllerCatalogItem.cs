/*
 * Defines one embedded controller as a catalog item. The class attributes export it to the catalog
 * with no access modifier, so the attribute's default applies. They also give its vendor and model
 * identifier, a Windows x64 tag, its connector module type and a context help key. The static Name
 * is a platform-qualified name, built once at type initialization. Ports supplies the port
 * builders.
 */
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the NI PXI-8840 Quad-Core embedded controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8840QuadCoreControllerCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8840 Quad-Core")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]    
    [WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8840QuadCore", "Model")]
    public class Pxi8840QuadCoreControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// Qualified name for the <see cref="NationalInstruments.Pxi.Platform.SystemModel.Pxi8840QuadCoreControllerCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxi8840QuadCore");

        /// <summary>
        /// This is expression-bodied, so each read builds a new array of four builders: an Ethernet
        /// builder from GetEthernetWithInterfaceCount with a count of 2, then the inherited Usb,
        /// Gpib and Serial builders.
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

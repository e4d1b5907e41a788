/*
 * Registers an embedded PXIe controller model with the catalog under Legacy access, limited to
 * WindowsEmbedded platform support and tied to PxieControllerConnectorCatalogItem through module
 * metadata. Ports is built each time it is read: a new array holding Ethernet with one interface,
 * then Usb, Gpib and Serial in that order. Name is built once by CreatePxiPlatformName.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// The typeof argument names this class itself, so a copy made for another model needs it
    /// changed along with the identifier and help strings.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8106ControllerCatalogItem), AccessModifier = CatalogAccessModifier.Legacy)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8106")]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsEmbedded)]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8106", "Model")]
    public class Pxie8106ControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <inheritdoc/>
        private protected override System.Collections.Generic.IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new IPxiEmbeddedControllerPortBuilder[]
        {
            GetEthernetWithInterfaceCount(1),
            Usb,
            Gpib,
            Serial
        };

        /// <summary>
        /// Instance of <see cref="TypeCatalogItemName"/> for this catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8106");
    }
}

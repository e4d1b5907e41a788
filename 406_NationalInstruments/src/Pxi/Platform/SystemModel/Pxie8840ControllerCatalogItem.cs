/*
 * Registers the PXIe-8840 embedded controller in the catalog as a Windows x64 controller module
 * that fits the PXIe controller connector. It lists its ports for the inherited embedded
 * controller export base through the Ports override. The new modifier on Name hides the Name
 * member of the base class.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Describes a PXI embedded controller module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8840ControllerCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8840")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8840", "Model")]
    public class Pxie8840ControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// The formal name for the Pxie8840Controller catalog item.
        /// </summary>
        public static new readonly XName Name = CreatePxiPlatformName("Pxie8840");

        /// <summary>
        /// Builds four inherited port builders on every read, in this order: Ethernet with two
        /// interfaces, then USB, GPIB and serial.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new IPxiEmbeddedControllerPortBuilder[]
        {
            GetEthernetWithInterfaceCount(2),
            Usb,
            Gpib,
            Serial,
        };
    }
}

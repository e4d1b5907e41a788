/*
 * Declares the NI PXI-8119 embedded controller as two catalog items that share one hardware
 * identifier and one controller connector module. The items differ in their kind type argument,
 * operating system metadata ("NI-Linux x64" against "Windows x64"), catalog access modifier
 * (NoCatalog against NoContexts) and name factory (real-time against plain). The only member each
 * class writes itself is its port list. Everything else is declared through attributes on the
 * inherited embedded controller export base.
 */
using System.Collections.Generic;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Defines the NI PXI-8119 real-time embedded controller
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8119RTControllerCatalogItem), AccessModifier = CatalogAccessModifier.NoCatalog)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8119")]
    [WithPxiEmbeddedControllerMetadata("NI-Linux x64")]
    [WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8119Rt", "Model")]
    public class Pxi8119RTControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <summary>
        /// The name associated with the catalog item used in SystemLinkSigma.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = CreatePxiPlatformRealTimeName("Pxi8119Rt");

        /// <summary>
        /// A new array is built on each read of this property. It lists a two-interface Ethernet
        /// builder first, then the USB, GPIB and serial builders, and the Windows variant below
        /// declares this same set in the same order.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new[] { GetEthernetWithInterfaceCount(2), Usb, Gpib, Serial };
    }

    /// <summary>
    /// Defines the NI PXI-8119 embedded controller
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8119ControllerCatalogItem), AccessModifier = CatalogAccessModifier.NoContexts)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8119")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]
    [WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8119", "Model")]
    public class Pxi8119ControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// The name associated with the catalog item used in SystemLinkSigma.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = CreatePxiPlatformName("Pxi8119");

        /// <summary>
        /// This is the same port list as the real-time variant. The two items are told apart only
        /// by their attributes, kind argument and name, not by their ports.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new[] { GetEthernetWithInterfaceCount(2), Usb, Gpib, Serial };
    }
}

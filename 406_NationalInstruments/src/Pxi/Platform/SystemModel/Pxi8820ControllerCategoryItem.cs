using System.Collections.Generic;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Defines the NI PXI-8820 real-time embedded controller
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8820RTControllerCatalogItem), AccessModifier = CatalogAccessModifier.NoCatalog)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8820")]
    [WithPxiEmbeddedControllerMetadata("NI-Linux x64")]
    [WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8820Rt", "Model")]
    public class Pxi8820RTControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <summary>
        /// The name associated with the catalog item used in SystemLinkSigma.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = CreatePxiPlatformRealTimeName("Pxi8820Rt");

        /// <summary>
        /// The 8820 has one Ethernet interface and no GPIB, unlike the 8840 and 8119. The desktop
        /// 8820 below repeats this exact list, so the two should change together.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new[] { GetEthernetWithInterfaceCount(1), Usb, Serial };
    }

    /// <summary>
    /// Defines the NI PXI-8820 embedded controller
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8820ControllerCatalogItem), AccessModifier = CatalogAccessModifier.NoContexts)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8820")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]
    [WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8820", "Model")]
    public class Pxi8820ControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// The name associated with the catalog item used in SystemLinkSigma.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = CreatePxiPlatformName("Pxi8820");

        /// <summary>
        /// This mirrors the real-time 8820 port list: one Ethernet interface, USB and serial.
        /// Unlike the 8840 desktop item, this one is exported with NoContexts rather than to the
        /// full catalog.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new[] { GetEthernetWithInterfaceCount(1), Usb, Serial };
    }
}

using System.Collections.Generic;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Defines the NI PXI-8840 real-time embedded controller
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8840QuadCoreRTControllerCatalogItem), AccessModifier = CatalogAccessModifier.NoCatalog)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8840 Quad-Core")]
    [WithPxiEmbeddedControllerMetadata("NI-Linux x64")]
    [WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8840QuadCoreRt", "Model")]
    public class Pxi8840QuadCoreRTControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <summary>
        /// The name associated with the catalog item used in SystemLinkSigma.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = CreatePxiPlatformRealTimeName("Pxi8840QuadCoreRt");

        /// <summary>
        /// The real-time and desktop variants of this controller list the same ports in the same
        /// order: Ethernet with two interfaces, then USB, GPIB and serial. If one list changes,
        /// check whether the sibling classes below must change with it.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new[] { GetEthernetWithInterfaceCount(2), Usb, Gpib, Serial };
    }

    /// <summary>
    /// Defines the NI PXI-8840 embedded controller
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8840ControllerCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8840")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]
    [WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8840", "Model")]
    public class Pxi8840ControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// The name associated with the catalog item used in SystemLinkSigma.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = CreatePxiPlatformName("Pxi8840");

        /// <summary>
        /// This list matches the real-time 8840 variants. Only the operating-system metadata, the
        /// name and the catalog visibility differ between them.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new[] { GetEthernetWithInterfaceCount(2), Usb, Gpib, Serial };
    }

    /// <summary>
    /// Defines the NI PXI-8840 real-time embedded controller
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8840RTControllerCatalogItem), AccessModifier = CatalogAccessModifier.NoCatalog)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8840")]
    [WithPxiEmbeddedControllerMetadata("NI-Linux x64")]
    [WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8840Rt", "Model")]
    public class Pxi8840RTControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <summary>
        /// The name associated with the catalog item used in SystemLinkSigma.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = CreatePxiPlatformRealTimeName("Pxi8840Rt");

        /// <summary>
        /// This variant shares its hardware identifier with the desktop 8840 and differs in the
        /// operating system it reports. Its port list is kept the same as that of the desktop
        /// class.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new[] { GetEthernetWithInterfaceCount(2), Usb, Gpib, Serial };
    }
}

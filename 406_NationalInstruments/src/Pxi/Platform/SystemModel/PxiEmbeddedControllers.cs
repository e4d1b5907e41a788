/*
 * Registers a fixed set of PXI and PXIe embedded controller models as catalog items, each
 * described by attributes for hardware identity, support level, connector module and help topic.
 * Every class inherits its behavior from a shared generic export base and adds only two things: a
 * static XName built by one of two base helpers, and a Ports list of port builders. Each real-time
 * variant shares a hardware identifier with a non-real-time twin. It differs in its kind type
 * argument, its name helper and an extra detection attribute. No class holds instance state, so
 * nothing here depends on call order.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// The PXIe-8101 is exported with restricted catalog access and platform-level support, unlike
    /// the 88xx entries, which are unrestricted targets. Its connector module is the PXIe
    /// controller connector, which it shares with every other PXIe entry.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8101ControllerCatalogItem), AccessModifier = CatalogAccessModifier.Restricted)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8101")]
    [WithPlatformSupportMetadata(PlatformSupportType.PlatformSupport)]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8101")]
    public class Pxie8101ControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// The new modifier hides the base class Name, so code reading
        /// Pxie8101ControllerCatalogItem.Name gets this value, while code typed against the base
        /// sees the base member instead.
        /// </summary>
        public new static readonly XName Name = CreatePxiPlatformName("Pxie8101");

        /// <summary>
        /// Lists this controller's ports as builders by overriding the base hook; private protected
        /// limits overriding to derived types in the same assembly.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports
        {
            get
            {
                // A fresh three-element array is built on every get: one Ethernet builder set for
                // a single interface, plus the base Usb and Serial builders. It has no Gpib, which
                // only the PXI-81xx entries below include.
                return new[]
                {
                    GetEthernetWithInterfaceCount(1),
                    Usb,
                    Serial
                };
            }
        }
    }

    /// <summary>
    /// Follows the PXIe-8101 metadata pattern, restricted and at platform support level, and
    /// differs only in the hardware identifier and help topic.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8100ControllerCatalogItem), AccessModifier = CatalogAccessModifier.Restricted)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8100")]
    [WithPlatformSupportMetadata(PlatformSupportType.PlatformSupport)]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8100")]
    public class Pxie8100ControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// Hides the base Name with an identifier produced by the non-real-time name helper.
        /// </summary>
        public new static readonly XName Name = CreatePxiPlatformName("Pxie8100");

        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports
        {
            get
            {
                // Same port set as the PXIe-8101: one Ethernet interface, USB and serial, rebuilt
                // as a new array each time the property is read.
                return new[]
                {
                    GetEthernetWithInterfaceCount(1),
                    Usb,
                    Serial
                };
            }
        }
    }

    /// <summary>
    /// Exported without a restricted access modifier and marked as target support. The two
    /// associated package attributes tie the entry to the platform services package and its runtime
    /// at the stated version.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8822ControllerCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "22.5")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "22.5")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8822")]
    [WithPlatformSupportMetadata(PlatformSupportType.TargetSupport)]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8822")]
    public class Pxie8822ControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// This entry shares its hardware identifier with Pxie8822RTControllerCatalogItem. Their
        /// Names differ both in the string passed and in the helper used to build it.
        /// </summary>
        public new static readonly XName Name = CreatePxiPlatformName("Pxie8822");

        /// <summary>
        /// Hands the whole port list to the base helper and passes only the Ethernet interface
        /// count. Which ports this yields is decided in the base class, not here.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => GetAllPortsWithEthernetInterfaceCount(1);
    }

    /// <summary>
    /// Real-time counterpart of the PXIe-8822. It adds a Gosstdiscover hardware detection
    /// attribute, uses RtTargetSupport and its own help topic, and binds the base to
    /// PxiRealTimeEmbeddedControllerKind rather than PxiEmbeddedControllerKind.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8822RTControllerCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "22.5")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "22.5")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8822")]
    [WithHardwareDetectionMetadata(HardwareDetection.Gosstdiscover)]
    [WithPlatformSupportMetadata(PlatformSupportType.RtTargetSupport)]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8822Rt")]
    public class Pxie8822RTControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <summary>
        /// Built with the real-time name helper from a string ending in Rt, which keeps it apart
        /// from the Pxie8822 name of the non-real-time entry.
        /// </summary>
        public new static readonly XName Name = CreatePxiPlatformRealTimeName("Pxie8822Rt");

        /// <summary>
        /// Makes the same helper call with the same count of 1 as the non-real-time 8822.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => GetAllPortsWithEthernetInterfaceCount(1);
    }

    /// <summary>
    /// The PXIe-8842 follows the 8822 metadata pattern exactly, changing only the hardware
    /// identifier and help topic.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8842ControllerCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "22.5")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "22.5")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8842")]
    [WithPlatformSupportMetadata(PlatformSupportType.TargetSupport)]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8842")]
    public class Pxie8842ControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        public new static readonly XName Name = CreatePxiPlatformName("Pxie8842");

        /// <summary>
        /// Passes 2 rather than 1, which is the only difference in port configuration from the 8822
        /// entries; the 8862 entries below also pass 2.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => GetAllPortsWithEthernetInterfaceCount(2);
    }

    /// <summary>
    /// Real-time variant of the PXIe-8842, with the same Gosstdiscover detection, RtTargetSupport
    /// level and real-time kind type argument as the other Rt entries.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8842RTControllerCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "22.5")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "22.5")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8842")]
    [WithHardwareDetectionMetadata(HardwareDetection.Gosstdiscover)]
    [WithPlatformSupportMetadata(PlatformSupportType.RtTargetSupport)]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8842Rt")]
    public class Pxie8842RTControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <summary>
        /// Real-time name for the 8842, kept distinct from the Pxie8842 name above by both the
        /// string and the helper.
        /// </summary>
        public new static readonly XName Name = CreatePxiPlatformRealTimeName("Pxie8842Rt");

        /// <summary>
        /// Keeps the two-interface count of the non-real-time 8842.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => GetAllPortsWithEthernetInterfaceCount(2);

    }

    /// <summary>
    /// PXIe-8862 entry with the same unrestricted, target-support metadata and package associations
    /// as the 8822 and 8842.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8862ControllerCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "22.5")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "22.5")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8862")]
    [WithPlatformSupportMetadata(PlatformSupportType.TargetSupport)]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8862")]
    public class Pxie8862ControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        public new static readonly XName Name = CreatePxiPlatformName("Pxie8862");

        /// <summary>
        /// Two Ethernet interfaces, the same count as the 8842 entries.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => GetAllPortsWithEthernetInterfaceCount(2);
    }

    /// <summary>
    /// Real-time variant of the PXIe-8862, following the pattern of the other two Rt entries.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8862RTControllerCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "22.5")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "22.5")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8862")]
    [WithHardwareDetectionMetadata(HardwareDetection.Gosstdiscover)]
    [WithPlatformSupportMetadata(PlatformSupportType.RtTargetSupport)]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8862Rt")]
    public class Pxie8862RTControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiRealTimeEmbeddedControllerKind>
    {
        /// <summary>
        /// Real-time name for the 8862, built from a string ending in Rt.
        /// </summary>
        public new static readonly XName Name = CreatePxiPlatformRealTimeName("Pxie8862Rt");

        /// <summary>
        /// Matches the two-interface count of the non-real-time 8862.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => GetAllPortsWithEthernetInterfaceCount(2);
    }

    /// <summary>
    /// First of the PXI, not PXIe, controllers. It is restricted and at platform support level like
    /// the PXIe-8100 and PXIe-8101, but its module metadata points to
    /// Pxi1ControllerConnectorCatalogItem instead of the PXIe connector.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8115ControllerCatalogItem), AccessModifier = CatalogAccessModifier.Restricted)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8115")]
    [WithPlatformSupportMetadata(PlatformSupportType.PlatformSupport)]
    [WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8115")]
    public class Pxi8115ControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// Name from the non-real-time helper; no PXI entry among these classes has a real-time
        /// counterpart.
        /// </summary>
        public new static readonly XName Name = CreatePxiPlatformName("Pxi8115");

        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports
        {
            get
            {
                // Four builders: one Ethernet interface, USB, GPIB and serial. GPIB appears only
                // in the PXI entries, never in a PXIe entry.
                return new[]
                {
                    GetEthernetWithInterfaceCount(1),
                    Usb,
                    Gpib,
                    Serial
                };
            }
        }
    }

    [ExportItemToCatalog(typeof(Pxi8110ControllerCatalogItem), AccessModifier = CatalogAccessModifier.Restricted)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8110")]
    [WithPlatformSupportMetadata(PlatformSupportType.PlatformSupport)]
    [WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8110")]
    public class Pxi8110ControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// Hides the base Name for the PXI-8110.
        /// </summary>
        public new static readonly XName Name = CreatePxiPlatformName("Pxi8110");

        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports
        {
            get
            {
                // Same four ports as the PXI-8115, with a single Ethernet interface.
                return new[]
                {
                    GetEthernetWithInterfaceCount(1),
                    Usb,
                    Gpib,
                    Serial
                };
            }
        }
    }

    /// <summary>
    /// PXI-8109 entry, with the same restricted platform-support metadata and PXI connector module
    /// as the other PXI controllers.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8109ControllerCatalogItem), AccessModifier = CatalogAccessModifier.Restricted)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8109")]
    [WithPlatformSupportMetadata(PlatformSupportType.PlatformSupport)]
    [WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8109")]
    public class Pxi8109ControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        public new static readonly XName Name = CreatePxiPlatformName("Pxi8109");

        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports
        {
            get
            {
                // Among the PXI entries, only this one asks the Ethernet builder for two
                // interfaces. Its GPIB, USB and serial builders match the PXI-8115 and PXI-8110.
                return new[]
                {
                    GetEthernetWithInterfaceCount(2),
                    Usb,
                    Gpib,
                    Serial
                };
            }
        }
    }

    [ExportItemToCatalog(typeof(Pxi8108ControllerCatalogItem), AccessModifier = CatalogAccessModifier.Restricted)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8108")]
    [WithPlatformSupportMetadata(PlatformSupportType.PlatformSupport)]
    [WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8108")]
    public class Pxi8108ControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// Hides the base Name for the PXI-8108.
        /// </summary>
        public new static readonly XName Name = CreatePxiPlatformName("Pxi8108");

        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports
        {
            get
            {
                // Back to a single Ethernet interface; otherwise the port set is the same as for
                // the PXI-8115, PXI-8110 and PXI-8109.
                return new[]
                {
                    GetEthernetWithInterfaceCount(1),
                    Usb,
                    Gpib,
                    Serial
                };
            }
        }
    }
}

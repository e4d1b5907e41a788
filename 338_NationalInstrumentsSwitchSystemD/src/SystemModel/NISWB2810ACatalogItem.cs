using System.Xml.Linq;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// Provides a catalog item entry for an NI SWB2810.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2810ACatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2810A", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 29811)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2810ACatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2810A", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The A and B items differ only in name and subProductId. They share the same topology
            // and a slot count of 1.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2810, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2810.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2810BCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2810B", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 29963)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2810BCatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2810B", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // This uses the SWB2810 topology, the same one as NISWB2810A. Only its subProductId,
            // 29963, tells it apart.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2810, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2811.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2811ACatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2811A", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 29812)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2811ACatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2811A", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The 2811 topology is 8 rows by 21 columns, 1-wire, and takes a single slot.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2811, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2811.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2811BCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2811B", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 29965)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2811BCatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2811B", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2811, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2812.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2812ACatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2812A", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 30073)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2812ACatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2812A", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The 2812 topology is 16 rows by 9 columns, 1-wire.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2812, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2812.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2812BCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2812B", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 30074)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2812BCatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2812B", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2812, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2813.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2813ACatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2813A", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 30076)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2813ACatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2813A", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The 2813 topology is 4 rows by 21 columns, 2-wire, and still takes one slot.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2813, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2813.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2813BCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2813B", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 30077)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2813BCatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2813B", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2813, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2814.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2814ACatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2814A", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 30079)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2814ACatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2814A", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The 2814 topology is 8 rows by 9 columns, 2-wire.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2814, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2814.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2814BCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2814B", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 30080)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2814BCatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2814B", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2814, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2815.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2815ACatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2815A", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 29813)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2815ACatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2815A", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The 2815 topology is 4 rows by 86 columns, 1-wire.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2815, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2815.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2815BCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2815B", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 29966)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2815BCatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2815B", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2815, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2816.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2816ACatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2816A", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 29814)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2816ACatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2816A", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The 2816 topology is 8 rows by 46 columns, 1-wire.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2816, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2816.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2816BCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2816B", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 29967)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2816BCatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2816B", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2816, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2817.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2817ACatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2817A", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 30082)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2817ACatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2817A", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The 2817 topology is 16 rows by 22 columns, 1-wire.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2817, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2817.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2817BCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2817B", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 30083)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    public class NISWB2817BCatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2817B", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2817, 1);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2833.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2833ACatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2833A", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 30085)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    [WithModuleMetadata(2)]
    public class NISWB2833ACatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// This name is the item's key in the catalog, so it must stay unique across all the items
        /// in this namespace.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2833A", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The slot count of 2 here matches the WithModule(2) attribute on this class. Keep the
            // two in step when either one changes.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2833, 2);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2833.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2833BCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2833B", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 30086)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    [WithModuleMetadata(2)]
    public class NISWB2833BCatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2833B", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // This also uses 2 slots, matching its WithModule(2) attribute, and shares the SWB2833
            // topology with NISWB2833A.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2833, 2);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2834.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2834ACatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2834A", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 30088)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    [WithModuleMetadata(2)]
    public class NISWB2834ACatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2834A", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The 2834 cards take 2 slots, matching WithModule(2). Their topology is 8 rows by 34
            // columns, 2-wire.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2834, 2);
        }
    }

    /// <summary>
    /// Provides a catalog item entry for an NI SWB2834.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2834BCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI 2834B", busType: HardwareIdentifier.SwitchBlockDeviceBusType, vendorId: 4243, productId: 30089)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithPlatformSupportMetadata(PlatformSupportType.Native)]
    [WithModuleMetadata(2)]
    public class NISWB2834BCatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        /// <summary>
        /// Unique name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISWB2834B", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // This mirrors NISWB2834A, using 2 slots and the same shared SWB2834 topology. Only
            // its name and subProductId, 30089, differ.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2834, 2);
        }
    }
}

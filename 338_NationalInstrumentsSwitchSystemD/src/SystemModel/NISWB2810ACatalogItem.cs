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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2810A", vendorId: 4243, productId: 15, subProductId: 29811)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2810B", vendorId: 4243, productId: 15, subProductId: 29963)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2811A", vendorId: 4243, productId: 15, subProductId: 29812)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2811B", vendorId: 4243, productId: 15, subProductId: 29965)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2812A", vendorId: 4243, productId: 15, subProductId: 30073)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2812B", vendorId: 4243, productId: 15, subProductId: 30074)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2813A", vendorId: 4243, productId: 15, subProductId: 30076)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2813B", vendorId: 4243, productId: 15, subProductId: 30077)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2814A", vendorId: 4243, productId: 15, subProductId: 30079)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2814B", vendorId: 4243, productId: 15, subProductId: 30080)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2815A", vendorId: 4243, productId: 15, subProductId: 29813)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2815B", vendorId: 4243, productId: 15, subProductId: 29966)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2816A", vendorId: 4243, productId: 15, subProductId: 29814)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2816B", vendorId: 4243, productId: 15, subProductId: 29967)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2817A", vendorId: 4243, productId: 15, subProductId: 30082)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2817B", vendorId: 4243, productId: 15, subProductId: 30083)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2833A", vendorId: 4243, productId: 15, subProductId: 30085)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
    [WithModule(2)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2833B", vendorId: 4243, productId: 15, subProductId: 30086)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
    [WithModule(2)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2834A", vendorId: 4243, productId: 15, subProductId: 30088)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
    [WithModule(2)]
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
    [WithHardwareIdentifier(vendorName: "National Instruments", hardwareName: "NI 2834B", vendorId: 4243, productId: 15, subProductId: 30089)]
    [WithHardwareDetection(HardwareDetection.NotDetectable)]
    [WithPlatformSupport(PlatformSupportType.Native)]
    [WithModule(2)]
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

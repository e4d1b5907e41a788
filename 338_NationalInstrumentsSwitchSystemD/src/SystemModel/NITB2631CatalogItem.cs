#pragma warning disable 1591

using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// Every class repeats the same vendor string and the same first two numbers in
    /// WithHardwareIdentifierMetadata. Only the model string and the last number change from one
    /// block to the next, so a copied entry needs both updated, along with the accessory string,
    /// Name and the CreateRoot identifier.
    /// </summary>
    [ExportItemToCatalog(typeof(NITB2631CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2631", 13, 4243, 2631)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2631")]
    public class NITB2631CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        /// <summary>
        /// Every item uses the same XML namespace for Name. Only the local name differs, and here
        /// it matches the identifier passed to CreateRoot.
        /// </summary>
        public static readonly XName Name = XName.Get("NITB2631", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Build returns nothing and works only through the builder argument. The same builder goes
        /// to the accessory helper and to the SwitchTopologyHelper constructor, so both steps act
        /// on one builder instance.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // CreateRoot takes the module kind's name, the localized caption and the model
            // identifier. The root it returns is the node the topology step below writes its
            // properties onto.
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2631");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // This block gets two topologies from PXI2530Topology, a one-wire 4x32 and a two-wire
            // 4x16 matrix. Of the eighteen entries here, only this one and TB-2645 pass more than
            // one.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2530Topology.OneWire4x32Matrix, PXI2530Topology.TwoWire4x16Matrix);
        }
    }

    /// <summary>
    /// TB-2632 follows the same pattern as TB-2631 and draws on the same PXI2530Topology family,
    /// but it registers a single topology.
    /// </summary>
    [ExportItemToCatalog(typeof(NITB2632CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2632", 13, 4243, 2632)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2632")]
    public class NITB2632CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2632", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2632");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // Only the one-wire 8x16 matrix is attached here, so this terminal block offers one
            // topology choice where TB-2631 offers two.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2530Topology.OneWire8x16Matrix);
        }
    }

    /// <summary>
    /// TB-2633 is the only entry in this group that takes its topology from PXI2533Topology.
    /// </summary>
    [ExportItemToCatalog(typeof(NITB2633CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2633", 13, 4243, 29515)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2633")]
    public class NITB2633CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2633", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2633");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // The single topology passed is the one-wire 4x64 matrix, so the root gets exactly one
            // topology property set from the helper.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2533Topology.OneWire4x64Matrix);
        }
    }

    /// <summary>
    /// TB-2634 is the first of three entries whose topology comes from PXI2529Topology. The other
    /// two are TB-2635 and TB-2636.
    /// </summary>
    [ExportItemToCatalog(typeof(NITB2634CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2634", 13, 4243, 28824)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2634")]
    public class NITB2634CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2634", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2634");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // TwoWireSingle4x32Matrix is also the value TB-2636 passes, so changing what this
            // member means in PXI2529Topology affects both catalog entries.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2529Topology.TwoWireSingle4x32Matrix);
        }
    }

    [ExportItemToCatalog(typeof(NITB2635CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2635", 13, 4243, 28823)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2635")]
    public class NITB2635CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2635", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2635");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // TB-2635 uses the 8x16 variant of the two-wire single matrix, where its
            // PXI2529Topology neighbours pass the 4x32 variant.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2529Topology.TwoWireSingle8x16Matrix);
        }
    }

    [ExportItemToCatalog(typeof(NITB2636CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2636", 13, 4243, 29549)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2636")]
    public class NITB2636CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        /// <summary>
        /// As in every entry, the local name in Name is the same string later given to CreateRoot,
        /// here NITB2636.
        /// </summary>
        public static readonly XName Name = XName.Get("NITB2636", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2636");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // This passes the same PXI2529Topology member as TB-2634, so the two blocks end up
            // with the same topology property on their roots.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2529Topology.TwoWireSingle4x32Matrix);
        }
    }

    /// <summary>
    /// TB-2637 is the only entry here that uses PXI2534Topology.
    /// </summary>
    [ExportItemToCatalog(typeof(NITB2637CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2637", 13, 4243, 29516)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2637")]
    public class NITB2637CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2637", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2637");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // The one-wire 8x32 matrix is attached as this block's only topology.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2534Topology.OneWire8x32Matrix);
        }
    }

    /// <summary>
    /// TB-2640 opens the largest run in this group. TB-2640 through TB-2646, seven entries in all,
    /// each take their topology from PXI2532Topology.
    /// </summary>
    [ExportItemToCatalog(typeof(NITB2640CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2640", 13, 4243, 28935)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2640")]
    public class NITB2640CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2640", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2640");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // The one-wire 4x128 matrix is this block's only topology. TB-2648 passes a member of
            // the same name, but from PXI2531Topology, so the two values come from different
            // types.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2532Topology.OneWire4x128Matrix);
        }
    }

    [ExportItemToCatalog(typeof(NITB2641CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2641", 13, 4243, 28936)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2641")]
    public class NITB2641CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2641", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2641");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // TB-2641 attaches the one-wire 8x64 matrix from PXI2532Topology. TB-2650 passes a
            // member with that name taken from PXI2531Topology instead.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2532Topology.OneWire8x64Matrix);
        }
    }

    [ExportItemToCatalog(typeof(NITB2642CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2642", 13, 4243, 29120)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2642")]
    public class NITB2642CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2642", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2642");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // The one-wire 16x32 matrix is the single topology registered for TB-2642.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2532Topology.OneWire16x32Matrix);
        }
    }

    [ExportItemToCatalog(typeof(NITB2643CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2643", 13, 4243, 29002)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2643")]
    public class NITB2643CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2643", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2643");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // TB-2643 is the first of the PXI2532Topology entries to pass a two-wire matrix, here
            // the 4x64 variant.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2532Topology.TwoWire4x64Matrix);
        }
    }

    [ExportItemToCatalog(typeof(NITB2644CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2644", 13, 4243, 29003)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2644")]
    public class NITB2644CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2644", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2644");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // TB-2644 attaches the two-wire 8x32 matrix as its only topology.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2532Topology.TwoWire8x32Matrix);
        }
    }

    [ExportItemToCatalog(typeof(NITB2645CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2645", 13, 4243, 29121)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2645")]
    public class NITB2645CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2645", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2645");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // This is the second block given two topologies, a one-wire dual 16x16 and a two-wire
            // 16x16 matrix from PXI2532Topology. The helper receives them in this order.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2532Topology.OneWireDual16x16Matrix, PXI2532Topology.TwoWire16x16Matrix);
        }
    }

    [ExportItemToCatalog(typeof(NITB2646CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2646", 13, 4243, 30154)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2646B")]
    public class NITB2646CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        /// <summary>
        /// Name and the CreateRoot identifier both use NITB2646 as the local name, in line with the
        /// other entries.
        /// </summary>
        public static readonly XName Name = XName.Get("NITB2646", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2646");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // The one-wire quad 4x32 matrix is TB-2646's only topology, and this is the last entry
            // drawing on PXI2532Topology.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2532Topology.OneWireQuad4x32Matrix);
        }
    }

    /// <summary>
    /// TB-2648 begins the final run of three entries, TB-2648 through TB-2650, each taking its
    /// topology from PXI2531Topology.
    /// </summary>
    [ExportItemToCatalog(typeof(NITB2648CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2648", 13, 4243, 29884)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2648")]
    public class NITB2648CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2648", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2648");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // This passes PXI2531Topology.OneWire4x128Matrix, not the PXI2532Topology member of
            // the same name that TB-2640 uses.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2531Topology.OneWire4x128Matrix);
        }
    }

    [ExportItemToCatalog(typeof(NITB2649CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2649", 13, 4243, 29885)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2649")]
    public class NITB2649CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2649", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2649");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // TB-2649 attaches the one-wire dual 4x64 matrix, the only dual topology among the
            // PXI2531Topology entries.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2531Topology.OneWireDual4x64Matrix);
        }
    }

    [ExportItemToCatalog(typeof(NITB2650CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2650", 13, 4243, 29886)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata("NITB2650")]
    public class NITB2650CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2650", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2650");

            SwitchTopologyHelper switchHelper = new SwitchTopologyHelper(builder);
            // This is the last catalog item in the group. It registers the one-wire 8x64 matrix
            // from PXI2531Topology, so a new block added after it would follow the same two steps,
            // CreateRoot and then the topology call.
            switchHelper.AddTopologyPropertiesForTerminalBlock(root, PXI2531Topology.OneWire8x64Matrix);
        }
    }
}
#pragma warning restore 1591

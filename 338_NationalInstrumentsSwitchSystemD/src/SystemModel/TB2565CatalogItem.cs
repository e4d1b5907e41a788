/*
 * Registers terminal block accessories in the catalog, each created as a root of the switch
 * accessory kind through the accessory high-level helper. Every block except TB-2565 then lists
 * the topologies it supports through AddTopologyPropertiesForTerminalBlock. That method stores the
 * list without choosing a configured topology, so argument order sets no default here. When such a
 * block is among a switch device's descendant content, GetTopologyOptions narrows the device's own
 * options to the entries both lists share, so an option missing here disappears from that device's
 * choices.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// Only vendor and model strings are given here, with no numeric identifiers, and Build
    /// attaches no topology list; since GetTopologyOptions reads the list with TryGetValue, this
    /// block leaves a device's options unchanged.
    /// </summary>
    [ExportItemToCatalog(typeof(NITB2565CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2565")]
    [WithHardwareDetectionMetadata(HardwareDetection.DeviceEnumeration)]
    [WithAccessoryMetadata("NITB2565")]
    public class NITB2565CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        /// <summary>
        /// Each Name is an XName in the plug-in namespace whose local part matches the string
        /// passed to CreateRoot for the same block.
        /// </summary>
        public static readonly XName Name = XName.Get("NITB2565", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);

        public void Build(ICatalogItemBuilder builder)
        {
            //Open Terminal Block
            builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2565");
        }
    }
    /// <summary>
    /// Detection is DeviceEnumeration for these blocks, unlike the PXI Express module items, which
    /// declare None.
    /// </summary>
    [ExportItemToCatalog(typeof(NITB2605CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2605", 13, 0x1093, 0x711D)]
    [WithHardwareDetectionMetadata(HardwareDetection.DeviceEnumeration)]
    [WithAccessoryMetadata("NITB2605")]
    public class NITB2605CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2605", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);

        //2-Wire 24x1 Multiplexer, 4-Wire 12x1 Multiplexer, Dual 12x1 Multiplexer, 2-Wire Quad 6x1, 1-Wire 48x1 Multiplexer, 1-Wire 48x1 Amplified Multiplexer
        //2-Wire 24x1 Multiplexer, 4-Wire 12x1 Multiplexer, Dual 12x1 Multiplexer, 2-Wire Quad 6x1, 1-Wire 48x1 Multiplexer
        public void Build(ICatalogItemBuilder builder)
        {
            //Open Terminal Block
            IProcess blockDevice = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2605");

            SwitchTopologyHelper topologyPopulator = new SwitchTopologyHelper(builder);

            // The list mixes two topology sets, PXI2501Topology and PXI2503Topology; after
            // intersection, a device keeps only those of its own options that equal an entry here.
            topologyPopulator.AddTopologyPropertiesForTerminalBlock(blockDevice,
                PXI2501Topology.OneWire48x1Multiplexer,
                PXI2501Topology.OneWire48x1AmplifiedMultiplexer,
                PXI2501Topology.TwoWire24x1Multiplexer,
                PXI2501Topology.TwoWire24x1AmplifiedMultiplexer,
                PXI2501Topology.TwoWireDual12x1Multiplexer,
                PXI2501Topology.TwoWireQuad6x1Multiplexer,
                PXI2501Topology.FourWire12x1Multiplexer,
                PXI2503Topology.OneWire48x1Multiplexer,
                PXI2503Topology.TwoWire24x1Multiplexer,
                PXI2503Topology.TwoWireDual12x1Multiplexer,
                PXI2503Topology.TwoWireQuad6x1Multiplexer,
                PXI2503Topology.FourWire12x1Multiplexer
            );
        }
    }

    [ExportItemToCatalog(typeof(NITB2606CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2606", 13, 0x1093, 0x711E)]
    [WithHardwareDetectionMetadata(HardwareDetection.DeviceEnumeration)]
    [WithAccessoryMetadata("NITB2606")]
    public class NITB2606CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2606", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);

        //2-Wire 4x6 Matrix
        public void Build(ICatalogItemBuilder builder)
        {
            //Open TB
            IProcess blockDevice = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2606");

            SwitchTopologyHelper topologyPopulator = new SwitchTopologyHelper(builder);

            // As with TB-2605, one matrix option comes from each set, so either set's matrix can
            // survive the intersection if the device offers it.
            topologyPopulator.AddTopologyPropertiesForTerminalBlock(blockDevice,
                PXI2501Topology.TwoWire4x6Matrix,
                PXI2503Topology.TwoWire4x6Matrix
            );
        }
    }

    [ExportItemToCatalog(typeof(NITB2627CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2627", 13, 0x1093, 0x72A5)]
    [WithHardwareDetectionMetadata(HardwareDetection.DeviceEnumeration)]
    [WithAccessoryMetadata("NITB2627")]
    public class NITB2627CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2627", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);

        public void Build(ICatalogItemBuilder builder)
        {
            //Open TB
            IProcess blockDevice = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2627");

            SwitchTopologyHelper topologyPopulator = new SwitchTopologyHelper(builder);
         
            // Independent is listed alongside the multiplexer layouts, so a device offering that
            // mode keeps it when this block is among its descendants.
            topologyPopulator.AddTopologyPropertiesForTerminalBlock(blockDevice,
                PXI2527Topology.OneWire64x1Multiplexer,
                PXI2527Topology.OneWireDual32x1Multiplexer,
                PXI2527Topology.TwoWire32x1Multiplexer,
                PXI2527Topology.TwoWireDual16x1Multiplexer,
                PXI2527Topology.FourWire16x1Multiplexer,
                PXI2527Topology.Independent
            );
        }
    }

    [ExportItemToCatalog(typeof(NITB2630CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2630", 13, 0x1093, 0x0A46)]
    [WithHardwareDetectionMetadata(HardwareDetection.DeviceEnumeration)]
    [WithAccessoryMetadata("NITB2630")]
    public class NITB2630CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2630", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);

        //Four Wire 32x1 Multiplexer, Dual 64x1 Multiplexer, Quad 32x1 Multiplexer, One Wire 128x1 Multiplexer, Two Wire 64x1 Multiplexer,
        //OneWire Octal 16x1 Multiplexer, OneWire Quad 32x1 Multiplexer, TwoWire Dual 32x1 Multiplexer, TwoWire Quad 16x1 Multiplexer,
        //FourWire Dual 16x1 Multiplexer
        public void Build(ICatalogItemBuilder builder)
        {
            IProcess blockModule = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(SwitchAccessoryModuleKind.Name, LocalizedStrings.Terminal_Block, "NITB2630");

            SwitchTopologyHelper topologyPopulator = new SwitchTopologyHelper(builder);

            // All nine options come from the single PXI2530Topology set; blockModule plays the
            // same role that blockDevice plays in the classes above.
            topologyPopulator.AddTopologyPropertiesForTerminalBlock(blockModule,
                PXI2530Topology.OneWire128x1Multiplexer,
                PXI2530Topology.OneWireDual64x1Multiplexer,
                PXI2530Topology.TwoWire64x1Multiplexer,
                PXI2530Topology.FourWire32x1Multiplexer,
                PXI2530Topology.OneWireOctal16x1Multiplexer,
                PXI2530Topology.OneWireQuad32x1Multiplexer,
                PXI2530Topology.TwoWireDual32x1Multiplexer,
                PXI2530Topology.TwoWireQuad16x1Multiplexer,
                PXI2530Topology.FourWireDual16x1Multiplexer
            );
        }
    }

}

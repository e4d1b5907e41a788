/*
 * Registers a terminal-block accessory in the system-model catalog through its class attributes.
 * Build creates the accessory root and then passes it, with five two-wire multiplexer options from
 * PXI2576Topology, to the topology helper in a single call.
 */
using System.Xml.Linq;
using NationalInstruments.Restricted.Switch.SystemDesign;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(NITB2676CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2676", 13, 4243, 29176)]
    [WithHardwareDetectionMetadata(HardwareDetection.RequiredIfPackaged)]
    [WithAccessoryMetadata("NITB2676")]
    public class NITB2676CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        /// <summary>
        /// XName instances are atomized, so this field and any XName built from the same local name
        /// and namespace are one object. The local name repeats the string passed to CreateRoot.
        /// </summary>
        public static readonly XName Name = XName.Get("NITB2676", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IProcess root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                SwitchAccessoryModuleKind.Name,
                LocalizedStrings.Terminal_Block,
                "NITB2676");

            SwitchTopologyHelper helper = new SwitchTopologyHelper(builder);
            // The five options split the same count in different ways: 64x1, 2x32, 8x8, 4x16 and
            // 16x4 each multiply to 64. Removing an argument drops that layout from this block.
            helper.AddTopologyPropertiesForTerminalBlock(
                root,
                PXI2576Topology.TwoWire64x1Multiplexer,
                PXI2576Topology.TwoWireDual32x1Multiplexer,
                PXI2576Topology.TwoWireOctal8x1Multiplexer,
                PXI2576Topology.TwoWireQuad16x1Multiplexer,
                PXI2576Topology.TwoWireSixteen4x1Multiplexer);
        }
    }
}

/*
 * Registers one terminal-block accessory in the system-model catalog. The class attributes carry
 * its identifier, detection and accessory metadata. Build creates the accessory root and then
 * attaches a single topology option to it, the dual 8x32 one-wire matrix from PXI2531Topology.
 */
using System.Xml.Linq;
using NationalInstruments.Restricted.Switch.SystemDesign;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(NITB2651CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2651", 13, 4243, 29887)]
    [WithHardwareDetectionMetadata(HardwareDetection.RequiredIfPackaged)]
    [WithAccessoryMetadata("NITB2651")]
    public class NITB2651CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        public static readonly XName Name = XName.Get("NITB2651", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IProcess root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                SwitchAccessoryModuleKind.Name,
                LocalizedStrings.Terminal_Block,
                "NITB2651");

            SwitchTopologyHelper helper = new SwitchTopologyHelper(builder);
            // The root from CreateRoot must exist first because it is passed in here. The option's
            // Value, "2531/1-Wire Dual 8x32 Matrix", is what ties this block to that layout, not
            // its display text.
            helper.AddTopologyPropertiesForTerminalBlock(root, PXI2531Topology.OneWireDual8x32Matrix);
        }
    }
}

/*
 * Registers a terminal-block accessory in the system-model catalog through its class attributes.
 * Build first creates the accessory root, then hands that root and two PXI2566Topology options,
 * 16-SPDT and 8-DPDT, to the topology helper in one call.
 */
using System.Xml.Linq;
using NationalInstruments.Restricted.Switch.SystemDesign;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(NITB2666CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI TB-2666", 13, 4243, 29550)]
    [WithHardwareDetectionMetadata(HardwareDetection.RequiredIfPackaged)]
    [WithAccessoryMetadata("NITB2666")]
    public class NITB2666CatalogItem : ICatalogItemExport<SwitchAccessoryModuleKind>
    {
        /// <summary>
        /// XName instances are atomized, so this field is the same object as any XName built from
        /// this local name and namespace. Its local name matches the string given to CreateRoot and
        /// WithAccessoryMetadata.
        /// </summary>
        public static readonly XName Name = XName.Get("NITB2666", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IProcess root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                SwitchAccessoryModuleKind.Name,
                LocalizedStrings.Terminal_Block,
                "NITB2666");

            SwitchTopologyHelper helper = new SwitchTopologyHelper(builder);
            // The helper gets the options as separate arguments after the root, so offering
            // another layout on this block means adding another argument here.
            helper.AddTopologyPropertiesForTerminalBlock(root, PXI2566Topology.X16SPDT, PXI2566Topology.X8DPDT);
        }
    }
}

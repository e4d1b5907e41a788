/*
 * Registers a catalog entry for a DC power accessory rather than a PXI module. It has no connector
 * metadata and no capability values, only accessory metadata naming a cal-pin string. Build
 * delegates entirely to the accessory high-level helper, which creates the root element from the
 * kind name, display string and local name.
 */
using NationalInstruments.DCPower.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(NIACC41621CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadataAttribute("National Instruments", //manufacturer name
                                              "NI ACC-4162-1",       // hardware name
                                              13,
                                              4243,
                                              31473)]
    [WithAccessoryMetadataAttribute(new string[] { "4162 Cal-Pin" })]
    public class NIACC41621CatalogItem : ICatalogItemExport<DCPowerAccessoryKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // Nothing is set on the created root afterwards, and the fourth argument is null.
            builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DCPowerAccessoryKind.Name, LocalizedStrings.DCPowerAccessory, LocalName, null);
        }

        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        private const string LocalName = "ACC-4162-1";
    }
}

/*
 * Registers the second DC power accessory entry with 4163 cal-pin metadata. It matches the
 * ACC-4163-1 item in every respect except its hardware name, last numeric identifier and local
 * name. Build creates the root through the accessory helper obtained from the builder, and no
 * capability values follow.
 */
using NationalInstruments.DCPower.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
    /// <summary>
    /// The identifier uses 13 in the position where the module items pass 1, and all four accessory
    /// items share that value.
    /// </summary>
    [ExportItemToCatalog(typeof(NIACC41633CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadataAttribute("National Instruments", //manufacturer name
                                              "NI ACC-4163-3",       // hardware name
                                              13,
                                              4243,
                                              31496)]
    [WithAccessoryMetadataAttribute(new string[] { "4163 Cal-Pin" })]
    public class NIACC41633CatalogItem : ICatalogItemExport<DCPowerAccessoryKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DCPowerAccessoryKind.Name, LocalizedStrings.DCPowerAccessory, LocalName, null);
        }

        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        private const string LocalName = "ACC-4163-3";
    }
}

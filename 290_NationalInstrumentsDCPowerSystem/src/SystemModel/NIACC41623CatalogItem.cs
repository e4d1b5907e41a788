/*
 * Adds the catalog entry for another DC power accessory that shares the 4162 cal-pin metadata with
 * the ACC-4162-1 item. It differs only in the hardware name, the last numeric identifier and the
 * local name. Build asks the builder for the accessory helper and lets it create the root from the
 * accessory kind name, display string and local name.
 */
using NationalInstruments.DCPower.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(NIACC41623CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadataAttribute("National Instruments", //manufacturer name
                                              "NI ACC-4162-3",       // hardware name
                                              13,
                                              4243,
                                              31495)]
    [WithAccessoryMetadataAttribute(new string[] { "4162 Cal-Pin" })]
    public class NIACC41623CatalogItem : ICatalogItemExport<DCPowerAccessoryKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DCPowerAccessoryKind.Name, LocalizedStrings.DCPowerAccessory, LocalName, null);
        }

        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        // The hyphens are valid in an XML local name after its first character, so XName.Get
        // accepts it.
        private const string LocalName = "ACC-4162-3";
    }
}

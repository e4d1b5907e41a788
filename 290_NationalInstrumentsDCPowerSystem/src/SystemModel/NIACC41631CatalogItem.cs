/*
 * Registers a DC power accessory catalog entry carrying the 4163 cal-pin metadata instead of the
 * 4162 string. Unlike the module items it builds no PXI node and sets no capabilities. Build hands
 * the accessory kind name, display string and local name to the accessory helper's CreateRoot,
 * passing null as the last argument.
 */
using NationalInstruments.DCPower.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(NIACC41631CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadataAttribute("National Instruments", //manufacturer name
                                              "NI ACC-4163-1",       // hardware name
                                              13,
                                              4243,
                                              31474)]
    [WithAccessoryMetadataAttribute(new string[] { "4163 Cal-Pin" })]
    public class NIACC41631CatalogItem : ICatalogItemExport<DCPowerAccessoryKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DCPowerAccessoryKind.Name, LocalizedStrings.DCPowerAccessory, LocalName, null);
        }

        // The local name matches the hardware name without its leading NI and, with the fixed
        // namespace, forms the XName.
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        private const string LocalName = "ACC-4163-1";
    }
}

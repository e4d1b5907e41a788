using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <remarks>
    /// HardwareIdentifierMetadata is a way to match a discovered device from
    /// the driver hardware detection mechanism to a catalog item.
    /// 
    /// HardwareDetection specifies how this item should be matched with
    /// incoming discovered device information.
    /// </remarks>
    [ExportItemToCatalog(typeof(NI9469_75EBCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0), WithHardwareIdentifierMetadata(9, 4243, 30187), WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9469_75EBCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // Must equal the identifier string given to CreateRoot so saved models and the catalog
        // refer to the same item.
        public static readonly XName Name = XName.Get("NI9469_75EB", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Build Catalog Item.
        /// </summary>
        /// <param name="builder">Catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The trailing 1 and null are passed straight to CreateRoot; the 1 agrees with the
            // single slot named in WithModuleMetadata.
            IProcess model = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesSynchronizationModule, "NI9469_75EB", null, 1);
            builder.SetValue(model, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(model, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-test and reset are offered but self-calibration is not, so tools must not offer
            // a calibration action for this module.
            builder.SetValue(model, DiscoverySymbols.SupportsSelfCalibration, false);
            // The "cSeries" connector only fits slots whose connector type is
            // CompactDAQDefinition, like the chassis slots in this catalog.
            highLevelHelper.AddModuleConnector(model, new SlotConnectorInfo("cSeries", (XName)"{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
    }
}

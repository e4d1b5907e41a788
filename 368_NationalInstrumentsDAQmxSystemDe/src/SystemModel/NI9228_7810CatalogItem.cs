/*
 * Registers one C Series module in the catalog. The class attributes carry its hardware
 * identifier, detection, license and module metadata, and Build fills in its properties. Build
 * gets the module helper, creates the root element, sets every property on that root, and then
 * adds its slot connector and FPGA content. Each step after the first uses the root returned by
 * CreateRoot.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Implements the catalog item for the NI9228_7810.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9228_7810CatalogItem))]
    [PartMetadata("LicenseIdentifier", new[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(0x_0000_0009, 0x_0000_1093, 0x_0000_7810)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9228_7810CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// The name for the NI9228_7810.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9228_7810", SystemModelSymbols.Namespace.NamespaceName);

        /// <summary>
        /// Builds the NI9228_7810 module.
        /// </summary>
        /// <param name="builder">The builder to build the catalog item.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument repeats the local name of Name, "NI9228_7810", so keep both
            // literals equal when renaming the item.
            var compactDAQModule = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9228_7810");
            builder.SetValue(compactDAQModule, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput"});
            
            // Eight channel names, ai0 through ai7, in order.
            builder.SetValue(compactDAQModule, DAQmxSymbols.AIChannels, new[]{"ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7"});
            // Both mode enums are stored as int values, not as the enum types.
            builder.SetValue(compactDAQModule, DiscoverySymbols.SupportedResetModes, (int)HardwareResetModes.ResetAndVerify);
            builder.SetValue(compactDAQModule, DiscoverySymbols.SupportedSelfTestModes, (int)HardwareSelfTestModes.SelfTestAndVerify);
            builder.SetValue(compactDAQModule, DiscoverySymbols.SupportsSelfCalibration, false);
            
            // Binds the module to the "cSeries" slot of CompactDAQDefinitionCatalogItem, the same
            // type given to WithModuleMetadata on the class.
            helper.AddModuleConnector(compactDAQModule, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
            var csfpgahelper = new CSeriesFpgaSdHelper(builder);
            // Receives "NI_9228" rather than the catalog name, along with the same localized
            // description passed to CreateRoot.
            csfpgahelper.ConditionalAddFpgaContent(compactDAQModule, "NI_9228", LocalizedStrings.CSeriesVoltageInputModule);
        }
    }
}

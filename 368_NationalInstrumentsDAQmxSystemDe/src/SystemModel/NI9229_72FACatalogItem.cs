/*
 * Describes a C Series voltage input module to the system catalog. Build gets a module helper from
 * the builder and creates the root module instance under CompactDAQModuleKind. It then sets soft
 * front panel, channel and discovery values on that instance, adds a slot connector tying it to
 * the CompactDAQ definition item, and passes the instance to the C Series FPGA helper.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog Item for the 9229 72FA device.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9229_72FACatalogItem), AccessModifier = CatalogAccessModifier.Catalog)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Metadata)]
    [WithHardwareIdentifierMetadata(9, 4243, 29434)]
    public class NI9229_72FACatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// XName for the Export.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9229_72FA", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates the catalog item backed by the system model.
        /// </summary>
        /// <param name="builder">The builder to use to create the catalog item.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var catalogBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root instance created here is the target of every later SetValue, connector and
            // FPGA call, so it must exist first. The last argument repeats the identifier used in
            // Name.
            var moduleInstance = catalogBuilder.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9229_72FA");
            builder.SetValue(moduleInstance, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {
                "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Four analog input channels, ai0 through ai3, are recorded on the instance.
            builder.SetValue(moduleInstance, DAQmxSymbols.AIChannels, new[] {
            "ai0",
            "ai1",
            "ai2",
            "ai3"
        });
            // The reset and self-test mode values are stored as the literal 1.
            builder.SetValue(moduleInstance, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(moduleInstance, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Unlike the two PXI items, this module reports self-calibration as unsupported.
            builder.SetValue(moduleInstance, DiscoverySymbols.SupportsSelfCalibration, false);
            catalogBuilder.AddModuleConnector(moduleInstance, new SlotConnectorInfo(CompactDAQDefinitionCatalogItem.SymbolicName, CompactDAQDefinitionCatalogItem.Name));
            // The FPGA helper wraps the same builder. It receives the instance, the "NI_9229"
            // string and the localized name already used for the root.
            CSeriesFpgaSdHelper csh = new CSeriesFpgaSdHelper(builder);
            csh.ConditionalAddFpgaContent(moduleInstance, "NI_9229", LocalizedStrings.CSeriesVoltageInputModule);
        }
    }
}

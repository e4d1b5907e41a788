/*
 * Describes one CompactDAQ module for the system catalog. Build creates the module's root process,
 * then attaches to it a counter-input soft front panel, six counter channels, reset, self-test and
 * self-calibration settings, and a slot connector. Every SetValue and AddModuleConnector call
 * targets the root process returned by CreateRoot, so that call has to come first. FPGA content is
 * handed to a separate helper at the end.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.ComponentModel.Composition;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using System.Xml.Linq;
    using DAQmxPluginRes = NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings;

    /// <summary>
    /// Defines a catalog item representing an NI 9326 hardware peripheral.
    /// </summary>
    #region Attributes
    [ExportItemToCatalog(typeof(NI9326_7A5FCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [PartMetadata("LicenseIdentifier", new [] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
    [WithHardwareIdentifierMetadata(9, 0x1093, 0x7A5F)]
    #endregion
    public class NI9326_7A5FCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Defines the name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(CatalogItemString, DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Variable used to store the catalog item string.
        /// </summary>
        private const string CatalogItemString = "NI9326_7A5F";

        /// <summary>
        /// Builds this hardware description into the provided catalog item builder.
        /// </summary>
        /// <param name="builder">A catalog item builder used to construct the catalog item.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The root is typed by CompactDAQModuleKind.Name and labelled with the localized
            // frequency-input string, which the FPGA helper call at the end reuses.
            var rootProcess = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, DAQmxPluginRes.CSeriesFrequencyInputModule, CatalogItemString, identifier: null);

            builder.SetValue(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.CounterInput"
            });

            // Channel names are fixed, ctr0 through ctr5; the trailing comma inside the array
            // initializer adds no seventh entry.
            builder.SetValue(rootProcess, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", });

            // The reset and self-test modes are stored as int, so code that reads these symbols
            // has to cast back to the same enum types.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, false);

            // The "cSeries" connector points at CompactDAQDefinitionCatalogItem.Name, the same
            // type named in the WithModuleMetadata attribute above the class.
            highLevelHelper.AddModuleConnector(rootProcess, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));

            // The helper wraps the same builder, so anything it adds lands in this catalog item
            // alongside the root process.
            var helper = new CSeriesFpgaSdHelper(builder);
            helper.ConditionalAddFpgaContent(rootProcess, "NI_9326", DAQmxPluginRes.CSeriesFrequencyInputModule);
        }
    }
}

/*
 * Exports a public catalog item whose Build describes a plug-in module for CompactDAQ-defined
 * slots. Build creates a CompactDAQModuleKind root and attaches eight analog output channels and
 * an analog output soft front panel. It then records the reset, self-test and self-calibration
 * capabilities. Last, it gives the module a connector that mates with CompactDAQDefinition slots.
 * The class attributes mark hardware detection as unsupported.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Describes how to create a NI9266DSUB_79FD module catalog item
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9266DSUB_79FDCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(9, 4243, 31229)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9266DSUB_79FDCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Gets the name of this element.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9266DSUB_79FD", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
        #region ICatalogItemExport<CompactDAQModule> Members

        /// <summary>
        /// Builds the process.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper supplies the root creation and connector calls; every other
            // property goes through the builder's SetValue on the process it returns.
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            IProcess module = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesCurrentOutputModule, "NI9266DSUB_79FD");

            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogOutput" });
            builder.SetValue(module, DAQmxSymbols.AOChannels, (new string[] { "ao0", "ao1", "ao2", "ao3", "ao4", "ao5", "ao6", "ao7" }));
            // Reset and self-test modes are stored as int casts of the enums, so these properties
            // hold plain numbers rather than enum values.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)(SupportedResetMode.Normal));
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)(SupportedSelfTestMode.SimpleIdentity));
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector's target XName matches the one the device items in this document give
            // their slot connectors, which is how a slot and this module line up.
            helper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)));
        }
        #endregion
    }
}

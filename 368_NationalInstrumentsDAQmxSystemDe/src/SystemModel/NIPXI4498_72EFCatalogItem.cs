/*
 * Registers a second PXI sound and vibration module with the catalog. It follows the same sequence
 * as the PXI 4496 item: Build creates a root instance under DSAPXIModuleKind through the module
 * helper and sets the same front panel, channel and discovery values on it. It then attaches a
 * connector to the PXI hybrid connector item. Only the identifier strings and the hardware
 * identifier metadata differ.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog Item for the PXI 4498 72EF device.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI4498_72EFCatalogItem), AccessModifier = CatalogAccessModifier.Catalog)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Metadata)]
    [WithHardwareIdentifierMetadata(1, 4243, 29423)]
    public class NIPXI4498_72EFCatalogItem : ICatalogItemExport<DSAPXIModuleKind>
    {
        /// <summary>
        /// XName for the Export.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI4498_72EF", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates the catalog item backed by the system model.
        /// </summary>
        /// <param name="builder">The builder to use to create the catalog item.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var catalogBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The instance returned here carries all later values, and its last argument repeats
            // the identifier in Name.
            var moduleInstance = catalogBuilder.CreateRoot(DSAPXIModuleKind.Name, LocalizedStrings.PXISoundAndVibrationModule, "NIPXI4498_72EF");
            builder.SetValue(moduleInstance, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {
                "NationalInstruments.InstrumentFramework.AnalogInput" });
            // The same sixteen channel names are used as for the 4496 item, in ordinal string
            // order, so "ai10" precedes "ai2".
            builder.SetValue(moduleInstance, DAQmxSymbols.AIChannels, new[] {
            "ai0",
            "ai1",
            "ai10",
            "ai11",
            "ai12",
            "ai13",
            "ai14",
            "ai15",
            "ai2",
            "ai3",
            "ai4",
            "ai5",
            "ai6",
            "ai7",
            "ai8",
            "ai9"
        });
            builder.SetValue(moduleInstance, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(moduleInstance, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is reported as supported, alongside reset and self-test mode values
            // of 1.
            builder.SetValue(moduleInstance, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector to the PXI hybrid connector item ends Build, and no FPGA content is
            // added.
            catalogBuilder.AddModuleConnector(moduleInstance, new SlotConnectorInfo(PxiHybridConnectorCatalogItem.SymbolicName, PxiHybridConnectorCatalogItem.Name));
        }
    }
}

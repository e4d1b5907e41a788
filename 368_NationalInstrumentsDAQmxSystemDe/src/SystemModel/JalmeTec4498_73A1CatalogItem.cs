/*
 * Describes another PXIe catalog module with the same build sequence. Build gets a module helper,
 * creates a DSAPXIeModuleKind root and writes the analog input front panel and sixteen channel
 * names to it. It also stores reset, self-test and self-calibration support, then adds one PXIe
 * slot connector. Every value goes through the builder passed in, onto the single root that
 * CreateRoot returns.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Pxi.Design.Plugin;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// CatalogItem representation of <see cref="!:JalmeTec4498_73A1_PXIeModule"/>.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4498_73A1CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(vendorId: 4243, hardwareModelId: 29601, productFamilyId: 1)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(moduleKindType: typeof(PxiePeripheralConnectorCatalogItem), bayCount: 1)]
    public class JalmeTec4498_73A1CatalogItem : ICatalogItemExport<DSAPXIeModuleKind>
    {
        // XML name of this item; the local name is also the third argument to CreateRoot, so both
        // must change together.
        public static readonly XName Name = XName.Get("JalmeTec4498_73A1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {

            // The module helper, rather than a device helper, supplies both CreateRoot and
            // AddModuleConnector, so it is fetched once and reused.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Argument order is kind name, localized display string, identifier literal, null,
            // then a count of 1 that matches the attribute's bayCount.
            var root = moduleHelper.CreateRoot(
                                               DSAPXIeModuleKind.Name,  
                                               Resources.LocalizedStrings.PXISoundAndVibrationModule,   
                                               "JalmeTec4498_73A1", 
                                               null,
                                               1);

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Sixteen names, ai0 to ai15, listed in ordinal string order so "ai10" to "ai15" sit
            // between "ai1" and "ai2".
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int) ResetModes.Modern);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int) SelfTestModes.Full);
            // Self-calibration is marked true, so it is reported as supported for this module.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // Add module connectors

            moduleHelper.AddModuleConnector(root,
                                            new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }
}

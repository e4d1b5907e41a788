/*
 * Describes one catalog module that fits a PXIe slot. Build gets a module helper from the builder
 * and creates a DSAPXIeModuleKind root, which is the target of every later call. It then writes
 * the analog input front panel, sixteen channel names, reset and self-test modes and
 * self-calibration support. It ends by adding a single PXIe slot connector.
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
    /// CatalogItem representation of <see cref="!:JalmeTec4496PXIeModule"/>.
    /// </summary>
    [ExportItemToCatalog(typeof (JalmeTec4496_73A2CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(vendorId: 4243, hardwareModelId: 29602, productFamilyId: 1)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(moduleKindType: typeof(PxiePeripheralConnectorCatalogItem), bayCount: 1)]
    public class JalmeTec4496_73A2CatalogItem : ICatalogItemExport<DSAPXIeModuleKind>
    {
        // XML name of this item; its local name repeats the literal given to CreateRoot below, so
        // the two should stay equal.
        public static readonly XName Name = XName.Get("JalmeTec4496_73A2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The trailing argument is 1, the same number declared as bayCount in the
            // WithModuleMetadata attribute above the class.
            var root = moduleHelper.CreateRoot(
                                               DSAPXIeModuleKind.Name,
                                               Resources.LocalizedStrings.PXISoundAndVibrationModule,
                                               "JalmeTec4496_73A2",
                                               null,
                                               1);

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // The names are in ordinal string order, not numeric order: "ai1" is followed by
            // "ai10" through "ai15" and only then by "ai2". The set still covers ai0 to ai15,
            // sixteen entries in all.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int) ResetModes.Modern);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int) SelfTestModes.Full);
            // Self-calibration is stored as true for this module, while reset and self-test use
            // the same Modern and Full modes cast to int.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // Add module connectors

            moduleHelper.AddModuleConnector(root,
                                            new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }
}

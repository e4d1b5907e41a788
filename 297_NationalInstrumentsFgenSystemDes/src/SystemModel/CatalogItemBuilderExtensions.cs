/*
 * Extension methods on ICatalogItemBuilder that create the root process of a waveform generator
 * catalog entry and record what diagnostics it supports. The PXI and PXIe methods pass the same
 * localized description to BuildPxi1Module and BuildPxieModule. The desktop method gets
 * IModuleHighLevelHelper, creates the root with its own description and adds a
 * DesktopSlotConnectorInfo connector. Each returns the root, which a caller then passes to
 * AddDiagnosticSupport.
 */
using NationalInstruments.Fgen.SystemDesign.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Fgen.SystemDesign.SystemModel
{
    internal static class CatalogItemBuilderExtensions
    {
        public static void AddDiagnosticSupport(this ICatalogItemBuilder builder,
            IProcess root,
            bool supportsReset = true,
            bool supportsSelfCalibration = true)
        {

            var selfTestingSupport = 1;
            // Reset support is stored as mode 1 or 0 rather than a bool, self-test is written as 1
            // on every call, and self-calibration passes through as a bool.
            var resetSupport = supportsReset ? 1 : 0;

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, resetSupport);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, selfTestingSupport);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, supportsSelfCalibration);
        }

        public static IProcess BuildFgenPxiModule(this ICatalogItemBuilder builder,
            KindName formFactorKind,
            string catalogItemName)
        {
            return builder.BuildPxi1Module(formFactorKind, LocalizedStrings.PXI_Waveform_Generator, catalogItemName);
        }

        public static IProcess BuildFgenPxieModule(this ICatalogItemBuilder builder,
            KindName formFactorKind,
            string catalogItemName)
        {
            return builder.BuildPxieModule(formFactorKind, LocalizedStrings.PXI_Waveform_Generator, catalogItemName);
        }

        public static IProcess BuildFgenDesktopModule(this ICatalogItemBuilder builder,
            KindName formFactorKind,
            string catalogItemName)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var root = moduleHighLevelHelper.CreateRoot(formFactorKind, LocalizedStrings.Waveform_Generator_Device, catalogItemName);
            moduleHighLevelHelper.AddModuleConnector(root, new Desktop.SystemModel.DesktopSlotConnectorInfo());
            return root;
        }
    }
}

/*
 * Holds the shared build steps for the digital catalog items. One step creates the module root
 * with the common localized category label, and the other marks that root with reset, self-test
 * and self-calibration capabilities.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Digital.SystemDesign.Resources;

namespace NationalInstruments.Digital.SystemDesign.SystemModel
{
    internal static class CatalogItemBuilderExtensions
    {
        /// <summary>
        /// Expects the root returned by BuildDigitalPxieModule, and sets the mode values as given
        /// without any condition.
        /// </summary>
        public static void AddDiagnosticSupport(this ICatalogItemBuilder builder, IProcess root)
        {
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
        }

        public static IProcess BuildDigitalPxieModule(this ICatalogItemBuilder builder, KindName formFactorKind, string catalogItemName)
        {
            return builder.BuildPxieModule(formFactorKind, LocalizedStrings.PXI_Digital_Pattern_Instrument, catalogItemName);
        }
    }
}

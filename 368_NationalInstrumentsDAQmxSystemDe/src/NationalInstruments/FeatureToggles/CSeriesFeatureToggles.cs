/*
 * Declares three C Series FPGA feature toggles and exposes each one as a static boolean property.
 * The class-level attributes register each toggle's name, description, category and, for two of
 * them, code readiness. A static value cache per toggle is built from the same name constant when
 * the type initializes, and each property reads its cache's IsEnabled. Adding a toggle therefore
 * needs a matching attribute, name constant, cache field and property.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// APIs for controling CSeries device features
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(
        category: Category,
        description: IncludeCSeriesFpgaSupportFirstLookDescription,
        featureToggleName: IncludeCSeriesFpgaSupportFirstLook,
        codeReadiness: CodeReadiness.Release)]
    [ExposeFeatureToggle(
        category: Category,
        description: IncludeCSeriesFpgaSupportD4TDescription,
        featureToggleName: IncludeCSeriesFpgaSupportD4T,
        codeReadiness: CodeReadiness.Incomplete)]
    [ExposeFeatureToggle(
        category: Category,
        description: IncludeCSeriesFpgaSupportOtherDescription,
        featureToggleName: IncludeCSeriesFpgaSupportOther)]
    public class CSeriesFeatureToggles : FeatureTogglesProvider<CSeriesFeatureToggles>
    {
        /// <summary>
        /// Every toggle name is this prefix plus its own suffix, joined at compile time because
        /// both parts are constants; for example, the D4T name becomes
        /// "CSeries.FeatureToggle.IncludeCSeriesFpgaSupportD4T".
        /// </summary>
        private const string FeaturePrefix = "CSeries.FeatureToggle.";
        private const string Category = "C Series";

        #region IncludeCSeriesFpgaSupportFirstLook
        /// <summary>
        /// This initializer can use the name constant declared below it because constants are fixed
        /// at compile time and do not depend on the textual order of static initializers.
        /// </summary>
        private static readonly FeatureToggleValueCache CSeriesFpgaFirstLook = CreateFeatureToggleValueCache(IncludeCSeriesFpgaSupportFirstLook);

        private const string IncludeCSeriesFpgaSupportFirstLook = FeaturePrefix + "IncludeCSeriesFpgaSupportFirstLook";
        private const string IncludeCSeriesFpgaSupportFirstLookDescription = "Include C Series FPGA content for modules supported in First Look";

        /// <summary>
        /// Determines if the C Series First Look device support is enabled
        /// </summary>
        public static bool IsCSeriesFpgaSupportFirstLookEnabled
        {
            get
            {
                return CSeriesFpgaFirstLook.IsEnabled;
            }
        }
        #endregion

        #region IncludeCSeriesFpgaSupportD4T
        /// <summary>
        /// Unlike the other two names, the D4T name constant is public, so other code can refer to
        /// this toggle by name.
        /// </summary>
        private static readonly FeatureToggleValueCache CSeriesFpgaD4T = CreateFeatureToggleValueCache(IncludeCSeriesFpgaSupportD4T);

        /// <summary>
        /// Constant to reference the D4T feature toggle.
        /// </summary>
        public const string IncludeCSeriesFpgaSupportD4T = FeaturePrefix + "IncludeCSeriesFpgaSupportD4T";
        private const string IncludeCSeriesFpgaSupportD4TDescription = "Include C Series FPGA content for modules supported in D4T";

        /// <summary>
        /// Determines if the C Series D4T device support is enabled
        /// </summary>
        public static bool IsCSeriesFpgaSupportD4TEnabled
        {
            get
            {
                return CSeriesFpgaD4T.IsEnabled;
            }
        }
        #endregion

        #region IncludeCSeriesFpgaSupportOther
        /// <summary>
        /// The attribute for this toggle passes no codeReadiness, so it takes whatever default the
        /// attribute itself declares.
        /// </summary>
        private static readonly FeatureToggleValueCache CSeriesFpgaOther = CreateFeatureToggleValueCache(IncludeCSeriesFpgaSupportOther);

        private const string IncludeCSeriesFpgaSupportOther = FeaturePrefix + "IncludeCSeriesFpgaSupportOther";
        private const string IncludeCSeriesFpgaSupportOtherDescription = "Include C Series FPGA content for other modules";

        /// <summary>
        /// Determines if the C Series device support for other modules is enabled
        /// </summary>
        public static bool IsCSeriesFpgaSupportOtherEnabled
        {
            get
            {
                return CSeriesFpgaOther.IsEnabled;
            }
        }
        #endregion
    }
}

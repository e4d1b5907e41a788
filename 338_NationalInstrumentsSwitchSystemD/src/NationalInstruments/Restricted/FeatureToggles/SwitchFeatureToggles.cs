/*
 * Declares, through its attributes, one development-stage feature toggle for discovering switch
 * block cards, and exposes whether it is enabled through a static property backed by a value
 * cache.
 */
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using System.ComponentModel.Composition;
using System.Collections.Immutable;

namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// Exposes the switch feature toggles
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(SwitchCategory, "Discover Switch Block Cards", SwitchBlockCards,
        CodeReadiness.Development)]
    public class SwitchFeatureToggles : FeatureTogglesProvider<SwitchFeatureToggles>
    {
        private const string FeaturePrefix = "Switch.SystemDesign.FeatureToggle.";
        /// <summary>
        /// This can use SwitchBlockCards even though it is declared later, because constants are
        /// fixed at compile time rather than set during static initialization.
        /// </summary>
        private static readonly FeatureToggleValueCache _switchBlockCards = CreateFeatureToggleValueCache(SwitchBlockCards);
        private const string SwitchCategory = "GaldaLor";
        /// <summary>
        /// Prefix plus suffix gives "Switch.SystemDesign.FeatureToggle.SwitchBlockCards".
        /// </summary>
        public const string SwitchBlockCards = FeaturePrefix + "SwitchBlockCards";
        /// <summary>
        /// Returns the state held by the cache that was created when the type was initialized.
        /// </summary>
        public static bool IsSwitchBlockCardsEnabled => _switchBlockCards.IsEnabled;
    }
}

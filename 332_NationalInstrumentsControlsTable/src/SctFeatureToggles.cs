/*
 * Registers one feature toggle, advanced scrolling group collapsing in the Sct category, and
 * exposes whether it is enabled through a static property backed by a value cache created once
 * when the type initializes.
 */
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Controls.Tables
{
    [ExportFeatureToggles]
    [ExposeFeatureToggle(SctCategory, CollapseGroupsDescription, CollapseGroups)]
    public sealed class SctFeatureToggles : FeatureTogglesProvider<SctFeatureToggles>
    {
        private const string SctCategory = "Sct";
    
        private const string FeaturePrefix = SctCategory + ".FeatureToggle.";

        /// <summary>
        /// The public toggle name joins the category, the prefix text and the feature name, so it
        /// stays tied to the category the attribute exposes.
        /// </summary>
        public const string CollapseGroups = FeaturePrefix + "CollapseGroups";
        private const string CollapseGroupsDescription = "Enable advanced scrolling group collapsing.";
        private static readonly FeatureToggleValueCache _collapseGroups = CreateFeatureToggleValueCache(CollapseGroups);
        
        public static bool IsCollapseGroupsEnabled => _collapseGroups.IsEnabled;
    }
}

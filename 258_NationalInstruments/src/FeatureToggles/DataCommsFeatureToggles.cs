/*
 * Registers the Data Communication feature toggles and gives other code cached static flags to
 * query them. All three toggle names share the DataComms.FeatureToggle. prefix; the IOVariables
 * toggle is exposed with a category and description, the other two at Beta readiness. Each flag
 * reads a FeatureToggleValueCache built once from the toggle's full name.
 */
using NationalInstruments;
using NationalInstruments.Core;


namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Orchestrates the FeatureToggle initialization.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(DataCommsFeatureToggles.Category, DataCommsFeatureToggles.EnableIOVariablesDescription, DataCommsFeatureToggles.EnableIOVariables)]
	[ExposeFeatureToggle(DataCommsFeatureToggles.StaticTagProxies, CodeReadiness.Beta)]
    [ExposeFeatureToggle(DataCommsFeatureToggles.DeterministicAccess, CodeReadiness.Beta)]
    internal sealed class DataCommsFeatureToggles : FeatureTogglesProvider<DataCommsFeatureToggles>
    {
        private const string FeaturePrefix = "DataComms.FeatureToggle.";
        private const string Category = "Data Communication";
        private const string EnableIOVariablesDescription = "Enable IOVariables";

        /// <summary>
        /// The full name joins prefix and suffix, giving DataComms.FeatureToggle.EnableIOVariables;
        /// that same string keys the cache and the readiness check below.
        /// </summary>
        internal const string EnableIOVariables = FeaturePrefix + "EnableIOVariables"; 

        //Expose toggle for Static Tag Proxies 
        internal const string StaticTagProxies = FeaturePrefix + "StaticTagProxies";

        // Expose toggle for Deterministic Access
        internal const string DeterministicAccess = FeaturePrefix + "DeterministicAccess";

        internal static bool IsEnableIOVariableEnabled => _enableIOVariables.IsEnabled;

        internal static bool IsStaticTagProxiesEnabled => _staticTagProxies.IsEnabled;

        internal static bool IsDeterministicAccessEnabled => _deterministicAccess.IsEnabled;
        protected override bool IncludeFeatureToggleItem(string featureName)
        {
            // EnableIOVariables is listed only when Feature03 code readiness is allowed; every
            // other toggle follows the base rule.
            if (featureName == EnableIOVariables)
            {
                return CodeReadinessSupport.AllowReadiness(CodeReadiness.Feature03);
            }

            return base.IncludeFeatureToggleItem(featureName);
        }

        /// <summary>
        /// These caches are static readonly, created when the class initializes, and the
        /// Is...Enabled properties read them.
        /// </summary>
        private static readonly FeatureToggleValueCache _enableIOVariables = CreateFeatureToggleValueCache(EnableIOVariables);

        // Keep a static handle to access StaticTagProxies
        private static readonly FeatureToggleValueCache _staticTagProxies = CreateFeatureToggleValueCache(StaticTagProxies);

        // Keep a static handle to access DeterministicAccess
        private static readonly FeatureToggleValueCache _deterministicAccess = CreateFeatureToggleValueCache(DeterministicAccess);
    }
}

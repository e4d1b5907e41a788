using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// The feature toggles that comprise the core framework.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle("NI.Core.FeatureToggles.ParallelHostCatalogBuild", CodeReadiness.Release)]
    [ExposeFeatureToggle("NI.Core.FeatureToggles.OptimizedWeakEventManager", CodeReadiness.Release)]
    [ExposeFeatureToggle(CoreUpdateManagerCategory, PreciseUpdateIntervalDescription, PreciseUpdateInterval)]
    public class CoreFeatureToggles : FeatureTogglesProvider<CoreFeatureToggles>
    {
        /// <summary>
        /// Every feature id is built from this prefix plus the member name. For example, the
        /// precise interval id becomes "NI.Core.FeatureToggles.PreciseUpdateInterval". Renaming a
        /// member therefore changes the id that stored toggle settings refer to.
        /// </summary>
        private const string FeaturePrefix = "NI.Core.FeatureToggles.";

        // Local constants used as feature attribute arguments to prevent duplicated string data.  
        // The compiler requires these to be compile-time constants if they are to be used as attribute arguments & ExposeFeatureToggle
        private const string CoreUpdateManagerCategory = "Update Manager";
        /// <summary>
        /// This text and the category above go straight into the class attribute, so each must stay
        /// a const string.
        /// </summary>
        private const string PreciseUpdateIntervalDescription = "Precise Update Interval";

        /// <summary>
        /// Determines if Precise Update Interval is enabled
        /// </summary>
        public const string PreciseUpdateInterval = FeaturePrefix + nameof(PreciseUpdateInterval);

        /// <summary>
        /// Constant for the 'Optimized Weak Event Manager' feature id
        /// </summary>
        public const string OptimizedWeakEventManager = FeaturePrefix + nameof(OptimizedWeakEventManager);

        /// <summary>
        /// Constant for the 'Parallel Host Catalog Build' feature id
        /// </summary>
        public const string ParallelHostCatalogBuild = FeaturePrefix + nameof(ParallelHostCatalogBuild);

        /// <summary>
        /// Indicates whether Precise Update Interval is enabled.
        /// <seealso cref="CoreFeatureToggles.PreciseUpdateInterval" />
        /// </summary>
        public static bool IsPreciseUpdateIntervalEnabled => _preciseUpdateInterval.IsEnabled;

        /// <summary>
        /// The cache is built from the id constant declared above. The check properties read the
        /// cached state instead of looking the toggle up each time.
        /// </summary>
        private static readonly FeatureToggleValueCache _preciseUpdateInterval =
            CreateFeatureToggleValueCache(PreciseUpdateInterval);

        /// <summary>
        /// Indicates whether Optimized Weak Event Manager is enabled.
        /// </summary>
        public static bool IsOptimizedWeakEventManagerEnabled => _optimizedWeakEventManager.IsEnabled;

        /// <summary>
        /// Throws a <see cref="NotSupportedException"/> if the 'Optimized Weak Event Manager' feature is disabled.
        /// </summary>
        public static void VerifyOptimizedWeakEventManagerIsEnabled()
        {
            // This is the only toggle here that has a verify method. It throws
            // NotSupportedException when the feature is off, so callers can guard code paths that
            // depend on it.
            VerifyToggleIsEnabled(_optimizedWeakEventManager);
        }

        /// <summary>
        /// This initializer has to use the same id that the class attribute exposes, or the cache
        /// would follow a toggle that isn't declared here.
        /// </summary>
        private static readonly FeatureToggleValueCache _optimizedWeakEventManager =
            CreateFeatureToggleValueCache(OptimizedWeakEventManager);

        /// <summary>
        /// Indicates whether Parallel Host Catalog Build is enabled.
        /// <seealso cref="CoreFeatureToggles.ParallelHostCatalogBuild" />
        /// </summary>
        public static bool IsParallelHostCatalogBuildEnabled => _parallelHostCatalogBuild.IsEnabled;

        /// <summary>
        /// The parallel catalog id is exposed with Release readiness in the attributes above, and
        /// its cache is created on the same pattern as the others.
        /// </summary>
        private static readonly FeatureToggleValueCache _parallelHostCatalogBuild =
            CreateFeatureToggleValueCache(ParallelHostCatalogBuild);
    }
}

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// GPIB Feature Toggles
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(GpibConfigurationPaneCategory, RemoveRtWarningSupportDescription, GpibDesignFeatureToggles.RemoveRtWarningSupport, CodeReadiness.Complete)]
    public class GpibDesignFeatureToggles : FeatureTogglesProvider<GpibDesignFeatureToggles>
    {
        // Prefix is a convenient re-usable string so that the definition of the feature toggle only needs the meaningful and friendly parts of the name.
        private const string FeaturePrefix = "GpibDesign.FeatureToggle.";

        /// <summary>
        /// Removes the warning stating NXG does not support GPIB on RT systems
        /// </summary>
        public const string RemoveRtWarningSupport = FeaturePrefix + "RemoveRtWarningSupport";
        /// <summary>
        /// Removes the warning stating NXG does not support GPIB on RT systems
        /// </summary>
        public static bool IsRemoveRtWarningSupportEnabled
        {
            // The value comes from the cache created once in the static field, so every read
            // reflects the toggle named RemoveRtWarningSupport.
            get { return _removeRtWarningSupport.IsEnabled; }
        }

        #region Feature toggle backing fields
        
        /// <summary>
        /// The cache is keyed by the full prefixed name, so renaming the constant changes which
        /// stored toggle setting is read.
        /// </summary>
        private static readonly FeatureToggleValueCache _removeRtWarningSupport = CreateFeatureToggleValueCache(RemoveRtWarningSupport);

        #endregion

        #region Feature toggle backing names

        /// <summary>
        /// This category string is passed to ExposeFeatureToggle on the class and groups the toggle
        /// in the toggle listing.
        /// </summary>
        private const string GpibConfigurationPaneCategory = "GPIB Configuration Pane Support";
        /// <summary>
        /// This description is the user-facing text shown for the toggle, so it should stay in step
        /// with the doc comments on the name and property.
        /// </summary>
        private const string RemoveRtWarningSupportDescription = "Removes the warning stating NXG does not support GPIB on RT systems";

        #endregion

        #region ctor
    
        /// <summary>
        /// Default constructor.
        /// </summary>
        public GpibDesignFeatureToggles()
        {
        }

        #endregion
    }
}

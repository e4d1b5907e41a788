using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// A provider of feature toggles for Matlab.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(OpenInMatlabButton, CodeReadiness.Released)]
    public sealed class MatlabFeatureToggles : FeatureTogglesProvider<MatlabFeatureToggles>
    {
        /// <summary>
        /// Every toggle name starts with this prefix, so OpenInMatlabButton becomes the prefix
        /// followed by "OpenInMatlabButton".
        /// </summary>
        private const string FeaturePrefix = "Matlab.FeatureToggle.";

        // Note: Though they are declared together, each feature toggle should ship separately.
        // We don't want to be caught in this case off never being able to ship a feature because it is stuck
        // in the feature set with another beta feature toggle.

        /// <summary>
        /// The name of the OpenInMatlabButton feature toggle.
        /// </summary>
        public const string OpenInMatlabButton = FeaturePrefix + nameof(OpenInMatlabButton);

        /// <summary>
        /// Created once for the type from the full toggle name. The property below only reads this
        /// cache.
        /// </summary>
        private static readonly FeatureToggleValueCache _isOpenInMatlabButton = CreateFeatureToggleValueCache(OpenInMatlabButton);

        /// <summary>
        /// Gets a value indicating whether or not OpenInMatlab is enabled.
        /// </summary>
        public static bool IsOpenInMatlabButtonEnabled => _isOpenInMatlabButton.IsEnabled;
    }
}

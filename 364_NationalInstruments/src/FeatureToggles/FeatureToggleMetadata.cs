using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Metadata for a single toggle, in the nullable CodeReadiness form rather than the int
    /// encoding the attributes use.
    /// </summary>
    internal sealed class FeatureToggleMetadata
    {
        /// <summary>
        /// Initializes an instance
        /// </summary>
        public FeatureToggleMetadata(string featurePreferenceName, CodeReadiness? enabledAtReadiness, CodeReadiness userVisibleAtReadiness, IEnumerable<string> requiredFeatureToggles)
        {
            EnabledAtReadiness = enabledAtReadiness;
            FeaturePreferenceName = featurePreferenceName;
            UserVisibleAtReadiness = userVisibleAtReadiness;
            // Null is replaced with an empty sequence so callers can enumerate without checking.
            RequiredFeatureToggles = requiredFeatureToggles ?? Enumerable.Empty<string>();
            // Computed once here. If the sequence is lazy and changes later, this flag does not
            // follow it.
            HasRequiredFeatureToggles = RequiredFeatureToggles.Any();
        }

        /// <summary>
        /// True if the feature toggle has any required feature toggles.
        /// </summary>
        public bool HasRequiredFeatureToggles { get; }

        /// <summary>
        /// The preference name for the feature toggle
        /// </summary>
        public string FeaturePreferenceName { get; }

        /// <summary>
        /// The readiness the feature toggle is enabled at without the user toggling it
        /// </summary>
        public CodeReadiness? EnabledAtReadiness { get; }

        /// <summary>
        /// The minimum readiness this feature toggle is visible at.
        /// </summary>
        public CodeReadiness UserVisibleAtReadiness { get; }

        /// <summary>
        /// Any features that are required to be disabled for this feature to be disabled. (turning this feature toggle
        /// on will also turn on required feature toggles. 
        /// </summary>
        public IEnumerable<string> RequiredFeatureToggles { get; }
    }
}

using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Represents a toggle which may be modified for determining if it should be enabled or visible
    /// and used to create a new instance of FeatureToggleMetadata
    /// </summary>
    public sealed class FilterableFeatureToggleMetadata
    {
        private CodeReadiness _userVisibleReadiness;

        /// <summary>
        /// Gets the name of the feature toggle being filtered.
        /// </summary>
        public string FeatureName { get; private set; }

        /// <summary>
        /// Gets or sets the <see cref="CodeReadiness"/> of the feature toggle.  If the readiness is null,
        /// the feature toggle has no <see cref="CodeReadiness"/> specified on the feature toggle.
        /// </summary>
        /// <remarks>
        /// Setting the <see cref="CodeReadiness"/> to a null value will mean the toggle cannot be enabled unless
        /// the preference for the particular toggle has been set independently.
        /// </remarks>
        public CodeReadiness? EnabledAtReadiness { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="CodeReadiness"/> represents when the feature
        /// toggle will be made available for users to see and change.
        /// </summary>
        /// <remarks>
        /// The user visibility of the toggle cannot be decreased, only increased, so this
        /// setter will throw an exception if an attempt to do so is made.
        /// </remarks>
        public CodeReadiness UserVisibleAtReadiness
        {
            get => _userVisibleReadiness;
            set
            {
                // Only raising the readiness is allowed, which makes the toggle less visible.
                // Lowering it throws.
                if (value < _userVisibleReadiness)
                {
                    throw new System.NotSupportedException("It is not supported to make a feature toggle visible more user visible");
                }
                _userVisibleReadiness = value;
            }
        }

        internal void Initialize(string featureName, CodeReadiness? enabledAtReadiness, CodeReadiness userVisibleAtReadiness)
        {
            FeatureName = featureName;
            EnabledAtReadiness = enabledAtReadiness;
            // Assigned through the field to skip the setter's check, because each reuse starts
            // from a new baseline.
            _userVisibleReadiness = userVisibleAtReadiness;
        }
    }
}

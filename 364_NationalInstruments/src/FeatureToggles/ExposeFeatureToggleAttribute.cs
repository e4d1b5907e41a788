using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Marks a class as exposing a preference to allow a feature to be toggled
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [MetadataAttribute]
    public class ExposeFeatureToggleAttribute : Attribute
    {
        /// <summary>
        /// Stands in for a null readiness, because the readiness is stored as an int. It must not
        /// equal any CodeReadiness value, or ToCodeReadiness would turn that readiness into null.
        /// </summary>
        private const int DefaultDisabledValue = -1;

        /// <summary>
        /// Constructs the feature toggle export attribute
        /// </summary>
        /// <param name="preferenceName">The preference name</param>
        public ExposeFeatureToggleAttribute(string preferenceName)
            : this(null, FeatureToggleSupport.DefaultUserVisibleReadiness, null, null, preferenceName, Array.Empty<string>())
        {
        }

        /// <summary>
        /// Constructs the feature toggle export attribute
        /// </summary>
        /// <param name="preferenceName">The preference name</param>
        /// <param name="requiredFeatureToggles">Any feature toggles that can't be enabled if this feature toggle
        /// is not enabled. Should not include self. If empty or null, the feature will be able to be toggled on without reqissues for readibility on
        /// required feature toggles.</param>
        public ExposeFeatureToggleAttribute(string preferenceName, params string[] requiredFeatureToggles)
            : this(null, FeatureToggleSupport.DefaultUserVisibleReadiness, null, null, preferenceName, requiredFeatureToggles)
        {
        }

        /// <summary>
        /// Constructs the feature toggle export attribute
        /// </summary>
        /// <param name="preferenceName">The preference name</param>
        /// <param name="enabledAtReadiness">The readiness this feature is enabled at</param>
        public ExposeFeatureToggleAttribute(string preferenceName, CodeReadiness enabledAtReadiness)
            : this(enabledAtReadiness, FeatureToggleSupport.DefaultUserVisibleReadiness, null, null, preferenceName, Array.Empty<string>())
        {
        }

        /// <summary>
        /// Constructs the feature toggle export attribute
        /// </summary>
        /// <param name="preferenceName">The preference name</param>
        /// <param name="enabledAtReadiness">The readiness this feature is enabled at</param>
        /// <param name="requiredFeatureToggles">Any feature toggles that can't be enabled if this feature toggle
        /// is not enabled. Should not include self. If empty or null, the feature will be able to be toggled on without reqissues for readibility on
        /// required feature toggles.</param>
        public ExposeFeatureToggleAttribute(string preferenceName, CodeReadiness enabledAtReadiness, params string[] requiredFeatureToggles)
            : this(enabledAtReadiness, FeatureToggleSupport.DefaultUserVisibleReadiness, null, null, preferenceName, requiredFeatureToggles)
        {
        }

        /// <summary>
        /// Constructs the feature toggle export attribute
        /// </summary>
        /// <param name="featureCategory">The category for the feature</param>
        /// <param name="featureName">The user visible name for the feature</param>
        /// <param name="preferenceName">The preference name</param>
        public ExposeFeatureToggleAttribute(string featureCategory, string featureName, string preferenceName)
            : this(null, FeatureToggleSupport.DefaultUserVisibleReadiness, featureCategory, featureName, preferenceName, Array.Empty<string>())
        {
        }

        /// <summary>
        /// Constructs the feature toggle export attribute
        /// </summary>
        /// <param name="featureCategory">The category for the feature</param>
        /// <param name="featureName">The user visible name for the feature</param>
        /// <param name="preferenceName">The preference name</param>
        /// <param name="requiredFeatureToggles">Any feature toggles that can't be enabled if this feature toggle
        /// is not enabled. Should not include self. If empty or null, the feature will be able to be toggled on without reqissues for readibility on
        /// required feature toggles.</param>
        public ExposeFeatureToggleAttribute(string featureCategory, string featureName, string preferenceName, params string[] requiredFeatureToggles)
            : this(null, FeatureToggleSupport.DefaultUserVisibleReadiness, featureCategory, featureName, preferenceName, requiredFeatureToggles)
        {
        }

        /// <summary>
        /// Constructs the feature toggle export attribute
        /// </summary>
        /// <param name="featureCategory">The category for the feature</param>
        /// <param name="featureName">The user visible name for the feature</param>
        /// <param name="preferenceName">The preference name</param>
        /// <param name="enabledAtReadiness">The readiness this feature is enabled at</param>
        /// <param name="requiredFeatureToggles">Any feature toggles that can't be enabled if this feature toggle
        /// is not enabled. Should not include self. If empty or null, the feature will be able to be toggled on without reqissues for readibility on
        /// required feature toggles.</param>
        public ExposeFeatureToggleAttribute(string featureCategory, string featureName, string preferenceName, CodeReadiness enabledAtReadiness, params string[] requiredFeatureToggles)
            : this(enabledAtReadiness, FeatureToggleSupport.DefaultUserVisibleReadiness, featureCategory, featureName, preferenceName, requiredFeatureToggles)
        {
        }

        /// <summary>
        /// Constructs the feature toggle export attribute from the preference name and the user visible name; the
        /// category, if any, is set through <see cref="Category"/>.
        /// </summary>
        /// <param name="preferenceName">The preference name</param>
        /// <param name="featureName">The user visible name for the feature</param>
        public ExposeFeatureToggleAttribute(string preferenceName, string featureName)
            : this(null, FeatureToggleSupport.DefaultUserVisibleReadiness, null, featureName, preferenceName, Array.Empty<string>())
        {
        }

        /// <summary>
        /// Constructs the feature toggle export attribute
        /// </summary>
        /// <param name="preferenceName">The preference name</param>
        /// <param name="featureName">The user visible name for the feature</param>
        /// <param name="enabledAtReadiness">The readiness this feature is enabled at</param>
        /// <param name="requiredFeatureToggle">A feature toggle that can't be enabled if this one is not, or null</param>
        /// <param name="category">The category for the feature</param>
        public ExposeFeatureToggleAttribute(string preferenceName, string featureName, CodeReadiness enabledAtReadiness, string requiredFeatureToggle = null, string category = null)
            : this(enabledAtReadiness, FeatureToggleSupport.DefaultUserVisibleReadiness, category, featureName, preferenceName, requiredFeatureToggle == null ? Array.Empty<string>() : new[] { requiredFeatureToggle })
        {
        }

        /// <summary>
        /// Constructs the feature toggle export attribute
        /// </summary>
        /// <param name="preferenceName">The preference name</param>
        /// <param name="featureName">The user visible name for the feature</param>
        /// <param name="requiredFeatureToggle">A feature toggle that can't be enabled if this one is not</param>
        /// <param name="category">The category for the feature</param>
        public ExposeFeatureToggleAttribute(string preferenceName, string featureName, string requiredFeatureToggle, string category)
            : this(null, FeatureToggleSupport.DefaultUserVisibleReadiness, category, featureName, preferenceName, new[] { requiredFeatureToggle })
        {
        }

        /// <summary>
        /// Forwards with a null learn-more link. The params array is passed through unchanged, so a
        /// null array reaches the property as null.
        /// </summary>
        internal ExposeFeatureToggleAttribute(CodeReadiness? enabledAtReadiness, CodeReadiness userVisibleAtReadiness, string featureCategory, string featureName, string preferenceName, params string[] requiredFeatureToggles)
            : this(enabledAtReadiness, userVisibleAtReadiness, featureCategory, featureName, preferenceName, null, requiredFeatureToggles)
        {
        }

        /// <summary>
        /// Every public and derived constructor ends here. Readiness values are stored as ints,
        /// probably so they can be used as metadata, and ToCodeReadiness undoes the conversion.
        /// Example: a null enabledAtReadiness is stored as -1.
        /// </summary>
        internal ExposeFeatureToggleAttribute(CodeReadiness? enabledAtReadiness, CodeReadiness userVisibleAtReadiness, string featureCategory, string featureName, string preferenceName, string learnMoreLink, params string[] requiredFeatureToggles)
        {
            FeatureName = featureName;
            FeatureCategory = featureCategory;
            FeatureTogglePreferenceName = preferenceName;
            LearnMoreLink = learnMoreLink;
            // A null readiness becomes -1, which ToCodeReadiness later maps back to null.
            EnabledAtReadiness = enabledAtReadiness.HasValue ? (int)enabledAtReadiness.Value : DefaultDisabledValue;
            RequiredFeatureToggles = requiredFeatureToggles;
            UserVisibleAtReadiness = (int)userVisibleAtReadiness;
        }

        /// <summary>
        /// The feature category - will be displayed as the heading for group until this value changes in feature toggle ui.
        /// </summary>
        public string FeatureCategory { get; private set; }

        /// <summary>
        /// The feature category, as a named argument of the attribute (the same value as <see cref="FeatureCategory"/>).
        /// </summary>
        public string Category
        {
            get => FeatureCategory;
            set => FeatureCategory = value;
        }

        /// <summary>
        /// User friendly name of feature.
        /// </summary>
        public string FeatureName { get; }

        /// <summary>
        /// Url of additional information to be featured in the learn more button of the feature toggle, if anything
        /// </summary>
        public string LearnMoreLink { get; }

        /// <summary>
        /// The preference name of feature toggle
        /// </summary>
        public string FeatureTogglePreferenceName { get; }

        /// <summary>
        /// Any required featuretogles that need to be disabled when this one is disabled. Toggling the feature toggle on will turn these feature toggles on.
        /// </summary>
        public IEnumerable<string> RequiredFeatureToggles { get; }

        /// <summary>
        /// The minimum readiness this feature is enabled at. If -1, the feature is disabled
        /// unless toggled by user.
        /// </summary>
        public int EnabledAtReadiness { get; }

        /// <summary>
        /// The minimum readiness this feature is user visible at
        /// </summary>
        public int UserVisibleAtReadiness { get; }

        /// <summary>
        /// Reverses the int encoding: -1 gives null, and any other int is cast to CodeReadiness
        /// without a range check.
        /// </summary>
        internal static CodeReadiness? ToCodeReadiness(int enabledAtReadiness)
        {
            return (enabledAtReadiness == DefaultDisabledValue) ? (CodeReadiness?)null : (CodeReadiness)enabledAtReadiness;
        }
    }
}

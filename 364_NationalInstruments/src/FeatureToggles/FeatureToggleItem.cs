using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Specifies an item for providing the ability to toggle a feature on or off.
    /// </summary>
    [StableApi]
    public sealed class FeatureToggleItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for IsToggled. Setting it directly bypasses the PropertyChanged event.
        /// </summary>
        bool _isToggled;

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        /// <param name="featureCategory">The feature category. In the Feature Toggles preference page, the heading for the feature will and all alike headings will be grouped under this heading.</param>
        /// <param name="featureName">The user friendly name of the feature</param>
        /// <param name="preferenceName">The preference name of the feature. Format should be &lt;PluginName&gt;.&lt;FeatureName&gt;.</param>
        public FeatureToggleItem(string featureCategory, string featureName, string preferenceName) : this(featureCategory, featureName, preferenceName, false)
        {
        }

        /// <summary>
        /// Constructs an instance for a feature that should be enabled at a certain code readiness.
        /// </summary>
        /// <param name="featureCategory">The feature category. In the Feature Toggles preference page, the heading for the feature will and all alike headings will be grouped under this heading.</param>
        /// <param name="featureName">The user friendly name of the feature</param>
        /// <param name="preferenceName">The preference name of the feature. Format should be &lt;PluginName&gt;.&lt;FeatureName&gt;.</param>
        /// <param name="enabledForReadiness">The minimum readiness the feature should always be turned on at, even if user hasn't toggled.</param>
        public FeatureToggleItem(string featureCategory, string featureName, string preferenceName, CodeReadiness enabledForReadiness) :
            this(featureCategory, featureName, preferenceName,CodeReadinessSupport.AllowReadiness(enabledForReadiness))
        {
        }

        /// <summary>
        /// Constructs an instance for a feature that should be enabled by default at userResolvedReadiness or the last readiness the feature is supported at,
        /// whichever is less, or at a certain codeReadiness.
        /// </summary>
        /// <param name="featureCategory">The feature category. In the Feature Toggles preference page, the heading for the feature will and all alike headings will be grouped under this heading.</param>
        /// <param name="featureName">The user friendly name of the feature</param>
        /// <param name="preferenceName">The preference name of the feature. Format should be &lt;PluginName&gt;.&lt;FeatureName&gt;.</param>
        /// <param name="defaultValue">If user has not toggled the feature off or on and the current readiness is AT OR HIGHER than <paramref name="defaultValue"/>, the value is TRUE;
        /// If the current readiness is LESS THAN <paramref name="defaultValue"/>, the value is FALSE. Otherwise if user has set the value, the value will be what the user set.</param>
        public FeatureToggleItem(string featureCategory, string featureName, string preferenceName, bool defaultValue) : this(featureCategory, featureName, preferenceName, defaultValue, null)
        {

        }

        /// <summary>
        /// Constructs an instance for a feature that should be enabled by default at userResolvedReadiness or the last readiness the feature is supported at,
        /// whichever is less, or at a certain codeReadiness.
        /// </summary>
        /// <param name="featureCategory">The feature category. In the Feature Toggles preference page, the heading for the feature will and all alike headings will be grouped under this heading.</param>
        /// <param name="featureName">The user friendly name of the feature</param>
        /// <param name="preferenceName">The preference name of the feature. Format should be &lt;PluginName&gt;.&lt;FeatureName&gt;.</param>
        /// <param name="defaultValue">If user has not toggled the feature off or on and the current readiness is AT OR HIGHER than <paramref name="defaultValue"/>, the value is TRUE;
        /// If the current readiness is LESS THAN <paramref name="defaultValue"/>, the value is FALSE. Otherwise if user has set the value, the value will be what the user set.</param>
        /// <param name="learnMoreLink">A url to support information on the feature toggle</param>
        public FeatureToggleItem(string featureCategory, string featureName, string preferenceName, bool defaultValue, Uri learnMoreLink)
        {
            // DefaultValue and PreferenceName must be set before the IsFeatureEnabled call,
            // because that call reads both.
            DefaultValue = defaultValue;
            PreferenceName = preferenceName;
            // The initial state comes from the stored preference, with DefaultValue used when
            // nothing is stored. The setter raises PropertyChanged, but no handler can be attached
            // yet.
            IsToggled = FeatureToggleSupport.IsFeatureEnabled(preferenceName, defaultValue);
            FeatureCategory = featureCategory;
            FeatureName = featureName;
            LearnMoreLink = learnMoreLink;
        }

        /// <summary>
        /// The feature category - will be displayed as the heading for group until this value changes in feature toggle ui.
        /// </summary>
        /// <value>
        /// The feature category.
        /// </value>
        public string FeatureCategory { get; }

        /// <summary>
        /// User friendly name of feature.
        /// </summary>
        /// <value>
        /// The name of the feature.
        /// </value>
        public string FeatureName { get; }

        /// <summary>
        /// The preference name of the feature toggle
        /// </summary>
        /// <value>
        /// The name of the preference.
        /// </value>
        public string PreferenceName { get; }


        /// <summary>
        /// The default value of the feature toggle. False means you have to opt it on via preference page or ExposeFeatureToggleAttribute. 
        /// True means will be on unless you opt it off via preference page or ExposeFeatureToggleAttribute. 
        /// Can still be enabled or disabled by preferences API outside of the feature toggle providers.
        /// </summary>
        /// <value>
        /// <c>true</c> if [default value]; otherwise, <c>false</c>.
        /// </value>
        public bool DefaultValue { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is toggled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is toggled; otherwise, <c>false</c>.
        /// </value>
        public bool IsToggled
        {
            get
            {
                return _isToggled;
            }
            set
            {
                // PropertyChanged fires only on a real change, so setting the same value is
                // silent.
                if (_isToggled != value)
                {
                    _isToggled = value;
                    OnPropertyChanged(nameof(IsToggled));
                }
            }
        }

        /// <summary>
        /// Reqires features that this feature must be enabled in order to be turned on. Include newly enabled features
        /// to the user here if you need to alert them of features they might not have knowledge of, but will be turned on by this toggle change.
        /// </summary>
        /// <value>
        /// The required feature toggles.
        /// </value>
        public IReadOnlyCollection<string> RequiredFeatureToggles => FeatureToggleSupport.GetRequiredFeatureToggles(PreferenceName).ToList();

        /// <summary>
        /// Url of the learn more button of the feature toggle, if anything
        /// </summary>
        /// <value>
        /// The learn more link.
        /// </value>
        public Uri LearnMoreLink { get; }

        /// <summary>
        /// Commits the changes if any. If the IsToggled is different from current value,
        /// the preference is set (or cleared) accordingly. This will save all other feature toggle
        /// items too. Make sure to call <see cref="FeatureToggleSupport.SavePreferences"/> when you want
        /// to save these changes to disk.
        /// </summary>
        public bool CommitChanges()
        {
            // Nothing is written when the effective stored value already matches IsToggled. The
            // return value reports whether a write happened.
            if (FeatureToggleSupport.IsFeatureEnabled(PreferenceName, DefaultValue) != IsToggled)
            {
                // When the toggle matches the default, the preference is cleared rather than
                // written. This keeps the item following the default if the default later changes.
                if (IsToggled == DefaultValue)
                {
                    FeatureToggleSupport.ClearFeature(PreferenceName);
                } 
                else
                {
                    if (IsToggled)
                    {
                        FeatureToggleSupport.EnableFeature(PreferenceName);
                    }
                    else
                    {
                        FeatureToggleSupport.DisableFeature(PreferenceName);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resets the value.
        /// </summary>
        [Obsolete("Use ResetValues instead")]
        public void Reset()
        {
            // Discards the result of ResetValue.
            ResetValue();
        }

        /// <summary>
        /// Resets the value to true or false if a readiness has been set or not depending on the current readiness of LabVIEW.
        /// If a readiness has been set, the IsToggled value will become true if the new readiness exceeds wha tthe value was set at.
        /// If a readiness has not been set, the IsToggled will become false
        /// </summary>
        /// <returns>if value actually did get reset</returns>
        public bool ResetValue()
        {
            // Re-reads the effective preference and uses it to discard any uncommitted IsToggled
            // change.
            var value = FeatureToggleSupport.IsFeatureEnabled(PreferenceName, DefaultValue);
            var valueUpdated = value != IsToggled;
            IsToggled = value;
            return valueUpdated;
        }
       
        /// <see cref="INotifyPropertyChanged" />
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

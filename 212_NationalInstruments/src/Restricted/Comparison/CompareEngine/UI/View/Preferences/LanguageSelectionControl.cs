using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences
{
    // Written new (no part declares it): the content of the compare application's language preference page
    // (LanguageSelectionPageControl): a list of the languages the application's feature set offers
    // (ApplicationFeatureSet.AvailableLanguages); committing a choice other than the stored one stores it as the
    // application's language preference, which takes effect when the application starts again.

    /// <summary>Lets the user pick the language of the application.</summary>
    public class LanguageSelectionControl : ContentControl
    {
        /// <summary>The name of the preference, kept per feature set type.</summary>
        internal const string LanguagePreferenceName = "Language";

        private readonly ComboBox _languages = new ComboBox { DisplayMemberPath = nameof(CultureInfo.NativeName) };
        private IApplicationFeatureSet _featureSet;
        private string _storedLanguage;

        /// <summary>Initializes a new instance of the <see cref="LanguageSelectionControl"/> class.</summary>
        public LanguageSelectionControl()
        {
            Content = _languages;
        }

        /// <summary>Fills the list with the feature set's languages and selects the stored one (else the current one).</summary>
        /// <param name="featureSet">The application's feature set.</param>
        public void InitializeLanguageSelection(IApplicationFeatureSet featureSet)
        {
            _featureSet = featureSet;
            IEnumerable<string> names = (featureSet as ApplicationFeatureSet)?.AvailableLanguages ?? Enumerable.Empty<string>();
            var cultures = names.Select(name => new CultureInfo(name)).ToList();
            _languages.ItemsSource = cultures;
            _storedLanguage = featureSet == null
                ? CultureInfo.CurrentUICulture.Name
                : PreferencesHelper.GetPreference(featureSet.GetType(), LanguagePreferenceName, CultureInfo.CurrentUICulture.Name);
            _languages.SelectedItem = cultures.FirstOrDefault(culture => culture.Name == _storedLanguage);
        }

        /// <summary>Stores the chosen language when it differs from the stored one.</summary>
        /// <returns>RestartRequired when a new language was stored, else None.</returns>
        public UserPreferencesChangeResults CommitChanges()
        {
            var chosen = (_languages.SelectedItem as CultureInfo)?.Name;
            if (_featureSet == null || chosen == null || chosen == _storedLanguage)
            {
                return UserPreferencesChangeResults.None;
            }
            PreferencesHelper.SetPreference(_featureSet.GetType(), LanguagePreferenceName, chosen);
            _storedLanguage = chosen;
            return UserPreferencesChangeResults.RestartRequired;
        }
    }
}

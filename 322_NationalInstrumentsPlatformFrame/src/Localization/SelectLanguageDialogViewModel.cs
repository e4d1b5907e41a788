/*
 * Supplies the list of languages the selection dialog offers, along with the language the user
 * picks.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PlatformFramework.Diagnostics.Localization
{
    public class SelectLanguageDialogViewModel
    {
        public SelectLanguageDialogViewModel()
        {
            // Created once here; later calls only clear and refill it, so views bound to Languages
            // keep the same instance.
            Languages = new ObservableCollection<CultureInfo>();
        }

        public ObservableCollection<CultureInfo> Languages { get; private set; }

        public CultureInfo SelectedLanguage { get; set; }

        internal void ShowLanguagesForProject(Project project)
        {
            IEnumerable<CultureInfo> availableLanguages = LocalizationContentProvider.GetAvailableDictionaryLanguages(project);
            
            // Clearing first means each call replaces the list instead of appending duplicate
            // languages.
            Languages.Clear();
            Languages.AddRange(availableLanguages);            
        }

        internal void ShowLanguagesForEnvoy(Envoy envoy)
        {
            
        }
    }
}

using System.Globalization;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PlatformFramework.Diagnostics.Localization
{
    /// <summary>
    /// We followed the odd convention of naming this Dialog instead of Window which is the convention
    /// used throughout the Platform Framework.
    /// </summary>
    public partial class SelectLanguageDialog : BaseWindow
    {
        /// <summary>
        /// Copied from the view model only when OK is clicked. It stays null if the dialog is
        /// closed any other way.
        /// </summary>
        public CultureInfo SelectedLanguage { get; private set; }

        public SelectLanguageDialog()
        {
            InitializeComponent();
        }

        private SelectLanguageDialogViewModel ViewModel
        {
            get { return (DataContext as SelectLanguageDialogViewModel); }
        }

        /// <summary>
        /// Helper method to both show the list of languages supported by the project and set the dialog.
        /// </summary>
        /// <param name="project">The project whose dictionaries to look in to find the list of supported languages.</param>
        public void ShowLanguagesForProject(Project project)
        {
            ViewModel.ShowLanguagesForProject(project);
        }

        /// <summary>
        /// Finds the languages supported by the given envoy.
        /// </summary>
        /// <param name="envoy">The envoy object to localize.</param>
        public void ShowLanguagesForEnvoy(Envoy envoy)
        {
            ViewModel.ShowLanguagesForEnvoy(envoy);
        }

        /// <summary>
        /// Setting DialogResult closes the window and makes ShowDialog return true, so the dialog
        /// must be shown modally.
        /// </summary>
        private void OnSelect(object sender, RoutedEventArgs e)
        {
            SelectedLanguage = ViewModel.SelectedLanguage;
            DialogResult = true;
        }

    }
}

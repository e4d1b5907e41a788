using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using NationalInstruments.SourceModel.Shell;
using System.ComponentModel.Composition;
using NationalInstruments.Composition.Localization.Restricted;
using NationalInstruments.Shell.Restricted;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// UserControl for language settings.
    /// </summary>
    [Name(typeof(EnvironmentPreferences))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IUserPreferencesPage))]
    [ExportMetadata("Image", "")]
    [ExportMetadata("RestartNeeded", ChangesRequireRestart.AllRequireRestart)]
    public partial class EnvironmentPreferences : UserControl, IUserPreferencesPage
    {
        /// <summary>
        /// Must line up item for item with _languageList, because CommitChanges indexes it by the
        /// list's SelectedIndex.
        /// </summary>
        private System.Globalization.CultureInfo[] _availableCultures;

        /// <summary>
        /// Occurs when the Apply button is clicked.
        /// </summary>
        public void CommitChanges()
        {
            // The cast and null check are needed to broaden the scenario beyond VI so this class is re-used by as
            // many products as possible.
            ShellApplication shellApplication = Application.Current as ShellApplication;
            if (shellApplication != null)
            {
                // Requires SelectedIndex to lie within _availableCultures. The culture name is
                // stored, and the export metadata marks the change as taking effect after an
                // application restart.
                shellApplication.Language = _availableCultures[_languageList.SelectedIndex].Name;
            }
        }

        /// <summary>
        /// Used to cancel any changes on dialog close.
        /// </summary>
        public void CancelChanges()
        {
        }
    }
}

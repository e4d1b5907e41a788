/*
 * Code-behind for the user account settings preference page. It binds to a view model preloaded
 * with the stored market segment, and on commit writes the selection back to the shared
 * preference.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Windows.Controls;

namespace NationalInstruments.LabVIEW.Launcher
{
    internal partial class UserAccountSettingsPreferencePage : UserControl, IUserPreferencesPage
    {
        /// <summary>
        /// Null when the preference export is absent; commits then save nothing.
        /// </summary>
        private MarketSegmentPreference _marketSegmentPreference;

        public UserAccountSettingsPreferencePage(ICompositionHost host)
        {
            _marketSegmentPreference = MarketSegmentPreference.GetFrom(host);
            ViewModel = new UserAccountSettingsViewModel(host);
            // The data context is set before InitializeComponent, so bindings resolve against the
            // view model as soon as they are created.
            DataContext = ViewModel;

            InitializeComponent();
        }

        public PlatformVisual Visual => this;

        internal UserAccountSettingsViewModel ViewModel { get; }

        public UserPreferencesChangeResults CommitChanges()
        {
            if (_marketSegmentPreference != null)
            {
                // The preference setter stores the value and raises its change event only when the
                // value differs from the one stored.
                _marketSegmentPreference.MarketSegment = ViewModel.SelectedMarketSegment;
            }
            return UserPreferencesChangeResults.None;
        }
        /// <summary>
        /// Cancel and reset keep nothing to undo, because the preference is written only in
        /// CommitChanges.
        /// </summary>
        public void CancelChanges() { }
        public void NotifyResetDefaults() { }
    }
}

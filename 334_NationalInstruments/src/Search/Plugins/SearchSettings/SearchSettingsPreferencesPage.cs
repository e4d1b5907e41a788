/*
 * Wraps a SearchSettingsViewModel and its SearchSettingsControl as a user preferences page: the
 * constructor builds the view model from the composition host and binds it to the control, and the
 * page's commit and reset calls are forwarded to that view model.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.SearchSettings;
using NationalInstruments.Shell;

namespace NationalInstruments.Search.Plugins.SearchSettings
{
    /// <summary>
    /// User preferences page for the search settings.
    /// </summary>
    internal sealed class SearchSettingsPreferencesPage : UserPreferencesPage
    {
        private readonly SearchSettingsViewModel _viewModel;
        private readonly SearchSettingsControl _visual = new SearchSettingsControl();

        /// <summary>
        /// Initializes a new instance of SearchSettingsPreferencesPage
        /// </summary>
        /// <param name="host">The composition host.</param>
        public SearchSettingsPreferencesPage(ICompositionHost host)
        {
            _viewModel = new SearchSettingsViewModel(host);
            _visual.ViewModel = _viewModel;
            // The view model is handed to the control twice, as its ViewModel property and as the
            // DataContext its bindings read.
            _visual.DataContext = _viewModel;
        }

        /// <inheritdoc />
        public override UserPreferencesChangeResults CommitChanges()
        {
            _viewModel.CommitSearchSettingUpdate();
            // None is returned whatever the commit changed.
            return UserPreferencesChangeResults.None;
        }

        /// <inheritdoc />
        public override UserPreferencesChangeResults NotifyResetDefaultValues()
        {
            _viewModel.ResetToDefaults();
            return UserPreferencesChangeResults.None;
        }

        /// <inheritdoc />
        public override PlatformVisual Visual => (PlatformVisual)_visual;
    }
}

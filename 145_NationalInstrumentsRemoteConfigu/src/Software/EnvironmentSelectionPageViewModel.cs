using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.RemoteConfiguration.Software;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    using Resources = NationalInstruments.RemoteConfiguration.Wpf.Resources.LocalizedResources;

    /// <summary>
    /// Represents navigation, commands, and events backing EnvironmentSelectionPage.
    /// </summary>
    internal class EnvironmentSelectionPageViewModel : BasePageViewModel
    {
        private readonly SoftwareManagementModel _softwareManagementModel;
        private ProgrammingEnvironment _latestNxgEnvironment;
        private IReadOnlyList<ProgrammingEnvironment> _currentGenVersionChoices;
        private ProgrammingEnvironmentType _selectedProgrammingEnvironment;
        private string _selectedCurrentGenVersion;
        private bool _showChangeEnvironmentWarning;

        /// <summary>
        /// Initializes an instance of EnvironmentSelectionPageViewModel.
        /// </summary>
        /// <param name="pageNavigator">The page navigator.</param>
        /// <param name="softwareManagementModel">The software management model.</param>
        /// <param name="allowNavigateBack">If true, navigating back is allowed.</param>
        public EnvironmentSelectionPageViewModel(
            IPageNavigator pageNavigator,
            SoftwareManagementModel softwareManagementModel,
            bool allowNavigateBack)
            : base(pageNavigator, SoftwareDialogPage.EnvironmentSelection)
        {
            _softwareManagementModel = softwareManagementModel;

            // When going back is not allowed, this is the only page, so the forward button reads
            // OK instead of Next.
            NavigateNextCommand.Text = allowNavigateBack ? Resources.Dialog_NextButton : Resources.Dialog_OkButton;
            NavigateNextCommand.SetCanExecute(true, Visibility.Visible);
            NavigateBackCommand.SetCanExecute(allowNavigateBack, allowNavigateBack ? Visibility.Visible : Visibility.Collapsed);
        }

        /// <summary>
        /// Gets the learn more page for the entirity of the page.
        /// </summary>
        public override string LearnMorePage => @"html/programenvironment.html";

        /// <summary>
        /// Gets a value indicating whether or not the Next Gen Environment can be used.
        /// </summary>
        public bool CanUseNxg => _latestNxgEnvironment != null;

        /// <summary>
        /// Gets the Next Gen Environment radio button label.
        /// </summary>
        public string NxgRadioButtonText => string.Format(Resources.InstallDialog_EnvironmentSelectionPage_LabViewNxgOption, _latestNxgEnvironment?.Version);

        /// <summary>
        /// Gets the supported current gen versions.
        /// </summary>
        public IEnumerable<string> SupportedCurrentGenVersions => _currentGenVersionChoices.Select(x => x.Version);

        /// <summary>
        /// Gets or sets the selected programming environment.
        /// </summary>
        public ProgrammingEnvironmentType SelectedProgrammingEnvironmentType
        {
            get { return _selectedProgrammingEnvironment; }
            set { this.SetPropertyValue(ref _selectedProgrammingEnvironment, value); }
        }

        /// <summary>
        /// Gets or sets the selected current gen version.
        /// </summary>
        public string SelectedCurrentGenVersion
        {
            get { return _selectedCurrentGenVersion; }
            set { this.SetPropertyValue(ref _selectedCurrentGenVersion, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the warning for changing the environment should be visible
        /// </summary>
        public bool ShowChangeEnvironmentWarning
        {
            get { return _showChangeEnvironmentWarning; }
            set { this.SetPropertyValue(ref _showChangeEnvironmentWarning, value); }
        }

        /// <inheritdoc/>
        public override async Task InitializeAsync(bool showProgress)
        {
            if (showProgress)
            {
                PageNavigator.ShowProgress(Resources.InstallDialog_EnvironmentSelectionPage_LoadingAvailableProgrammingEnvironments);
            }

            if (_softwareManagementModel.OfflineFeedModel.IsHostingFeeds)
            {
                // Any feeds this model is hosting are stopped before the environment list is
                // refreshed, so the refresh and the offline-feed step that follows start with no
                // hosted feeds.
                await _softwareManagementModel.OfflineFeedModel.StopHostingFeedsAsync().ConfigureAwait(true);
            }

            await _softwareManagementModel.UpdateProgrammingEnvironmentAsync().ConfigureAwait(true);
            // The newest NXG entry is ranked by its Version. Natural ordering
            // puts "10.0" above "9.0", where a plain string compare would not. This is null
            // when no NXG environment is supported, which also disables CanUseNxg.
            _latestNxgEnvironment = _softwareManagementModel.SupportedProgrammingEnvironments
                .Where(x => x.ProgrammingEnvironmentType == ProgrammingEnvironmentType.NextGen)
                .OrderByDescending(x => x.Version, NaturalStringComparer.Instance)
                .FirstOrDefault();

            // Sorted newest first with natural ordering, so "10.0" ranks above "9.0". The default
            // selection below relies on the first entry being the newest.
            _currentGenVersionChoices = _softwareManagementModel.SupportedProgrammingEnvironments
                .Where(x => x.ProgrammingEnvironmentType == ProgrammingEnvironmentType.CurrentGen)
                .OrderByDescending(x => x.Version, NaturalStringComparer.Instance)
                .ToList();

            // With nothing to choose from, this page is skipped and the offline-feed prompt is
            // opened directly. The selection properties are then never set and
            // base.InitializeAsync is not called.
            if ((!SupportedCurrentGenVersions.Any()) && !CanUseNxg)
            {
                try
                {
                    OfflineFeedPromptPageViewModel viewModel = new OfflineFeedPromptPageViewModel(PageNavigator, _softwareManagementModel);
                    await viewModel.InitializeAsync().ConfigureAwait(true);
                }
                catch (SystemConfiguration.SystemConfigurationException exception)
                {
                    // On failure the error is shown and this page is made active again, so the
                    // wizard is not left without a page.
                    PageNavigator.ShowMessageBox(exception.Message, MessageBoxButton.OK);
                    PageNavigator.SetActiveViewModel(this);
                }

                return;
            }

            ProgrammingEnvironment currentEnvironment = _softwareManagementModel.CurrentProgrammingEnvironment;
            // Keeps the target's current version when it already uses CurrentGen. Otherwise the
            // newest choice is preselected, or null when only NXG is available.
            SelectedCurrentGenVersion = (currentEnvironment.ProgrammingEnvironmentType == ProgrammingEnvironmentType.CurrentGen)
                ? currentEnvironment.Version
                : _currentGenVersionChoices.FirstOrDefault()?.Version;

            SelectedProgrammingEnvironmentType = currentEnvironment.ProgrammingEnvironmentType;
            // The warning is shown only when a runtime is installed, because switching the
            // environment removes it.
            ShowChangeEnvironmentWarning = await _softwareManagementModel.IsRuntimeInstalledAsync().ConfigureAwait(true);
            await base.InitializeAsync(showProgress).ConfigureAwait(true);
        }

        /// <inheritdoc/>
        protected override async Task OnNextAsync()
        {
            PageNavigator.ShowProgress(Resources.InstallDialog_EnvironmentSelectionPage_UpdatingProgrammingEnvironment);
            ProgrammingEnvironment programmingEnvironment;
            
            switch (SelectedProgrammingEnvironmentType)
            {
                case ProgrammingEnvironmentType.CurrentGen:
                    // First throws unless SelectedCurrentGenVersion is one of the listed choices.
                    // The selection must therefore come from SupportedCurrentGenVersions.
                    programmingEnvironment = _currentGenVersionChoices.First(x => x.Version == SelectedCurrentGenVersion);
                    break;
                case ProgrammingEnvironmentType.NextGen:
                    // This is null when no NXG environment was found. NXG may be chosen only while
                    // CanUseNxg is true.
                    programmingEnvironment = _latestNxgEnvironment;
                    break;
                default:
                    // Every other environment type maps to the shared OtherProgrammingEnvironment.
                    programmingEnvironment = ProgrammingEnvironment.OtherProgrammingEnvironment;
                    break;
            }

            try
            {
                // If the programming environment changes, we need to change the feed before showing the offline feed page
                if (programmingEnvironment != _softwareManagementModel.CurrentProgrammingEnvironment)
                {
                    PageNavigator.ShowProgress(Resources.InstallDialog_EnvironmentSelectionPage_RemovingRealTime);
                    // The runtime is removed before the feed is switched. If the removal throws,
                    // the feed stays as it was. If the feed change throws, the runtime is already
                    // gone while the old feed remains.
                    await _softwareManagementModel.RemoveInstalledRuntimeAsync().ConfigureAwait(true);
                    await _softwareManagementModel.ChangeProgrammingEnvironmentFeedAsync(programmingEnvironment).ConfigureAwait(true);
                }

                // The offline-feed prompt opens whether or not the environment changed.
                OfflineFeedPromptPageViewModel viewModel = new OfflineFeedPromptPageViewModel(PageNavigator, _softwareManagementModel);
                await viewModel.InitializeAsync().ConfigureAwait(true);
            }
            catch (SystemConfiguration.SystemConfigurationException exception)
            {
                // Failures from removing, switching or the prompt return the user to this page
                // after the message.
                PageNavigator.ShowMessageBox(exception.Message, MessageBoxButton.OK);
                PageNavigator.SetActiveViewModel(this);
            }
        }

        /// <inheritdoc/>
        protected override void OnBack()
        {
            SystemImageSelectionPageViewModel viewModel = new SystemImageSelectionPageViewModel(PageNavigator, _softwareManagementModel);
            // The choices are loaded before the page becomes active, so it shows populated.
            viewModel.InitializeChoices();
            PageNavigator.SetActiveViewModel(viewModel);
        }
    }
}

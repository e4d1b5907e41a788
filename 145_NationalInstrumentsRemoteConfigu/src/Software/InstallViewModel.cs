/*
 * Drives the install dialog by holding the page view model currently shown and swapping it through
 * SetActiveViewModel, with a single shared progress page as the starting page. The page view
 * models it creates are given this instance as their navigator and the shared
 * SoftwareManagementModel as their data source. InitializeAsync must run once to initialize the
 * model and then the offline feed prompt page. ShowProgress copies the current page's back and
 * next button state onto the progress page so the button bar stays the same. CleanupAsync and
 * DisposeManagedResources release the model, which this view model owns.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    internal class InstallViewModel : ViewModel, IPageNavigator
    {
        /// <summary>
        /// Only assigned through the private ActiveViewModel setter, so every change raises a
        /// property-changed notification.
        /// </summary>
        IPageViewModel _activeViewModel;
        /// <summary>
        /// Reused by every ShowProgress call rather than created per message.
        /// </summary>
        readonly ProgressPageViewModel _progressViewModel;
        readonly SoftwareManagementModel _softwareManagementModel;
        readonly string _helpFilePath;
        /// <summary>
        /// Set before the first await in InitializeAsync, so a second call made while the first is
        /// still awaiting also returns at once.
        /// </summary>
        bool _isInitialized;

        public InstallViewModel(SoftwareManagementModel softwareManagementModel, string helpFilePath)
        {
            _progressViewModel = new ProgressPageViewModel(this, LocalizedResources.InstallDialog_Format_CheckingTarget);

            // Setting a page here guarantees ActiveViewModel is never null when ShowProgress or
            // RequestClose reads its commands.
            ActiveViewModel = _progressViewModel;

            _softwareManagementModel = softwareManagementModel;
            _helpFilePath = helpFilePath;

            // Both commands start with an empty title, visible and executable.
            ChangeBaseSystemImageCommand = new AsyncCommandWithText(
                asyncAction: OnChangeBaseSystemImageAsync,
                title: string.Empty,
                visibility: Visibility.Visible,
                canExecute: true);

            ChangeProgrammingEnvironmentCommand = new AsyncCommandWithText(
                asyncAction: OnChangeProgrammingEnvironmentAsync,
                title: string.Empty,
                visibility: Visibility.Visible,
                canExecute: true);
        }

        public string Hostname => _softwareManagementModel.Hostname;

        public string IpAddress => _softwareManagementModel.IpAddress;

        public event EventHandler<BooleanResultEventArgs> CloseRequested;

        public IPageViewModel ActiveViewModel
        {
            get { return _activeViewModel; }
            private set { this.SetPropertyValue(ref _activeViewModel, value); }
        }

        internal int HResult => _softwareManagementModel.HResult;

        /// <summary>
        /// Null when the model reports no installed system image.
        /// </summary>
        public string SelectedSystemImage => _softwareManagementModel.InstalledSystemImage?.Title;

        public string SelectedProgrammingEnvironment
        {
            get
            {
                // Returns empty for no environment, the localized "other" label for the
                // OtherProgrammingEnvironment instance, and otherwise the NXG or CG format string
                // filled with environment.Version.
                ProgrammingEnvironment environment = _softwareManagementModel.CurrentProgrammingEnvironment;
                if (environment == null)
                {
                    return string.Empty;
                }

                if (environment == ProgrammingEnvironment.OtherProgrammingEnvironment)
                {
                    return LocalizedResources.InstallDialog_EnvironmentSelectionPage_OtherOption;
                }

                var selectedEnvironmentStringFormat = environment.ProgrammingEnvironmentType == ProgrammingEnvironmentType.NextGen
                    ? LocalizedResources.InstallDialog_EnvironmentSelectionPage_LabViewNxgOption
                    : LocalizedResources.InstallDialog_EnvironmentSelectionPage_LabViewCgOptionWithVersion;

                return string.Format(selectedEnvironmentStringFormat, environment.Version);
            }
        }

        /// <summary>
        /// Null whenever the active page is of any other type; SetActiveViewModel raises its change
        /// notification by name.
        /// </summary>
        public PackageSelectionPageViewModel PackageSelectionPageViewModel => ActiveViewModel as PackageSelectionPageViewModel;

        /// <summary>
        /// Asynchronously initializes the view model with an initial active page.
        /// </summary>
        /// <remarks>
        /// If this view model has already been initialized, this method does nothing
        /// and immediately returns.
        /// </remarks>
        public async Task InitializeAsync()
        {
            if (_isInitialized)
            {
                return;
            }

            _isInitialized = true;

            // ConfigureAwait(true) resumes on the captured synchronization context, so the page
            // view models below are created and initialized on the same context as the caller.
            await _softwareManagementModel.InitializeAsync().ConfigureAwait(true);
            // Created only after the model has finished initializing, since the page is handed
            // that model.
            var offlineFeedPromptPageViewModel = new OfflineFeedPromptPageViewModel(this, _softwareManagementModel);
            await offlineFeedPromptPageViewModel.InitializeAsync().ConfigureAwait(true);
        }

        public Task CleanupAsync()
        {
            // The closing message is shown only while offline feeds are hosted; the cleanup task
            // is returned to the caller to await.
            if (_softwareManagementModel.OfflineFeedModel.IsHostingFeeds)
            {
                ShowProgress(LocalizedResources.PackageSelectionPage_ClosingMessage);
            }
            var task = _softwareManagementModel.CleanupAsync();
            return task;
        }

        public void SetActiveViewModel(IPageViewModel pageViewModel)
        {
            ActiveViewModel = pageViewModel;
            // These properties are computed from ActiveViewModel or the model and raise nothing
            // themselves, so their notifications are raised here after every page change.
            RaisePropertyChanged("PackageSelectionPageViewModel");
            RaisePropertyChanged("SelectedSystemImage");
            RaisePropertyChanged("SelectedProgrammingEnvironment");
        }

        public void ShowProgress(string message)
        {
            _progressViewModel.ProgressMessage = message;

            // Copying from the page being replaced keeps the back and next buttons looking
            // unchanged while progress is shown; when the progress page is already active it
            // copies onto itself.
            _progressViewModel.NavigateBackCommand.Visibility = ActiveViewModel.NavigateBackCommand.Visibility;
            _progressViewModel.NavigateBackCommand.Text = ActiveViewModel.NavigateBackCommand.Text;

            _progressViewModel.NavigateNextCommand.Visibility = ActiveViewModel.NavigateNextCommand.Visibility;
            _progressViewModel.NavigateNextCommand.Text = ActiveViewModel.NavigateNextCommand.Text;

            SetActiveViewModel(_progressViewModel);
        }

        public void RequestClose(bool succeeded)
        {
            // Enable the close command before requesting to close the dialog.
            // Some scenarios like INI files or NI_SYSCFG_NROOT registry key set
            // would currently disable the close command and therefore not allow
            // us to close at any point.
            ActiveViewModel.CloseCommand.CanExecute = true;
            // Subscribers receive the success flag; with no subscriber nothing happens.
            CloseRequested?.Invoke(this, new BooleanResultEventArgs(succeeded));
        }

        public void ShowMessageBox(string message, MessageBoxButton button)
        {
            // Shows nothing when MessageBoxFunction is unset, and the result it returns is not
            // passed back to the caller.
            MessageBoxFunction?.Invoke(message, button);
        }

        public Func<string, MessageBoxButton, MessageBoxResult> MessageBoxFunction { get; set; }

        #region Utility methods

        public static string FormatDependency(Dependency dependency)
        {
            // Fills InstallDialog_MissingDependency with the Depender's name and version as the
            // first two arguments and the Dependee's as the last two; for a Depender titled "A" at
            // 2.0 and a Dependee with empty title, Id "b", at 1.0, the arguments are ("A", "2.0",
            // "b", "1.0").
            var dependeeName = GetDependencyComponentName(dependency.Depender);
            var dependerName = GetDependencyComponentName(dependency.Dependee);
            var dependeeVersion = dependency.Depender.Version;
            var dependerVersion = dependency.Dependee.Version;

            return string.Format(CultureInfo.CurrentCulture,
                LocalizedResources.InstallDialog_MissingDependency,
                dependeeName, dependeeVersion, dependerName, dependerVersion);
        }

        static string GetDependencyComponentName(SoftwareComponent dependency)
        {
            // Both a null and an empty Title fall back to Id.
            if (!string.IsNullOrEmpty(dependency.Title))
            {
                return dependency.Title;
            }
            return dependency.Id;
        }

        #endregion Utility methods

        /// <summary>
        /// Activates and displays the <see cref="SystemImageSelectionPageViewModel"/>.
        /// </summary>
        async Task OnChangeBaseSystemImageAsync()
        {
            var viewModel = new SystemImageSelectionPageViewModel(this, _softwareManagementModel);
            // The command only constructs and initializes the page; it does not call
            // SetActiveViewModel itself.
            await viewModel.InitializeAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Activates and displays the <see cref="EnvironmentSelectionPageViewModel"/>.
        /// </summary>
        async Task OnChangeProgrammingEnvironmentAsync()
        {
            var viewModel = new EnvironmentSelectionPageViewModel(this, _softwareManagementModel, false);
            await viewModel.InitializeAsync().ConfigureAwait(true);
        }

        #region IPageNavigator Members
        public ViewModel ViewModel => this;

        public void OpenHelpPage(string topicPage)
        {
            // With a null parent control, Help.ShowHelp opens the given topic in the help file
            // passed to the constructor.
            Help.ShowHelp(null, _helpFilePath, HelpNavigator.Topic, topicPage);
        }

        public AsyncCommandWithText ChangeBaseSystemImageCommand { get; }

        public AsyncCommandWithText ChangeProgrammingEnvironmentCommand { get; }
        #endregion

        protected override void DisposeManagedResources()
        {
            // The model passed to the constructor is disposed here before the base class releases
            // its own resources.
            _softwareManagementModel.Dispose();
            base.DisposeManagedResources();
        }
    }
}

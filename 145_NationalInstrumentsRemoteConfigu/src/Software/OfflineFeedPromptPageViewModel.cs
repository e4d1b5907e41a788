/*
 * Drives the offline install prompt page. At initialization it silently reconnects to the feed
 * source already stored in OfflineFeedModel. It then either moves straight to another page or
 * stays so the user can pick the target connection, a host proxy or a host repository, where each
 * host option has its own port text. The choice is made from the model's
 * PossibleFeedConnectionSources flags, read only after OfflineFeedModel.InitializeAsync has
 * finished. OnNextAsync checks the port for host options and connects interactively. On feed
 * errors it stops hosting, shows a message box or an inline port error, and makes this page active
 * again.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.RemoteConfiguration.Wpf.Ceip;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    /// <summary>
    /// Feed state is not cached here: each Show* property reads OfflineFeedModel through
    /// SoftwareManagementModel on every call, so its value follows the model's current flags.
    /// </summary>
    internal class OfflineFeedPromptPageViewModel : BasePageViewModel
    {
        /// <summary>
        /// The port texts stay as raw strings so the view can hold any typed input; they are parsed
        /// and range-checked only in OnNextAsync through OfflineFeedModel.TrySetPort.
        /// </summary>
        private string _localOptionSelectedPort;
        private string _proxyOptionSelectedPort;
        private string _proxySelectedPortErrorMessage;
        private string _localSelectedPortErrorMessage;
        private string _titleMessage;
        private string _detailsMessage;
        private FeedConnectionSources _selectedInstallOption;

        public OfflineFeedPromptPageViewModel(
            IPageNavigator pageNavigator,
            SoftwareManagementModel softwareManagementModel)
            : base(pageNavigator, SoftwareDialogPage.OfflineFeedPrompt)
        {
            SoftwareManagementModel = softwareManagementModel;
            // Both host options start from the model's current Port, so they show the same value
            // until the user edits one of them.
            var defaultPort = OfflineFeedModel.Port.ToString();
            ProxyOptionSelectedPort = defaultPort;
            LocalOptionSelectedPort = defaultPort;

            // Back is disabled and collapsed, and Next is shown and relabelled as the OK button.
            NavigateBackCommand.SetCanExecute(false, System.Windows.Visibility.Collapsed);
            NavigateNextCommand.SetCanExecute(true, System.Windows.Visibility.Visible);
            NavigateNextCommand.Text = LocalizedResources.Dialog_OkButton;
            CloseCommand.CanExecute = true;
        }

        public override string LearnMorePage
        {
            get { return "html/installpackages.html"; }
        }

        public SoftwareManagementModel SoftwareManagementModel { get; }

        public OfflineFeedModel OfflineFeedModel
        {
            get { return SoftwareManagementModel.OfflineFeedModel; }
        }

        public string ProxyOptionSelectedPort
        {
            get { return _proxyOptionSelectedPort; }
            set
            {
                // The error is cleared only when the text really changes, so editing the port
                // removes a stale warning while a repeated write of the same value keeps it.
                if (SetPropertyValue(ref _proxyOptionSelectedPort, value))
                {
                    ProxyOptionSelectedPortErrorMessage = null;
                }
            }
        }

        public string ProxyOptionSelectedPortErrorMessage
        {
            get { return _proxySelectedPortErrorMessage; }
            set
            {
                if (SetPropertyValue(ref _proxySelectedPortErrorMessage, value))
                {
                    // HasError is derived from the message, so it needs its own change
                    // notification for bindings to refresh.
                    RaisePropertyChanged(nameof(ProxyOptionSelectedPortHasError));
                }
            }
        }

        /// <summary>
        /// Null and empty messages both count as no error.
        /// </summary>
        public bool ProxyOptionSelectedPortHasError
        {
            get { return !string.IsNullOrEmpty(ProxyOptionSelectedPortErrorMessage); }
        }

        public string LocalOptionSelectedPort
        {
            get { return _localOptionSelectedPort; }
            set
            {
                if (SetPropertyValue(ref _localOptionSelectedPort, value))
                {
                    LocalOptionSelectedPortErrorMessage = null;
                }
            }
        }

        public string LocalOptionSelectedPortErrorMessage
        {
            get { return _localSelectedPortErrorMessage; }
            set
            {
                if (SetPropertyValue(ref _localSelectedPortErrorMessage, value))
                {
                    RaisePropertyChanged(nameof(LocalOptionSelectedPortHasError));
                }
            }
        }

        public bool LocalOptionSelectedPortHasError
        {
            get { return !string.IsNullOrEmpty(LocalOptionSelectedPortErrorMessage); }
        }

        public FeedConnectionSources SelectedInstallOption
        {
            get { return _selectedInstallOption; }
            set
            {
                // Both port errors are cleared on every assignment, even when the same option is
                // set again, because an error raised for one option is stale once the user
                // switches.
                ProxyOptionSelectedPortErrorMessage = null;
                LocalOptionSelectedPortErrorMessage = null;
                SetPropertyValue(ref _selectedInstallOption, value);
            }
        }

        public string TitleMessage
        {
            get { return _titleMessage; }
            set { SetPropertyValue(ref _titleMessage, value); }
        }

        public string DetailsMessage
        {
            get { return _detailsMessage; }
            set { SetPropertyValue(ref _detailsMessage, value); }
        }

        public bool ShouldShowTargetOption
        {
            get { return SupportsFeedConnectionSource(FeedConnectionSources.TargetConnection); }
        }

        public bool ShouldShowProxyOption
        {
            // The proxy option is hidden whenever the target can connect by itself, so target and
            // proxy are never offered together.
            get { return SupportsFeedConnectionSource(FeedConnectionSources.HostProxy) && !ShouldShowTargetOption; }
        }

        public bool ShouldShowLocalOption
        {
            get { return SupportsFeedConnectionSource(FeedConnectionSources.HostRepository); }
        }

        public bool MultipleOptionsAvailable
        {
            // True only when the local option sits beside target or proxy. For example,
            // TargetConnection|HostRepository gives true, while HostProxy alone gives false.
            get { return (ShouldShowTargetOption || ShouldShowProxyOption) && ShouldShowLocalOption; }
        }

        private bool SupportsFeedConnectionSource(FeedConnectionSources source)
        {
            // Enum.HasFlag returns true for None, so callers that may pass None must exclude it
            // first, as InitializeAsync does.
            return OfflineFeedModel.PossibleFeedConnectionSources.HasFlag(source);
        }

        public override async Task InitializeAsync(bool showProgress)
        {
            // The silent reconnect runs only when the host is not already hosting feeds and the
            // stored source is neither None nor missing from the possible sources. Passing
            // isInteractive false means no prompt is raised at this stage.
            if (!OfflineFeedModel.IsHostingFeeds &&
                OfflineFeedModel.FeedConnectionSource != FeedConnectionSources.None &&
                SupportsFeedConnectionSource(OfflineFeedModel.FeedConnectionSource))
            {
                await OfflineFeedModel.EnsureFeedsConnectedAsync(OfflineFeedModel.FeedConnectionSource, isInteractive: false);
            }

            // There is no point for connecting to any feeds (local or remote) when host is the target
            if (OfflineFeedModel.IsHostingFeeds)
            {
                var newPage = new PackageSelectionPageViewModel(PageNavigator, SoftwareManagementModel);
                await TryInitializePageAsync(newPage, showProgress);
                return;
            }

            if (showProgress)
            {
                PageNavigator.ShowProgress(LocalizedResources.InstallDialog_FeedVerificationProgress);
            }

            // This must finish before DetermineAutomaticNextPageFromPossibleSources, which reads
            // PossibleFeedConnectionSources and the accessibility results.
            await InitalizeOfflineFeedModelAsync(showProgress);

            var nextPage = DetermineAutomaticNextPageFromPossibleSources();
            if (nextPage != null)
            {
                await TryInitializePageAsync(nextPage, showProgress);
            }
            else
            {
                SetTitleAndDescriptionStrings();
                // Preselects the first shown option in the order target, proxy, local, with local
                // as the fallback.
                SelectedInstallOption = ShouldShowTargetOption
                    ? FeedConnectionSources.TargetConnection
                    : ShouldShowProxyOption
                        ? FeedConnectionSources.HostProxy
                        : FeedConnectionSources.HostRepository;
                // This page becomes active only on this branch, where the user has to choose or
                // confirm an option.
                PageNavigator.SetActiveViewModel(this);
            }
        }

        /// <summary>
        /// Initializes a replacement page. A SystemConfigurationException from it leads to the
        /// invalid feeds page built from that exception instead of propagating, while other
        /// exception types still propagate.
        /// </summary>
        private async Task TryInitializePageAsync(BasePageViewModel page, bool showProgress)
        {
            try
            {
                await page.InitializeAsync(showProgress);
            }
            catch (SystemConfigurationException ex)
            {
                var invalidFeedsPage = new InvalidFeedsPageViewModel(PageNavigator, ex);
                await invalidFeedsPage.InitializeAsync();
            }
        }

        private async Task InitalizeOfflineFeedModelAsync(bool showProgress)
        {
            // The task is started without being awaited, so the two-second timer below runs
            // alongside it.
            var offlineFeedModelTask = OfflineFeedModel.InitializeAsync();

            CeipLogging.LogFeedAccessibilityCheck(
                OfflineFeedModel.AggregateTargetAccessibility.ToString(),
                OfflineFeedModel.AggregateHostRepositoryAccessibility.ToString(),
                OfflineFeedModel.AggregateHostProxyAccessibility.ToString(),
                OfflineFeedModel.PossibleFeedConnectionSources.ToString());

            // The progress message is requested only if initialization is still running after two
            // seconds; the final await still waits for full completion either way.
            await Task.WhenAny(Task.Delay(TimeSpan.FromSeconds(2)), offlineFeedModelTask);
            if (!offlineFeedModelTask.IsCompleted && showProgress)
            {
                PageNavigator.ShowProgress(LocalizedResources.InstallDialog_FeedVerificationProgress);
            }

            await offlineFeedModelTask; // To make sure any exception that may have occurred is handled.
        }

        private BasePageViewModel DetermineAutomaticNextPageFromPossibleSources()
        {
            // With some source possible, null keeps this page whenever the target cannot connect
            // by itself or a choice exists. For example, TargetConnection|HostProxy hides proxy
            // and local, so it goes straight to GetNextPage.
            if (OfflineFeedModel.PossibleFeedConnectionSources != FeedConnectionSources.None)
            {
                if (!ShouldShowTargetOption || MultipleOptionsAvailable)
                {
                    return null;
                }
                return GetNextPage();
            }

            // With no usable source, the troubleshooting page is chosen when the target cannot
            // reach any feed through the host; otherwise the invalid feeds page lists
            // InaccessibleFeedUris.
            if (!OfflineFeedModel.CanTargetAccessAnyFeedUsingHost)
            {
                return new OfflineTroubleshootingPageViewModel(PageNavigator);
            }

            return new InvalidFeedsPageViewModel(PageNavigator, OfflineFeedModel.InaccessibleFeedUris);
        }

        private BasePageViewModel GetNextPage()
        {
            // Package selection is next when a system image is already installed; otherwise the
            // user picks a system image first.
            return SoftwareManagementModel.InstalledSystemImage is not null
                ? new PackageSelectionPageViewModel(PageNavigator, SoftwareManagementModel)
                : new SystemImageSelectionPageViewModel(PageNavigator, SoftwareManagementModel);
        }

        private void SetTitleAndDescriptionStrings()
        {
            TitleMessage = OfflineFeedModel.PossibleFeedConnectionSources.HasFlag(FeedConnectionSources.TargetConnection)
                ? string.Empty // Similar to online version of install dialog, a title saying that the target is a Microsoft Windows OS can be confusing
                : LocalizedResources.InstallDialog_OfflineTargetInstallation;
            // The details text asks for a choice when several options exist and shows the proxy
            // prompt only when HostProxy is the sole flag. Every other combination gets the local
            // packages text.
            DetailsMessage = MultipleOptionsAvailable
                ? LocalizedResources.InstallDialog_PackageSelection
                : OfflineFeedModel.PossibleFeedConnectionSources == FeedConnectionSources.HostProxy
                    ? LocalizedResources.InstallDialog_AllowProxyPrompt
                    : LocalizedResources.InstallDialog_UseLocalPackages;
        }

        protected override async Task OnNextAsync()
        {
            // For host options the port must be accepted before any connection attempt. A rejected
            // port shows an inline error on the selected option's field and keeps the user on this
            // page.
            if (SelectedInstallOption != FeedConnectionSources.TargetConnection) // No need to setup a server for target
            {
                // Every option other than HostRepository reaching here uses the proxy port text.
                var selectedPort = SelectedInstallOption == FeedConnectionSources.HostRepository
                    ? LocalOptionSelectedPort
                    : ProxyOptionSelectedPort;
                if (!OfflineFeedModel.TrySetPort(selectedPort))
                {
                    SetPortErrorMessage(SelectedInstallOption, LocalizedResources.InstallDialog_PortOutOfRangeWarning);
                    return;
                }
                PageNavigator.ShowProgress(LocalizedResources.InstallDialog_StartingWebServer);
            }

            try
            {
                // Passing isInteractive true lets the feed host prompt (for the firewall) here, unlike the silent
                // reconnect during initialization.
                var connectionEstablished = await OfflineFeedModel.EnsureFeedsConnectedAsync(SelectedInstallOption, isInteractive: true);

                // A false result means the feeds could not be reached, so the invalid feeds page
                // lists InaccessibleFeedUris.
                BasePageViewModel nextPage = connectionEstablished
                    ? GetNextPage()
                    : new InvalidFeedsPageViewModel(PageNavigator, OfflineFeedModel.InaccessibleFeedUris);

                await nextPage.InitializeAsync();
            }
            catch (SystemConfigurationException ex)
            {
                ShowFeedConfigurationErrorMessage(ex);
                // Hosting is stopped after a failure and this page is made active again, so the
                // user can change the option or port and retry.
                await OfflineFeedModel.StopHostingFeedsAsync();
                PageNavigator.SetActiveViewModel(this);
            }
            catch (FeedHostException ex)
            {
                ShowFeedHostExceptionErrorMessage(SelectedInstallOption, ex);
                await OfflineFeedModel.StopHostingFeedsAsync();
                PageNavigator.SetActiveViewModel(this);
            }
        }

        private void ShowFeedConfigurationErrorMessage(SystemConfigurationException exception)
        {
            // The exception message is used, or the numeric error code when the message is null or
            // empty.
            var details = FormatSystemConfigurationErrorDetails(exception.Message, exception.ErrorCode);
            var message = LocalizedResources.InstallDialog_ModifyFeedsFailed + "\n\n" + details;
            PageNavigator.ShowMessageBox(message, System.Windows.MessageBoxButton.OK);
        }

        private void ShowFeedHostExceptionErrorMessage(FeedConnectionSources connectionSource, FeedHostException e)
        {
            // No need to show a popup for a port issue since there is inline support for this error.
            if (e.ReturnCode == FeedHostReturnCode.PORT_NOT_AVAILABLE)
            {
                SetPortErrorMessage(connectionSource, LocalizedResources.InstallDialog_PortInUseWarning);
                return;
            }

            // Every other return code goes into a message box with text from
            // GetFeedHostErrorMessage.
            PageNavigator.ShowMessageBox(GetFeedHostErrorMessage(e), System.Windows.MessageBoxButton.OK);
        }

        /// <summary>
        /// Any source other than HostRepository routes the error to the proxy port field.
        /// </summary>
        private void SetPortErrorMessage(FeedConnectionSources connectionSource, string message)
        {
            if (connectionSource == FeedConnectionSources.HostRepository)
            {
                LocalOptionSelectedPortErrorMessage = message;
                return;
            }

            ProxyOptionSelectedPortErrorMessage = message;
        }

        private string GetFeedHostErrorMessage(FeedHostException exception)
        {
            var result = exception.ReturnCode;
            // Known return codes map to their localized texts; any other code is formatted into
            // the generic message using the current culture.
            return result switch
            {
                FeedHostReturnCode.NO_AVAILABLE_PORTS => LocalizedResources.InstallDialog_FeedHostError_UnableToFindUnusedPort,
                FeedHostReturnCode.ADD_PORT_TO_FIREWALL_EXCEPTION_LIST_FAILED => LocalizedResources.InstallDialog_FeedHostError_UnableToAllowPortInFirewall,
                FeedHostReturnCode.NI_IPMSVC_ACCESS_DENIED => LocalizedResources.InstallDialog_FeedHostError_RequiresAdministrator,
                FeedHostReturnCode.NI_IPMSVC_PORT_IS_BLOCKED_BY_SECURITY_RULES => LocalizedResources.InstallDialog_FeedHostError_PortBlocked,
                FeedHostReturnCode.PORT_NOT_AVAILABLE => LocalizedResources.InstallDialog_FeedHostError_PortInUse,
                FeedHostReturnCode.INVALID_FEED_URI_FORMAT => LocalizedResources.InstallDialog_FeedHostError_InvalidFeedUriFormat,
                FeedHostReturnCode.ALREADY_EXISTING_WEB_SERVER => LocalizedResources.InstallDialog_FeedHostError_WebServerAlreadyRunning,
                _ => string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedResources.InstallDialog_FeedHostError_MiscError, exception.ReturnCode),
            };
        }

        /// <summary>
        /// Null and empty details both fall back to the error code, cast to int and formatted with
        /// the current culture.
        /// </summary>
        private static string FormatSystemConfigurationErrorDetails(string details, ErrorCode errorCode)
        {
            return !string.IsNullOrEmpty(details)
                ? details
                : string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedResources.ErrorCode, (int)errorCode);
        }
    }
}

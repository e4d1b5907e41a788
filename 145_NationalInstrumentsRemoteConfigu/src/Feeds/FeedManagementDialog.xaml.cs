/*
 * Code-behind for a dialog that lists, adds, edits and removes the software feeds of a remote
 * system. The constructor creates the view model over a configuration session and sets it as
 * DataContext, and the feed list is queried once the dialog loads, closing the dialog if that
 * query fails. The add, edit and remove handlers run their view model calls through
 * PerformFeedManagementOperationAsync, which shows any SystemConfigurationException and re-queries
 * when the installer is locked or access is denied. Add and edit reopen the editor while the
 * system answers InstallerInvalidArg. The view model is disposed on close, and HResult passes
 * through its numeric result.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Internal.MAX.Interop;
using NationalInstruments.RemoteConfiguration.Wpf.Ceip;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Feeds
{
    /// <summary>
    /// Interaction logic for FeedManagementDialog.xaml<br/>
    /// </summary>
    public partial class FeedManagementDialog : IDialogWithNumericResult
    {
        #region Constructors

        public FeedManagementDialog(string systemAddress, string username, string password)
            : this(new SystemConfigurationSession(systemAddress, username, password))
        {
        }

        internal FeedManagementDialog(ISystemConfigurationSession session)
        {
            // The title format receives the hostname first and the IP address second.
            Title = string.Format(CultureInfo.CurrentCulture, LocalizedResources.FeedManagement_Title, session.Hostname, session.IpAddress);
            ErrorHandlerTitle = LocalizedResources.FeedManagement_ErrorTitle;

            ViewModel = new FeedManagementViewModel(session);
            // DataContext is set before InitializeComponent so bindings resolve against the view
            // model from the start.
            DataContext = ViewModel;

            InitializeComponent();
            CeipLogging.LogManageFeedsDialogOpened();
        }

        #endregion

        #region Properties

        internal FeedManagementViewModel ViewModel { get; }

        public int? HResult => ViewModel.HResult;

        #endregion

        #region Methods

        protected override void OnClosed(EventArgs e)
        {
            // Disposed before the base close handling runs.
            ViewModel.Dispose();
            base.OnClosed(e);
        }

        /// <summary>
        /// Queries the feeds of the system once the dialog is loaded.
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Not awaited; SystemConfigurationException is handled inside QueryFeedsAsync.
            AsyncHelpers.IgnoreAwait(QueryFeedsAsync());
        }

        protected override string FormatExceptionDetails(SystemConfigurationException ex)
        {
            // Two installer error codes get specific explanatory text; every other code uses the
            // base formatting.
            switch (ex.ErrorCode)
            {
                case ErrorCode.InstallerSessionNewFeed:
                    return Wpf.Resources.LocalizedResources.FeedManagementOverride_SoftwareTooOld;

                case ErrorCode.InstallerInvalidArg:
                    return Wpf.Resources.LocalizedResources.FeedManagementOverride_InvalidArg;

                default:
                    return base.FormatExceptionDetails(ex);
            }
        }

        private async Task QueryFeedsAsync()
        {
            try
            {
                await ViewModel.QueryFeedsAsync();
            }
            catch (SystemConfigurationException ex)
            {
                // ErrorHandler may be null, in which case nothing is shown; the dialog closes
                // either way because no feed list is available.
                ErrorHandler?.Invoke(Wpf.Resources.LocalizedResources.FeedManagement_QueryFailed, ex);
                Close();
            }
        }

        #region Event Handlers

        private void AddFeedButton_Click(object sender, RoutedEventArgs e)
        {
            AsyncHelpers.IgnoreAwait(PromptAddEditUntilValidOrCanceledAsync(null, isAdd: true));
        }

        private void EditFeedButton_Click(object sender, RoutedEventArgs e)
        {
            // When the clicked element's DataContext is not a FeedViewModel, the list is
            // re-queried instead of opening the editor.
            if (!((sender as FrameworkElement)?.DataContext is FeedViewModel feedViewModel))
            {
                AsyncHelpers.IgnoreAwait(QueryFeedsAsync());
                return;
            }

            AsyncHelpers.IgnoreAwait(PromptAddEditUntilValidOrCanceledAsync(feedViewModel, isAdd: false));
        }

        private async Task PromptAddEditUntilValidOrCanceledAsync(FeedViewModel feedViewModel, bool isAdd)
        {
            // For an add the feed view model is null, so both feeds start null and the editor
            // begins from its defaults in add mode.
            var originalFeed = feedViewModel?.Feed;
            var currentFeed = originalFeed;
            bool? result;
            ErrorCode errorCode;

            // Prompt the user again while the entered feed is rejected as invalid, or until the user cancels.
            do
            {
                // A new editor is opened each pass with the last entered feed as current, so a
                // rejected entry is shown again for correction, while the original stays the
                // comparison baseline.
                var feedEditDialog = new AddEditSoftwareFeed(this, currentFeed, originalFeed);
                result = feedEditDialog.ShowDialog();

                // Cancel or close (false or null) ends the loop before errorCode is assigned, and
                // the while condition is not reached.
                if (result != true)
                    break;

                currentFeed = feedEditDialog.SoftwareFeed;
                errorCode =
                    isAdd
                        ? await PerformFeedManagementOperationAsync(() => ViewModel.AddFeedAsync(currentFeed))
                        : await PerformFeedManagementOperationAsync(() => ViewModel.ModifyFeedAsync(feedViewModel, originalFeed.Name, feedEditDialog.SoftwareFeed));
            }
            while (errorCode == ErrorCode.InstallerInvalidArg);
        }

        private void RemoveFeedButton_Click(object sender, RoutedEventArgs e)
        {
            var senderElement = sender as FrameworkElement;
            if (!(senderElement?.DataContext is FeedViewModel feedViewModel))
            {
                AsyncHelpers.IgnoreAwait(QueryFeedsAsync());
                return;
            }

            // Removal runs only after the user answers Yes to this confirmation.
            var result = MessageBox.Show(
                string.Format(CultureInfo.CurrentCulture,
                    LocalizedResources.FeedManagement_RemoveFeedConfirmationDialogText,
                    feedViewModel.Name),
                Title, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
            if (result == MessageBoxResult.Yes)
            {
                AsyncHelpers.IgnoreAwait(PerformFeedManagementOperationAsync(() => ViewModel.RemoveFeedAsync(feedViewModel)));
            }
        }

        private async Task<ErrorCode> PerformFeedManagementOperationAsync(Func<Task> operation)
        {
            // Stays Success when the operation completes without a SystemConfigurationException.
            var errorCode = ErrorCode.Success;
            try
            {
                await operation();
            }
            catch (SystemConfigurationException ex)
            {
                errorCode = ex.ErrorCode;
                ShowErrorMessage(Wpf.Resources.LocalizedResources.FeedManagement_OperationFailed, ex);

                // If this was caused by another process modifying the feeds list (In another MAX instance),
                // re-query the feeds list to reflect actual system configuration.
                if (ex.ErrorCode == ErrorCode.InstallerLocked || ex.ErrorCode == ErrorCode.InstallerAccessDenied)
                    await Dispatcher.InvokeAsync(QueryFeedsAsync);
            }
            return errorCode;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // True when HResult is null or zero; e.g. an HResult of -5 sets DialogResult to false.
            DialogResult = (HResult ?? 0) == 0;
        }

        #endregion Event Handlers

        #endregion Methods
    }
}

/*
 * InitializeAsync subscribes the page to the session's operation updates and copies each status
 * message into ProgressMessage. StopTrackingUpdates removes that handler. The _isTracking flag
 * makes both calls idempotent, so repeated initialization never subscribes twice. The subscription
 * lasts until StopTrackingUpdates is called.
 */
using System.Threading.Tasks;
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    /// <summary>
    /// Page shown while software is installed: it shows the target's progress messages until tracking stops, and
    /// can't be closed meanwhile.
    /// </summary>
    internal class InstallProgressPageViewModel : BasePageViewModel
    {
        private readonly SoftwareManagementModel _softwareManagementModel;
        /// <summary>
        /// Shown until the first status update with text arrives.
        /// </summary>
        private string _progressMessage = LocalizedResources.InstallDialog_InstallProgress_StartingInstall;
        private bool _isTracking;

        public InstallProgressPageViewModel(IPageNavigator pageNavigator, SoftwareManagementModel softwareManagementModel)
            : base(pageNavigator, SoftwareDialogPage.InstallProgress)
        {
            _softwareManagementModel = softwareManagementModel;
            // Close stays disabled here; nothing in this class enables it again.
            CloseCommand.CanExecute = false;
        }

        public string ProgressMessage
        {
            get => _progressMessage;
            private set => this.SetPropertyValue(ref _progressMessage, value);
        }

        public override Task InitializeAsync(bool showProgress)
        {
            if (!_isTracking)
            {
                _isTracking = true;
                // Subscribed before base initialization runs, so updates from the start are
                // caught.
                _softwareManagementModel.Session.OperationUpdateReceived += OnOperationUpdateReceived;
            }
            return base.InitializeAsync(showProgress);
        }

        public void StopTrackingUpdates()
        {
            if (_isTracking)
            {
                _isTracking = false;
                _softwareManagementModel.Session.OperationUpdateReceived -= OnOperationUpdateReceived;
            }
        }

        private void OnOperationUpdateReceived(object sender, TargetEventArgs e)
        {
            // Other event types, and status updates with empty text, leave the last message on
            // screen.
            if (e.TargetEventType == TargetEventType.OperationStatus && !string.IsNullOrEmpty(e.Message))
            {
                ProgressMessage = e.Message;
            }
        }
    }

    /// <summary>
    /// Final page after a change failed, with the failure's details. Closing it reports a failed result.
    /// </summary>
    internal class InstallFailedPageViewModel : BasePageViewModel
    {
        /// <summary>
        /// Message is the fixed failure text; details carries the specific cause given by the
        /// caller.
        /// </summary>
        public InstallFailedPageViewModel(IPageNavigator pageNavigator, string details)
            : base(pageNavigator, SoftwareDialogPage.InstallFailed)
        {
            Message = LocalizedResources.InstallDialog_SoftwareUpdateFailed;
            Details = details;
            // The close button is relabeled to the plain close text on this final page.
            CloseCommand.Text = LocalizedResources.Dialog_CloseButton;
        }

        public string Message { get; }

        public string Details { get; }
    }
}

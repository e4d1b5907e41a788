/*
 * Runs a disk format on a remote system and exposes its progress as bindable states for the
 * dialog: an overall state, an erase step, a restart step, and two lines of text. FormatAsync
 * listens to the session's update events only while the format call is pending. Those events move
 * the erase step to running, then to succeeded, and start the restart step. When the call ends,
 * the outcome sets the final states, stores a status code in HResult and logs it. The view model
 * owns the session and disposes it.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.RemoteConfiguration.Wpf.Ceip;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Format
{
    internal class FormatDiskViewModel : ViewModel
    {
        public FormatDiskViewModel(ISystemConfigurationSession session)
        {
            _session = session;
            // The default choice, which the dialog can change before formatting because this
            // setter is public.
            NetworkInterfaceSettings = NetworkInterfaceSettings.ResetPrimaryResetOthers;
            DialogState = OperationState.Pending;
        }

        public OperationState DialogState
        {
            get { return _dialogState; }
            private set { this.SetPropertyValue(ref _dialogState, value); }
        }

        public string PrimaryText
        {
            get { return _primaryText; }
            private set { this.SetPropertyValue(ref _primaryText, value); }
        }

        public string DetailText
        {
            get { return _detailText; }
            private set { this.SetPropertyValue(ref _detailText, value); }
        }

        public NetworkInterfaceSettings NetworkInterfaceSettings
        {
            get { return _networkInterfaceSettings; }
            set { this.SetPropertyValue(ref _networkInterfaceSettings, value); }
        }

        public OperationState FormatStepState
        {
            get { return _formatStepState; }
            private set { this.SetPropertyValue(ref _formatStepState, value); }
        }

        public OperationState RestartStepState
        {
            get { return _restartStepState; }
            private set { this.SetPropertyValue(ref _restartStepState, value); }
        }

        /// <summary>
        /// Stays null until a format either completes or fails with SystemConfigurationException.
        /// Any other exception propagates and leaves it null.
        /// </summary>
        public int? HResult { get; private set; }

        protected override void DisposeManagedResources()
        {
            _session?.Dispose();
            base.DisposeManagedResources();
        }

        public async Task FormatAsync()
        {
            DialogState = OperationState.Running;

            DetailText = LocalizedResources.OperationInProgress_PleaseWait;
            // The animator writes its animated text into PrimaryText. The using block scopes it to
            // the operation on both the success and failure paths.
            using (new EllipsisAnimator(LocalizedResources.FormatDialog_Formatting, t => PrimaryText = t))
            {
                // The handler is attached before the call starts, so updates raised early in the
                // format still reach the step states.
                _session.OperationUpdateReceived += OnOperationUpdateReceived;

                try
                {
                    await _session.FormatAsync(NetworkInterfaceSettings).ConfigureAwait(true);

                    // Only the restart step is marked here. The erase step is expected to be
                    // Succeeded already, set by the PercentComplete handling below.
                    RestartStepState = OperationState.Succeeded;
                    DialogState = OperationState.Succeeded;
                    PrimaryText = LocalizedResources.FormatDialog_FormatSuccess;

                    RecordFormatStatus(0);
                }
                catch (SystemConfigurationException ex)
                {
                    HandleFormatException(ex);

                    // The error code becomes HResult, so a nonzero code makes the dialog's close
                    // report false.
                    RecordFormatStatus((int)ex.ErrorCode, ex.Message);
                }
                finally
                {
                    // Detaching in finally keeps the session from calling into this view model
                    // after the operation, whether it succeeded or failed.
                    _session.OperationUpdateReceived -= OnOperationUpdateReceived;
                }
            }
        }

        private void HandleFormatException(SystemConfigurationException ex)
        {
            DetailText = ex.Message;

            // With no message, the numeric code is shown instead, formatted invariantly so the
            // digits do not vary by culture.
            if (string.IsNullOrEmpty(DetailText))
            {
                DetailText = string.Format(System.Globalization.CultureInfo.InvariantCulture, LocalizedResources.ErrorCode, (int)(ex.ErrorCode));
            }

            // The failure is pinned on whichever step was in progress. An erase that had not
            // succeeded fails. Otherwise the restart fails, but only if it was running. If neither
            // applies, only the overall state fails.
            if (FormatStepState == OperationState.Pending || FormatStepState == OperationState.Running)
            {
                FormatStepState = OperationState.Failed;
            }
            else if (RestartStepState == OperationState.Running)
            {
                RestartStepState = OperationState.Failed;
            }

            DialogState = OperationState.Failed;
            PrimaryText = LocalizedResources.FormatDialog_FormatError;
        }

        private void RecordFormatStatus(int statusCode, string errorMessage = null)
        {
            // Stored before logging, so the dialog sees the code even if the logging call throws.
            HResult = statusCode;

            CeipLogging.LogFormatOperation(
                string.Empty,
                string.Empty,
                _session.ProductName,
                NetworkInterfaceSettings,
                statusCode,
                errorMessage);
        }

        private void OnOperationUpdateReceived(object sender, TargetEventArgs args)
        {
            switch (args.TargetEventType)
            {
                case TargetEventType.PercentComplete:
                    // A value of 0 while the erase is running marks the switch from erase to
                    // restart. For example, with FormatStepState Running and NumericData 0, the
                    // erase becomes Succeeded and the restart Running. With the erase still
                    // Pending, or any nonzero value, nothing changes.
                    if (FormatStepState == OperationState.Running && args.NumericData == 0)
                    {
                        FormatStepState = OperationState.Succeeded;
                        RestartStepState = OperationState.Running;
                    }

                    break;
                case TargetEventType.OperationStatus:
                    // A status message before the erase has succeeded means the erase is under way.
                    if (FormatStepState != OperationState.Succeeded)
                    {
                        FormatStepState = OperationState.Running;
                    }
                    break;
                default:
                    break;
            }
        }

        private readonly ISystemConfigurationSession _session;
        private OperationState _dialogState;
        private string _primaryText;
        private string _detailText;
        private NetworkInterfaceSettings _networkInterfaceSettings;
        private OperationState _formatStepState;
        private OperationState _restartStepState;
    }
}

/*
 * Holds what the connection status dialog shows and the outcome it returns. Setting Status picks
 * the description text and raises change notifications for the derived properties. TargetOffline
 * and Failed need user input and turn the button into Close. The dialog listens to CloseRequested,
 * which fires when the connector closes a view model that needs no input, or when the user
 * requests reconnect or remove after Status records that choice.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    internal class CachedSystemConnectorStatusViewModel : NotifyPropertyChangedBase
    {
        private string _dialogTitle;
        private string _descriptionText;
        private CachedSystemConnectionStatus _status;

        public CachedSystemConnectorStatusViewModel(string systemAddress, CachedSystemConnectionStatus initialStatus)
        {
            // The address fills the format item of the localized title.
            DialogTitle = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CachedSystemConnector_Title, systemAddress);
            Status = initialStatus;
        }

        public event EventHandler CloseRequested;

        public string DialogTitle
        {
            get { return _dialogTitle; }
            internal set { SetPropertyValue(ref _dialogTitle, value); }
        }

        public CachedSystemConnectionStatus Status
        {
            get { return _status; }
            set
            {
                // Assigned without a change check, so the notifications below fire even when the
                // value is unchanged.
                _status = value;

                // Statuses without a case, such as Succeeded, Canceled or the reconnect and remove
                // requests, keep the previous description text.
                switch (value)
                {
                    case CachedSystemConnectionStatus.Connecting:
                    case CachedSystemConnectionStatus.CredentialsFailed:
                        DescriptionText = LocalizedStrings.CachedSystemConnector_ConnectingToRemoteSystem;
                        break;
                    case CachedSystemConnectionStatus.PingSucceeded:
                        DescriptionText = LocalizedStrings.CachedSystemConnector_RefreshingHardware;
                        break;
                    case CachedSystemConnectionStatus.TargetOffline:
                        DescriptionText = LocalizedStrings.AddHardwareDialog_SystemNotReached;
                        break;
                    case CachedSystemConnectionStatus.Failed:
                        DescriptionText = LocalizedStrings.CachedSystemConnector_AddTargetFailed;
                        break;
                }
                NotifyPropertyChanged(nameof(StatusRequiresUserInput));
                NotifyPropertyChanged(nameof(CloseCancelButtonLabel));
            }
        }

        public bool StatusRequiresUserInput
        {
            get
            {
                // Only failures the user must act on; CredentialsFailed is shown as still
                // connecting.
                return _status == CachedSystemConnectionStatus.TargetOffline ||
                       _status == CachedSystemConnectionStatus.Failed;
            }
        }

        public string CloseCancelButtonLabel
        {
            get
            {
                if (StatusRequiresUserInput)
                {
                    // Close when the operation has ended and awaits a decision; Cancel while work
                    // is still in progress.
                    return Core.Resources.LocalizedStrings.CommonStrings_Close;
                }

                return Core.Resources.LocalizedStrings.CommonStrings_Cancel;
            }
        }

        public string DescriptionText
        {
            get { return _descriptionText; }
            private set { SetPropertyValue(ref _descriptionText, value); }
        }

        public void CloseIfNoUserInputNeeded()
        {
            if (!StatusRequiresUserInput)
            {
                CloseDialog();
            }
        }

        public void RequestReconnect()
        {
            // Status is set before closing, so the awaiting connector reads the request once the
            // dialog returns.
            Status = CachedSystemConnectionStatus.ReconnectSystemRequested;
            CloseDialog();
        }

        public void RequestRemove()
        {
            Status = CachedSystemConnectionStatus.RemoveSystemRequested;
            CloseDialog();
        }

        private void CloseDialog()
        {
            CloseRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}

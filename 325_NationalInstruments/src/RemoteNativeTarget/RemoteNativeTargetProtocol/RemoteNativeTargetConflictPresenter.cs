/*
 * Shows the dialogs used for remote target conflict handling. A detected conflict type becomes a
 * radio-button message, and the user's choice is mapped to a ConflictResolutionOption; exceptions
 * are shown as an unexpected pull sync error dialog.
 */
using System.Windows;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.SystemModel;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Core;

using System;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal class RemoteNativeTargetConflictPresenter : ConflictPresenterBase
    {
        public RemoteNativeTargetConflictPresenter()
        {
        }

        protected override ConflictResolutionOption DoShowConflictDialog(ConflictType conflictType)
        {
            var remoteNativeTargetConnectionMessage = RemoteNativeTargetConnectionMessage.CreateAsConflictDetectedMessage(conflictType);
            return GenerateConflictResolutionOption(ShowRadioButtonDialogAndReturnSelectedResult(remoteNativeTargetConnectionMessage));
        }

        private static ConflictResolutionOption GenerateConflictResolutionOption(ConnectionMessageResult? messageResult)
        {
            // Mapping: OK with selection 0 gives CleanUpTarget, while OK with selection 1 gives
            // DisconnectFromTarget. Any other button also gives DisconnectFromTarget; a selection
            // of 2 or more trips the assert and still disconnects.
            if (messageResult.Value.MessageResult == MessageBoxResult.OK)
            {
                if (messageResult.Value.SelectionIndex == 0)
                {
                    return ConflictResolutionOption.CleanUpTarget;
                }

                Log.Assert(2902258424, messageResult.Value.SelectionIndex < 2, "There is no third choice except cleanup or disconnect from target.");
                return ConflictResolutionOption.DisconnectFromTarget;
            }
            return ConflictResolutionOption.DisconnectFromTarget;
        }

        protected override void DoShowExceptionDialog(Exception exception)
        {
            var remoteNativeTargetConnectionMessage = RemoteNativeTargetConnectionMessage.CreateAsUnexpectedPullSyncExceptionMessage(exception);
            ShowDialogAndReturnSelectedResult(remoteNativeTargetConnectionMessage);
        }
    }
}

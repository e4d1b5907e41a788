using System;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Presenter class that displays the built applicaton debugging conflict dialog.
    /// The presenter is not Envoy boundary friendly, it requires the following post initialization steps:
    /// 1) Initialize()
    /// </summary>
    internal class BuiltApplicationDebugTargetConflictPresenter : ConflictPresenterBase
    {
        #region Private Data

        private NIMessageBoxWindow _messageBoxWindow;

        #endregion

        #region Protected/Internal Functions

        /// <summary>
        /// Show the conflict dialog.
        /// </summary>
        protected override ConflictResolutionOption DoShowConflictDialog(ConflictType conflictType)
        {
            // Only one dialog should be open at a time. A second one is reported but still shown.
            if (ConnectionService.CurrentlyDisplayedDialog != null || _messageBoxWindow != null)
            {
                Log.ReportError(0xDB234322, "No dialog should be displayed when showing built application debugging conflict dialog.");
            }

            // A conflict is not expected here, because matching debug files should prevent it.
            // Reaching this path is logged as an internal error.
            Log.ReportErrorInternal(0xCF9AC262, $"Unexpected conflict {conflictType}.  " +
                                    "Built application debugging currently relies on the component debug file to validate whether the source matches or not, " +
                                    "we should never get a conflict if the debug file already matches."
                                   );

            _messageBoxWindow = new NIMessageBoxWindow();

            _messageBoxWindow.Caption = LocalizedStrings.BuiltApplicationDebuggingFailedDialogTitle;
            _messageBoxWindow.StandardIcon = NIMessageBoxImage.Error;
            _messageBoxWindow.MessageBoxText = LocalizedStrings.DebugFileMismatchWhenAttachingDebuggerMessage;
            _messageBoxWindow.Button = NIMessageBoxButton.OK;

            // Blocks until the user closes the box. The only answer is to disconnect.
            _messageBoxWindow.ShowModal(GetOwningWindow());

            return ConflictResolutionOption.DisconnectFromTarget;
        }

        /// <summary>
        /// Close the currently displayed conflict or exception dialog(s).
        /// </summary>
        protected override void DoCloseCurrentDisplayedDialog()
        {
            if (_messageBoxWindow != null)
            {
                _messageBoxWindow.Close();
                // Cleared so that a later show does not report a stale dialog.
                _messageBoxWindow = null;
            }
        }

        /// <summary>
        /// No exception dialog is shown for this target, so just do nothing.
        /// </summary>
        protected override void DoShowExceptionDialog(System.Exception exception)
        {
        }

        #endregion
    }
}

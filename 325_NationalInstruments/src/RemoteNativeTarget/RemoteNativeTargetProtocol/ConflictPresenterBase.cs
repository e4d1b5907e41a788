using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Shell;
using NationalInstruments.Compiler;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Base class for presenters that display conflicts and exceptions to the user.
    /// </summary>
    internal abstract class ConflictPresenterBase : ConnectionDialogsHelperBase, IConflictPresenter
    {
        #region Private Fields
        /// <summary>
        /// Caches the UI check. It stays null until the first dialog request and is not reset
        /// afterwards.
        /// </summary>
        internal bool? DocumentHasAttachedUI { get; set; } = null;
        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        protected ConflictPresenterBase()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Shows the appropriate conflict dialog to the user.
        /// </summary>
        /// <param name="conflictType">
        /// The ConflictType that occurred that triggered this call to ShowConflictDialog.  Can be
        /// either Download or Undeployed Conflict.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token that should be used to determine if the dialog should be
        /// canceled.
        /// </param>
        public Task<ConflictResolutionOption> ShowConflictDialogAsync(ConflictType conflictType, CompileCancellationToken cancellationToken)
        {
            // Dialogs run on the UI thread through the activity manager. The task completes with
            // the chosen resolution.
            return ScheduledActivityManager
                .RunUIActivityAsync("Show conflict dialog",
                    () =>
                    {
                        // If there is no UI or the request was cancelled, the dialog is skipped
                        // and the target is disconnected, so headless sessions never block.
                        if (!HasAttachedUI() || cancellationToken.IsCancellationRequested)
                        {
                            return ConflictResolutionOption.DisconnectFromTarget;
                        }
                        else
                        {
                            return DoShowConflictDialog(conflictType);
                        }
                    });
        }

        /// <summary>
        /// Shows the exception dialog to the user.
        /// </summary>
        /// <param name="exception">
        /// The exception that occurred that caused the attach and connect to fail.
        /// </param>
        public Task ShowExceptionDialogAsync(Exception exception)
        {
            // Without an attached UI, the exception is dropped silently.
            return ScheduledActivityManager.RunUIActivityAsync("Show exception dialog", () =>
            {
                if (HasAttachedUI())
                {
                    DoShowExceptionDialog(exception);
                }
            });
        }

        /// <summary>
        /// Clear either the conflict dialog.
        /// </summary>
        public void ClearDisplayedConflictDialog()
        {
            ClearDisplayedDialog();
        }

        /// <summary>
        /// Not supported by this presenter.
        /// </summary>
        public IDisposable TemporarilyDisableInteractivity(ConflictResolutionOption resolutionOption)
        {
            // Callers must not request interactivity suspension from these presenters.
            throw new NotSupportedException();
        }

        #endregion
        #region Protected/Internal Functions

        /// <summary>
        /// Show the conflict dialog presented by this class.
        /// </summary>
        /// <param name="conflictType">
        /// The ConflictType that occurred that triggered this call to ShowConflictDialog.  Can be
        /// either Download or Undeployed Conflict.
        /// </param>
        /// <returns>
        /// The ConflictResolutionOption that is returned from dialog, describing how to proceed from
        /// the conflict dialog.</returns>
        /// <remarks>
        /// All dialog-related code running on the UI thread after all pending messages with higher
        /// priority have been processed.
        /// </remarks>
        protected abstract ConflictResolutionOption DoShowConflictDialog(ConflictType conflictType);

        /// <summary>
        /// Show the exception dialog presented by this class.
        /// </summary>
        /// <param name="exception">
        /// The exception that occurred that caused the attach and connect to fail.
        /// </param>
        /// <remarks>
        /// All dialog-related code running on the UI thread after all pending messages with higher
        /// priority have been processed.
        /// </remarks>
        protected abstract void DoShowExceptionDialog(Exception exception);

        #endregion

        /// <summary>
        /// Find out whether the open document has an attached visual or not
        /// </summary>
        /// <returns>True if document has an attached visual</returns>
        private bool HasAttachedUI()
        {
            // Queries the document manager only once per presenter and reuses the result for every
            // later dialog.
            if (DocumentHasAttachedUI.HasValue)
            {
                return DocumentHasAttachedUI.Value;
            }

            bool hasUI = false;

            hasUI = ConnectionService.AssociatedEnvoy.Host.GetSharedExportedValue<IDocumentManager>().HasAttachedUI;

            DocumentHasAttachedUI = hasUI;

            return hasUI;
        }
    }
}

using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides methods to work with <see cref="OperationProgressInfo"/>.
    /// </summary>
    [StableApi]
    public static class OperationProgressUtilities
    {
        /// <summary>
        /// Settable internally so the window owner lookup can be replaced. The default parents the
        /// dialog to the active non-message-box window.
        /// </summary>
        internal static Action<NIMessageBoxWindow> MessageBoxInitializer { get; set; } = FindAndSetWindowOwner;

        /// <summary>
        /// Shows a progress spinner while waiting for an operation to complete.
        /// </summary>
        /// <param name="progressInfo">An instance of <see cref="OperationProgressInfo"/> for the operation.</param>
        /// <remarks>
        /// This method will run synchronously until the operation completes. This can cause the UI to become
        /// unresponsive while the operation is running. To keep the UI responsive while waiting for the operation
        /// to complete, await on the result returned from this method.
        /// </remarks>
        public static async Task ShowSpinningProgressAsync(this OperationProgressInfo progressInfo)
        {
            var deploymentTask = progressInfo.TrackingInfo.Task;
            // Delayed mode waits up to 500 ms first. Operations that finish within that time show
            // no dialog at all.
            if (!progressInfo.ShowProgressImmediately)
            {
                // Even if a quick deployment, still show small progress spinner
                _ = await Task.WhenAny(Task.Delay(500), deploymentTask);
                if (deploymentTask.IsCompleted)
                {
                    // Awaiting the completed task rethrows its fault or cancellation to the
                    // caller.
                    await deploymentTask;
                    return;
                }
            }

            // Checked again because in immediate mode the task may already be done, so no dialog
            // is needed.
            if (!deploymentTask.IsCompleted)
            {
                if (progressInfo.ShowProgressImmediately)
                {
                    // Ensure that parent editor document tab item is selected.
                    await Task.Yield();
                }

                // Returns only after the dialog closes and, if the user closed it early, after the
                // operation finishes.
                await ShowSpinningProgressCoreAsync(progressInfo);
            }
        }

        /// <summary>
        /// Awaits an operation, shows a progress spinner while the operation is in-progress, and shows a result
        /// dialog when the operation completes.
        /// </summary>
        /// <param name="progressInfo">An instance of <see cref="OperationProgressInfo"/> for the operation.</param>
        /// <remarks>
        /// This method will run synchronously until the operation completes. This can cause the UI to become
        /// unresponsive while the operation is running. To keep the UI responsive while waiting for the operation
        /// to complete, await on the result returned from this method.
        /// </remarks>
        /// <returns>The deployment result.</returns>
        public static DeploymentResult ShowOperationResultIfNeeded(OperationProgressInfo progressInfo)
        {
            // This must run after the operation has completed. It also disposes the tracking info,
            // so this method should be called once.
            var result = progressInfo.StopTrackingOperation();

            bool isFailure = result.Failed;
            string caption = isFailure ?
                progressInfo.FailureCaption :
                progressInfo.SuccessCaption;

            // A dialog appears on failure, on success when requested, or whenever the result
            // carries a message.
            if (ShouldShowResultDialog(result, progressInfo.ShowResultsOnSuccess))
            {
                // If the user dismissed the progress dialog, the result goes to a banner instead
                // of a modal box that would interrupt other work.
                if (progressInfo.UserClosedProgressDialog)
                {
                    var message = FormatDeploymentResultMessage(
                        result,
                        progressInfo.SuccessMessage,
                        progressInfo.FailureMessage);
                    ShowBannerAlert(progressInfo.EditSite, progressInfo.SystemId, message, caption);
                }
                else
                {
                    // This means the progress operation was fast enough to complete before
                    // showing a "Running ..." progress dialog.
                    ShowResultDialog(
                        result,
                        progressInfo.SuccessMessage,
                        progressInfo.FailureMessage,
                        caption);
                }
            }

            return result;
        }

        /// <summary>
        /// Shows a result dialog for a deployment result.
        /// </summary>
        /// <param name="result">The deployment result to show.</param>
        /// <param name="successMessage">The message to show on success.</param>
        /// <param name="failureMessage">The message to show on failure.</param>
        /// <param name="caption">The caption to show.</param>
        public static void ShowResultDialog(
            DeploymentResult result,
            string successMessage,
            string failureMessage,
            string caption)
        {
            var message = FormatDeploymentResultMessage(result, successMessage, failureMessage);
            // Failures need acknowledgement through an OK button. Successes show no button.
            var button = result.Failed ? NIMessageBoxButton.OK : NIMessageBoxButton.None;
            var options = new MessageBoxShowOptions
            {
                MessageBoxText = message,
                Caption = caption,
                Button = button,
                MinWidth = 300
            };
            NIMessageBox.Show(options);
        }

        private static bool ShouldShowResultDialog(DeploymentResult result, bool showOnSuccess)
        {
            // A non-empty message forces the dialog even on success, so warnings attached to a
            // success are not lost.
            return showOnSuccess || result.Failed || !string.IsNullOrEmpty(result.Message);
        }

        /// <summary>
        /// Gets a display message for a deployment task result.
        /// </summary>
        /// <param name="result">The deployment operation result.</param>
        /// <param name="successMessage">A success message to display.</param>
        /// <param name="failureMessage">A failure message to display.</param>
        /// <returns>A display message.</returns>
        public static string FormatDeploymentResultMessage(
            DeploymentResult result, string successMessage, string failureMessage)
        {
            var message = result.Message;

            var resultMessage = new StringBuilder();
            // Success text followed by a blank line and the result message, for example
            // "Deployed." then the details. The details are omitted if they are blank.
            if (!result.Failed)
            {
                resultMessage.Append(successMessage);
                if (!string.IsNullOrWhiteSpace(message))
                {
                    resultMessage.AppendLine();
                    resultMessage.AppendLine();
                    resultMessage.Append(message);
                }
            }
            else
            {
                // On failure an empty failure message is skipped. The result message follows, or
                // if it is blank, a formatted status code.
                if (!string.IsNullOrEmpty(failureMessage))
                {
                    resultMessage.AppendLine(failureMessage);
                    resultMessage.AppendLine();
                }

                if (!string.IsNullOrWhiteSpace(message))
                {
                    resultMessage.Append(message);
                }
                else
                {
                    var errorCodeMessage = string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.SystemDiagramCommands_ErrorCodeFormat,
                        result.StatusCode);
                    resultMessage.Append(errorCodeMessage);
                }
            }

            return resultMessage.ToString();
        }

        private static async Task ShowSpinningProgressCoreAsync(OperationProgressInfo progressInfo)
        {
            var deploymentTask = progressInfo.TrackingInfo.Task;

            // The dialog has no buttons and no close button, so it closes only through the
            // automatic close task or by other means.
            var messageBox = new NIMessageBoxWindow
            {
                Caption = progressInfo.ProgressCaption,
                MessageBoxText = progressInfo.ProgressMessage,
                Button = NIMessageBoxButton.None,
                StandardIcon = NIMessageBoxImage.Progress,
                OkayButtonVisible = false,
                MinWidth = 300,
                ShowCloseButton = false,
            };

            MessageBoxInitializer(messageBox);

            using var dialogClosedCancellation = new CancellationTokenSource();
            // Started before ShowModal, which blocks, so the dialog can close itself when the
            // operation ends.
            var closeMessageBoxTask = CloseMessageBoxWhenTaskCompletesAsync(
                progressInfo, messageBox, dialogClosedCancellation.Token);

            // Modal display pumps messages here, so reentrant UI work can run before this returns.
            messageBox.ShowModal();

            // Message box may have been closed by automatic closing, if the task already
            // completed when the dialog was displayed.
            deploymentTask = progressInfo.TrackingInfo.Task;
            // A completed close task means the dialog was closed automatically. This is checked
            // before cancelling so that case is not mistaken for a user close.
            if (closeMessageBoxTask.IsCompleted)
            {
                // The dialog was closed due to automatic closing.
                await Task.WhenAll(closeMessageBoxTask, deploymentTask);
                return;
            }

            // dialog was closed explicitly.
            dialogClosedCancellation.Cancel();

            if (!deploymentTask.IsCompleted)
            {
                // The banner stays only while the operation runs and is removed when it finishes,
                // even if awaiting throws.
                using (ShowTemporaryBannerAlert(progressInfo))
                {
                    // Set before awaiting so ShowOperationResultIfNeeded reports the result
                    // through a banner.
                    progressInfo.UserClosedProgressDialog = true;
                    await Task.WhenAll(closeMessageBoxTask, deploymentTask);
                }
            }
        }

        private static void FindAndSetWindowOwner(NIMessageBoxWindow messageBox)
        {
            // The owner stays null when there is no application or no active window, and the
            // dialog is then shown unowned.
            messageBox.Owner = Application.Current?
                .Windows
                .Cast<Window>()
                .NotOfType<NIMessageBoxWindow, Window>()
                .FirstOrDefault(x => x.IsActive);
        }

        private static async Task CloseMessageBoxWhenTaskCompletesAsync(
            OperationProgressInfo progressInfo,
            NIMessageBoxWindow messageBox,
            CancellationToken dialogClosedCancellationToken)
        {
            // Keep the dialog visible until given operation is completed
            // (concurrently with a delay to show spinning progress for at least 1.5 seconds)
            // Use both delay and final result task
            // to keep the dialog visible at least for 1.5 sec
            // even if an operation result is obtained too fast
            try
            {
                // Keeps the dialog up for at least 1.5 seconds so a quick operation does not flash
                // it. A faulted operation task ends the wait early.
                await Task.WhenAll(
                    Task.Delay(1500, dialogClosedCancellationToken),
                    progressInfo.TrackingInfo.Task);
            }
            catch (OperationCanceledException)
            {
                // dialog must have been closed through the close button,
                // don't do anything
                return;
            }
            finally
            {
                // Runs on every exit path, including cancellation and operation failure, and skips
                // a dialog that is already closed.
                if (messageBox.IsVisible)
                {
                    messageBox.Close();
                }
            }
        }

        private static Guid ShowBannerAlert(OperationProgressInfo progressInfo)
        {
            var site = progressInfo.EditSite;
            // Without an edit site no alert is shown and Guid.Empty is returned, which
            // ClearBannerAlert then passes along harmlessly.
            if (site is not null)
            {
                var alertCache = site.Host.GetSharedExportedValue<OperationProgressAlertCache>();
                var alertId = ShowBannerAlert(site, progressInfo.SystemId, progressInfo.ProgressMessage, progressInfo.ProgressCaption);
                alertCache.RegisterOperation(alertId, progressInfo);

                return alertId;
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Shows a progress banner alert for when a background operation is in progress.
        /// </summary>
        /// <param name="site">The <see cref="DocumentEditSite"/> to display the banner alert on.</param>
        /// <param name="systemId">The id of the system the progress info is for.</param>
        /// <param name="message">The message to display in the progress alert.</param>
        /// <param name="tooltip">The tooltip of the banner notification, typically the "caption".</param>
        /// <returns>The Guid of the banner alert.</returns>
        private static Guid ShowBannerAlert(DocumentEditSite site, string systemId, string message, string tooltip)
        {
            // Returns Guid.Empty when there is no site, no system diagram document, or no alert is
            // added.
            return site?.GetSystemDiagramDocument()?.AddOperationProgressAlert(systemId, message, tooltip) ?? Guid.Empty;
        }

        private static void ClearBannerAlert(OperationProgressInfo progressInfo, Guid alertId)
        {
            var site = progressInfo.EditSite;

            if (site?.GetSystemDiagramDocument() is { } doc)
            {
                // The cache entry is removed before the alert so the alert is not listed as in
                // progress once it is gone.
                site.Host.GetSharedExportedValue<OperationProgressAlertCache>().UnregisterOperation(alertId);
                doc.RemoveOperationProgressAlert(progressInfo.SystemId, alertId);
            }
        }

        private static IDisposable ShowTemporaryBannerAlert(OperationProgressInfo progressInfo)
        {
            var alertId = ShowBannerAlert(progressInfo);
            return new DisposeAction(() => ClearBannerAlert(progressInfo, alertId));
        }
    }
}

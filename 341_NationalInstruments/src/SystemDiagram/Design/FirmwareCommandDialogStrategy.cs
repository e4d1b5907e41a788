using System;
using System.Net.Sockets;
using System.IO;
using System.Security;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Windows;
using Microsoft.WindowsAPICodePack.Dialogs;
using NationalInstruments.Controls;
using NationalInstruments.Core.IO;
using LongPathOpenFileDialog = NationalInstruments.Core.IO.LongPathOpenFileDialog;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Firmware Command Dialog Strategy
    /// </summary>
    internal class FirmwareCommandDialogStrategy
    {
        private const int MaximumProgressValue = 100;
        private const int ProgressDialogWidth = 300;
        // Arbitrarily selected. The dialog maximum width is ProgressDialogWidth, so this should be less than that.
        private const int IndeterminateDialogTextWidth = 220;
        private readonly NetworkResourceConnector _networkResourceConnector;
        private SimpleProgressDialog? _progressDialog;
        private Action<FirmwareDeploymentResult>? _progressUpdateAction;
        private NITaskCompletionSource<bool>? _indeterminateProgressSource;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="editSite">The edit site.</param>
        /// <param name="networkResourceConnector">The used for network resource connection.</param>
        public FirmwareCommandDialogStrategy(DocumentEditSite editSite, NetworkResourceConnector networkResourceConnector)
        {
            EditSite = editSite;
            _networkResourceConnector = networkResourceConnector;
        }

        public DocumentEditSite EditSite { get; }
        private Window OwnerWindow => EditSite?.RootVisual.Window ?? Application.Current.MainWindow;

        /// <summary>
        /// Shows and returns the path to a file.
        /// </summary>
        /// <param name="discoveryContent">The source model of the system to perform the firmware operation on.</param>
        /// <param name="initialDirectory">The directory in which the dialog will be opened.</param>
        /// <param name="fileFilter">The filter for the dialog.</param>
        /// <returns>The path to the file.</returns>
        public virtual string GetFirmwareFilePath(ISystemModelContent discoveryContent, string initialDirectory, FileDialogFilter fileFilter)
        {
            // Walks up to the nearest ancestor that still exists, so a stale remembered folder
            // still opens near its old location. The loop ends on an empty string when no ancestor
            // exists, leaving the dialog to choose its own start folder.
            while (!string.IsNullOrEmpty(initialDirectory) && !LongPathDirectory.Exists(initialDirectory))
            {
                initialDirectory = LongPathDirectory.GetParent(initialDirectory);
            }

            var newFilter = LocalizedStrings.FirmwareCommands_FirmwareImageFiles;
            var dialog = new LongPathOpenFileDialog
            {
                Filter = StringUtilities.MakeFileNameFilter(newFilter, System.Linq.Enumerable.ToArray(fileFilter.Extensions)),
                Multiselect = false,
                InitialDirectory = initialDirectory
            };

            if (dialog.ShowDialog(OwnerWindow) == true)
            {
                // The picked file is not returned directly; it must also pass the confirm dialog,
                // and cancelling that yields an empty string just like cancelling the file dialog.
                return ShowConfirmDialog(discoveryContent, dialog.FileName, fileFilter);
            }

            return string.Empty;
        }

        /// <summary>
        /// Shows and returns the version of the firmware selected from a list. Only one version of firmware can be chosen.
        /// </summary>
        /// <param name="deviceAlias">The alias of the device that the firmware is being upgraded on.</param>
        /// <param name="installedVersion">The current version of the firmware on the device.</param>
        /// <param name="availableVersions">The available firmware versions.</param>
        /// <returns>The selected version of firmware.</returns>
        public virtual string ShowVersionSelectionDialog(string deviceAlias, string installedVersion, IReadOnlyList<string> availableVersions)
        {
            var viewModel = new FirmwareVersionDialogViewModel(installedVersion, availableVersions);
            var dialog = new FirmwareVersionDialog(deviceAlias, viewModel);

            var result = dialog.ShowDialog(OwnerWindow) == true
                ? dialog.SelectedVersion
                : string.Empty;

            // The null-forgiving operator only asserts non-null to the compiler; SelectedVersion
            // is returned as is when the dialog is accepted.
            return result!;
        }

        /// <summary>
        /// Shows a choice between updating by version and browsing for an image file. The flag is
        /// returned even on cancel, so callers must check for an empty versionOrFile before acting
        /// on it.
        /// </summary>
        public virtual (string versionOrFile, bool shouldUpdateByVersion) ShowRadioButtonSelectionDialog(string deviceAlias, string installedVersion, IReadOnlyList<string> availableVersions)
        {
            var viewModel = new FirmwareRadioButtonDialogViewModel(installedVersion, availableVersions);
            var dialog = new FirmwareRadioButtonDialog(deviceAlias, viewModel);

            var versionOrFile = dialog.Show(OwnerWindow) == true ? dialog.SelectedVersionOrFile : string.Empty;

            return (versionOrFile, dialog.ShouldUpdateByVersion);
        }

        /// <summary>
        /// Shows the confirm dialog and return the selected file path.
        /// </summary>
        /// <param name="discoveryContent">The source model of the system to perform the firmware operation on.</param>
        /// <param name="initialPath">Initial path to pass to the <see cref="ConfirmFirmwareFileDialog"/>.</param>
        /// <param name="fileFilters">File filters to use with the <see cref="ConfirmFirmwareFileDialog"/>.</param>
        /// <returns>The selected file path, empty if the initial path is not a file.</returns>
        protected virtual string ShowConfirmDialog(ISystemModelContent discoveryContent, string initialPath, params FileDialogFilter[] fileFilters)
        {
            var confirmDialog = new ConfirmFirmwareFileDialog(discoveryContent, initialPath, fileFilters);

            var result = confirmDialog.ShowDialog(OwnerWindow) == true
                ? confirmDialog.Path!
                : string.Empty;

            return result;
        }

        /// <summary>
        /// Shows a prompt and blocks for user confirmation or cancellation.
        /// </summary>
        /// <param name="question">Prompt message.</param>
        /// <param name="caption">Caption for message box dialog.</param>
        /// <returns><see langword="true"/> if user clicks "OK". Otherwise, <see langword="false"/>.</returns>
        public virtual bool ShowPrompt(string question, string caption)
        {
            return (NIMessageBoxResult)NIMessageBox.Show(
                question,
                caption,
                NIMessageBoxButton.OKCancel) == NIMessageBoxResult.OK;
        }

        /// <summary>
        /// Shows the progress of an operation being performed on a device as a percentage and description of the current sequence.
        /// </summary>
        /// <param name="dialogTitle">A reference to the dialog box title.</param>
        /// <returns>
        /// The update recipient for progress.
        /// </returns>
        public virtual IProgress<FirmwareDeploymentResult> ShowProgress(string dialogTitle)
        {
            // Cleared so that the first report after a new ShowProgress call opens a fresh dialog
            // instead of updating one from an earlier operation.
            _progressUpdateAction = null;
            // Progress captures the current synchronization context, so when created on the UI
            // thread the callbacks run there and can create and touch dialogs.
            return new Progress<FirmwareDeploymentResult>(result =>
            {
                if (_progressUpdateAction is null)
                {
                    // The first report decides the dialog kind: a negative PercentComplete gives
                    // an indeterminate dialog for the whole operation, otherwise a percentage
                    // dialog. Later reports never switch kinds.
                    InitializeProgressDialog(result, dialogTitle);
                }

                _progressUpdateAction!(result);
            });
        }

        /// <summary>
        /// Sets _progressUpdateAction in both branches, so the call after it in ShowProgress always
        /// finds a delegate.
        /// </summary>
        private void InitializeProgressDialog(FirmwareDeploymentResult value, string dialogTitle)
        {
            // Initial dialog setup. If percent is incomplete (less than 0), then use indeterminate dialog.
            if (value.PercentComplete < 0)
            {
                // The busy dialog stays open until this task completes, which StopProgressAsync
                // does through SetResult.
                _indeterminateProgressSource = new NITaskCompletionSource<bool>(nameof(InitializeProgressDialog));
                var indeterminateDialog = BusyDialog.ShowIndeterminateBusyDialog(EditSite,
                    _indeterminateProgressSource.Task, value.Message, dialogTitle);
                indeterminateDialog.SetFixedMessageTextWidth(IndeterminateDialogTextWidth);
                _progressUpdateAction = result => indeterminateDialog.MessageBoxText = result.Message;
            }
            else
            {
                _progressDialog = BusyDialog.ShowProgressDialog(EditSite, dialogTitle, value.Message);
                // Setting both limits to the same value fixes the width, so changing message text
                // cannot resize the dialog.
                _progressDialog.MaxWidth = ProgressDialogWidth;
                _progressDialog.MinWidth = ProgressDialogWidth;
                // Percent is scaled against 100, e.g. PercentComplete 40 fills 40 of 100.
                _progressUpdateAction = result => _progressDialog.UpdateProgress(result.PercentComplete, MaximumProgressValue, result.Message);
            }
        }

        /// <summary>
        /// Stops showing progress.
        /// </summary>
        /// <returns>A task that completes once the progress dialog has closed.</returns>
        public virtual Task StopProgressAsync()
        {
            // In case progress is shown and then stopped before ShowProgress returns, guard against a null action.
            // For example, if installed firmware == selected firmware in versions dialog.
            _progressUpdateAction = _ => { };
            // The source is cleared once completed, so a later stop does not complete it again.
            _indeterminateProgressSource?.SetResult(true);
            _indeterminateProgressSource = null;
            // Covers no dialog, an indeterminate dialog, or a progress dialog already closed;
            // nothing needs to be awaited in those cases.
            if (_progressDialog is not { IsVisible: true })
            {
                return Task.CompletedTask;
            }

            // If dialog is visible set result of completion source once the dialog is closed.
            var closeCompletion = new NITaskCompletionSource<bool>(nameof(StopProgressAsync));
            // Subscribed before ProgressComplete so a close raised during that call is still
            // observed; TrySetResult tolerates a repeated Closed event.
            _progressDialog.Closed += (_, _) => closeCompletion.TrySetResult(true);
            _progressDialog.ProgressComplete();
            return closeCompletion.Task;
        }

        /// <summary>
        /// Shows the results from the file transfer.
        /// </summary>
        /// <param name="result"><see cref="FirmwareDeploymentResult"/>A result of a file transfer</param>
        /// <param name="caption">A reference to the dialog box caption.</param>
        /// <param name="successMessage">Message to be displayed when the operation completes successfully.</param>
        public virtual void ShowResults(FirmwareDeploymentResult result, string successMessage, string caption)
        {
            OperationProgressUtilities.ShowResultDialog(result, successMessage, string.Empty, caption);
        }

        /// <summary>
        /// Shows the login dialog, allows the user to login, and returns a value indicating whether the login succeeded.
        /// </summary>
        /// <returns>value that is true if login succeeded and false otherwise.</returns>
        public virtual async Task<bool> LoginWithCredentialsAsync()
        {
            // Passes the connection check as a delegate so the connector can run it as part of the
            // login flow, with the permission error text for a rejected account.
            return await _networkResourceConnector.LoginWithCredentialsAsync(
                EditSite,
                _networkResourceConnector.TryEnsureNetworkHardwareConnectedIfNeededAsync,
                LocalizedStrings.LoginDialog_InsufficientPermissionError);
        }
    }
}

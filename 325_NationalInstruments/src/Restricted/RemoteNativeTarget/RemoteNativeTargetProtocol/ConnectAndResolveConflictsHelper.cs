/*
 * Connects to a remote native target before an interactive run and turns the outcome into one
 * InteractiveRunPreparationResult. A single TaskCompletionSource is completed by whichever happens
 * first: the target is already connected, the connection drops, or a pull sync update arrives. The
 * helper subscribes to pull sync updates in its constructor and must be disposed to unsubscribe.
 * It also shows conflict and startup application dialogs on the UI thread and maps the user's
 * choice to a ConflictResolutionOption. When the document has no attached UI, it chooses to
 * disconnect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.Protocol;
using NationalInstruments.Restricted.RemoteNativeTarget.SystemModel;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal class ConnectAndResolveConflictsHelper : ConnectionDialogsHelperBase, IDisposable
    {
        /// <summary>
        /// Completed at most once; later TrySetResult and TrySetException calls from other paths
        /// are ignored.
        /// </summary>
        private TaskCompletionSource<InteractiveRunPreparationResult> _taskCompletionSource;
        private IRemoteNativeTargetPullSyncService _pullSyncService;

        /// <summary>
        /// Create a ConnectAndResolveConflictsHelper.
        /// </summary>
        /// <param name="connectionService">The DeployConnectionService.</param>
        /// <param name="targetCommunicationManager">The ITargetCommunicationManager</param>
        ///  /// <param name="scheduledActivityManager">The IScheduledActivityManager</param>
        /// <param name="targetInfo">the Information of the remote native target.</param>
        /// <param name="pullSyncService">the IRemoteNativeTargetPullSyncService.</param>
        /// <returns>ConnectAndResolveConflictsHelper instance.</returns>
        public static ConnectAndResolveConflictsHelper Create(RemoteNativeTargetConnectionService connectionService, ITargetCommunicationManager targetCommunicationManager,  IScheduledActivityManager scheduledActivityManager, IRemoteNativeTargetInformation targetInfo, IRemoteNativeTargetPullSyncService pullSyncService)
        {
            return new ConnectAndResolveConflictsHelper(connectionService, targetCommunicationManager, scheduledActivityManager, targetInfo, pullSyncService);
        }

        private ConnectAndResolveConflictsHelper(RemoteNativeTargetConnectionService connectionService, ITargetCommunicationManager targetCommunicationManager, IScheduledActivityManager scheduledActivityManager, IRemoteNativeTargetInformation targetInfo, IRemoteNativeTargetPullSyncService pullSyncService)
            : base(connectionService, targetCommunicationManager, scheduledActivityManager, targetInfo)
        {
            _pullSyncService = pullSyncService;
            // This subscription is the only path that completes the task after a fresh connection
            // succeeds, so it is set up before any connect call.
            _pullSyncService.PullSyncStatusUpdate += OnPullSyncStatusUpdate;
            _taskCompletionSource = new TaskCompletionSource<InteractiveRunPreparationResult>();
        }

        /// <summary>
        /// Call EnsureConnected to start connection if not connect yet, and then wait for:
        ///     1. conflict resolution.
        ///     2. pull sync done and continue.
        ///     3. user cancel connection or pull sync. 
        /// </summary>
        /// <returns>A task represent the work to call EnsureConnected.</returns>
        public Task<InteractiveRunPreparationResult> CallEnsureConnectedAndReportConflictsAsync()
        {
            // An existing connection completes the task with Ok right away, and no pull sync event
            // is awaited.
            if (!TargetCommunicationManager.Status.IsConnected())
            {
                // The callback only handles disconnection. A successful connection leaves the task
                // pending until OnPullSyncStatusUpdate completes it.
                TargetCommunicationManager.EnsureConnected((status) =>
                {
                    if (status.IsDisconnected())
                    {
                        // Carries the user-visible text of the current communication error so the
                        // caller can report why the connection failed.
                        _taskCompletionSource.TrySetException(
                            new RemoteNativeTargetProtocolDisconnectedException(
                                TargetCommunicationManager.CurrentError.GetUserVisibleErrorDescription()));
                    }
                });
            }
            else
            {
                _taskCompletionSource.TrySetResult(InteractiveRunPreparationResult.Ok);
            }

            return _taskCompletionSource.Task;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The null check makes repeated disposal harmless and stops pull sync events reaching this
        /// helper after disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_pullSyncService != null)
                {
                    _pullSyncService.PullSyncStatusUpdate -= OnPullSyncStatusUpdate;
                    _pullSyncService = null;
                }
            }
        }

        /// <summary>
        /// Evaluated at most once per helper, on the UI thread, the first time a dialog is
        /// requested.
        /// </summary>
        internal bool? DocumentHasAttachedUI { get; set; } // if null HasAttachedUI has not been evaluated

        internal Task<ConflictResolutionOption> ShowConflictDetectedDialogAsync(IEnumerable<RemoteItemInfo> conflictingVIs)
        {
            // ensure the dialog appears on UI thread
            return ScheduledActivityManager.RunUIActivityAsync("Conflict dialog box asking for clean up or disconnect", () =>
            {
                if (!DocumentHasAttachedUI.HasValue)
                {
                    DocumentHasAttachedUI = HasAttachedUI();
                }

                if (DocumentHasAttachedUI.Value)
                {
                    // Sorting by LinkIdentity text gives a stable order in the dialog whatever
                    // order the conflicts arrive in.
                    return
                        DoConflictResolutionOption(CreateAndShowConflictMessage(conflictingVIs.OrderBy(item => item.LinkIdentity.ToString()), OwningApplicationWindow));
                }

                // no UI, disconnect from target, and abort deploy.
                return ConflictResolutionOption.DisconnectFromTarget;
            });
        }

        internal Task<ConflictResolutionOption> ShowStartupApplicationRunningDialogAsync()
        {
            // ensure the dialog appears on UI thread
            return ScheduledActivityManager.RunUIActivityAsync("Conflict dialog box asking for abort existing application or disconnect", () =>
            {
                if (!DocumentHasAttachedUI.HasValue)
                {
                    DocumentHasAttachedUI = HasAttachedUI();
                }

                if (DocumentHasAttachedUI.Value)
                {
                    return DoConflictResolutionOption(CreateAndShowStartupApplicationRunningMessage(OwningApplicationWindow));
                }

                // no UI, disconnect from target, and abort deploy.
                return ConflictResolutionOption.DisconnectFromTarget;
            });
        }

        /// <summary>
        /// Expects messageResult to hold a value; reading Value on an empty nullable throws
        /// InvalidOperationException. With the interactive run toggle on, OK with index 0 gives
        /// CleanUpTarget and OK with index 1 gives DisconnectFromTarget. With the toggle off, OK
        /// always gives CleanUpTarget.
        /// </summary>
        private static ConflictResolutionOption DoConflictResolutionOption(ConnectionMessageResult? messageResult)
        {
            // If user clicked on OK button, let's decide what action to perform based on what the user selected.
            if (messageResult.Value.MessageResult == MessageBoxResult.OK)
            {
                if (RemoteNativeTargetFeatureToggles.IsInteractiveRunImprovementEnabled)
                {
                    if (messageResult.Value.SelectionIndex == 0)
                    {
                        return ConflictResolutionOption.CleanUpTarget;
                    }
                    else
                    {
                        // Any index other than 0 becomes a disconnect; the assert records that an
                        // index of 2 or more is unexpected.
                        Log.Assert(2902258424, messageResult.Value.SelectionIndex < 2, "There is no third choice except cleanup or disconnect from target.");
                        return ConflictResolutionOption.DisconnectFromTarget;
                    }
                }
                else
                {
                    // It only has deploy anyway anf "disconnect from target"
                    return ConflictResolutionOption.CleanUpTarget;
                }
            }
            
            // user clicked on "Cancel" button
            return ConflictResolutionOption.DisconnectFromTarget;
        }

        private void OnPullSyncStatusUpdate(object sender, PullSyncStateUpdateEventArgs args)
        {
            // Any displayed connection dialog is closed before the state is handled, because the
            // pull sync outcome supersedes it.
            ClearDisplayedDialog();
            switch(args.State)
            {
                case PullSyncState.PullSyncCanceled:
                    _taskCompletionSource.TrySetResult(InteractiveRunPreparationResult.CancelDeploy);
                    break;
                case PullSyncState.Invalid:
                    break;
                case PullSyncState.PullSyncComplete:
                // A started pull sync already counts as Ok, so deployment continues without
                // waiting for the sync to finish.
                case PullSyncState.PullSyncStarted:
                    _taskCompletionSource.TrySetResult(InteractiveRunPreparationResult.Ok);
                    break;
                default:
                    // Unknown states are logged and leave the task pending.
                    Log.ReportErrorInternal(3946648821, $"Received unexpected pull sync state {args.State}");
                    break;
            }
        }

        private bool HasAttachedUI()
        {
            var documentManager = ConnectionService.AssociatedEnvoy.Host.GetSharedExportedValue<IDocumentManager>();
            // A missing document manager counts as no attached UI, which leads to a disconnect
            // instead of a dialog.
            return documentManager?.HasAttachedUI ?? false;
        }

        private ConnectionMessageResult? CreateAndShowConflictMessage(IEnumerable<RemoteItemInfo> conflictingVIs, DependencyObject owningWindow)
        {
            // The owningWindow argument is not passed on; the base class shows the message.
            var message = RemoteNativeTargetConnectionMessage.CreateAsConflictDetectedMessage(TargetInfo, conflictingVIs);
            return ShowRadioButtonDialogAndReturnSelectedResult(message);
        }

        private ConnectionMessageResult? CreateAndShowStartupApplicationRunningMessage(DependencyObject owningWindow)
        {
            var message = RemoteNativeTargetConnectionMessage.CreateAsStartupApplicationRunningMessage();
            return ShowRadioButtonDialogAndReturnSelectedResult(message);
        }
    }
}

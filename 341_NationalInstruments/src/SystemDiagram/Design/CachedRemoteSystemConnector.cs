/*
 * Connects to a remembered remote system on demand. It tries credentials in order and reports
 * progress and failures through status dialogs. ConnectToCachedSystemAsync looks up the system and
 * does nothing unless it is offline or its last connection failed. It then runs a
 * default-credentials attempt (anonymous if the feature toggle is on, then "admin" with an empty
 * password) behind a delayed status dialog, and falls back to a login dialog on credential
 * failure. A per-connection ConnectionContext wraps the registrant call, maps registration
 * exceptions to statuses, times the latest call and logs one usage event. The final status decides
 * whether to succeed, retry recursively or unregister the system.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.UsageDataLogging;

// ReSharper disable once CheckNamespace
namespace NationalInstruments.SystemDiagram.Design
{
    // ReSharper disable once InconsistentNaming
    internal sealed class CachedRemoteSystemConnector
    {
        #region Ceip

        /// <summary>
        /// Keys for the usage metadata written by LogCeipData; the reason strings below become
        /// FailureReason values.
        /// </summary>
        internal const string DiscoveryDurationKey = "DiscoveryDuration";
        internal const string ConnectedUserKey = "ConnectedUser";
        internal const string CredentialsPromptKey = "CredentialsPrompt";
        internal const string FailureReasonKey = "FailureReason";
        internal const string ResultKey = "Result";
        internal const string UsedDefaultCredentialsKey = "UsedDefaultCredentials";

        internal const string HardwareNotSupportedReason = "Hardware not supported.";
        internal const string TargetOfflineReason = "Target offline.";
        internal const string HardwareNotPresentReason = "No hardware present.";
        internal const string HardwareInfoNullReason = "Hardware information is null.";
        internal const string RegistrationExceptionReason = "Registration exception";
        internal const string InvalidCredentialsReason = "Invalid credentials";

        /// <summary>
        /// Labels GetConnectedUser reports instead of a raw user name; only "admin" is reported as
        /// itself.
        /// </summary>
        internal const string CustomUser = "Other";
        internal const string AnonymousUser = "Anonymous";

        #endregion

        private readonly IRemoteSystemsManager _remoteSystemsManager;
        /// <summary>
        /// Shared by every ConnectionContext this connector creates, built from the same manager
        /// and catalog passed to the constructor.
        /// </summary>
        private readonly RemoteSystemRegistrant _registrant;
        private readonly CachedSystemConnectorDialogStrategy _dialogStrategy;

        public CachedRemoteSystemConnector(
            IRemoteSystemsManager remoteSystemsManager,
            IDiscoveryCatalog discoveryCatalog,
            CachedSystemConnectorDialogStrategy dialogStrategy)
        {
            _remoteSystemsManager = remoteSystemsManager;
            _registrant = new RemoteSystemRegistrant(
                remoteSystemsManager,
                discoveryCatalog);

            _dialogStrategy = dialogStrategy;
        }

        /// <summary>
        /// Returns true when the system ends up usable: already in a connected-type state,
        /// connected now, or the local system. Returns false for an unknown non-local id, a failed
        /// or canceled connection, or after the user asks to remove the system.
        /// </summary>
        public async Task<bool> ConnectToCachedSystemAsync(
            SystemFilterOption system)
        {
            // Matched by PersistentSystemId; if several systems share the id, the first one is
            // used.
            var remoteSystem = _remoteSystemsManager.RemoteSystems.FirstOrDefault(s => s.PersistentSystemId == system.Id);
            if (remoteSystem == null)
            {
                // LocalSystem is not a remote system.
                return system.IsLocalSystem;
            }

            // Only try to connect when the system is offline or its last connection failed.
            if (remoteSystem.ConnectionState != RemoteSystemConnectionState.Offline &&
                remoteSystem.ConnectionState != RemoteSystemConnectionState.ConnectionFailed)
            {
                // Any other connection state is treated as usable without a new attempt or dialog.
                return true;
            }

            // One context spans both credential stages, so the prompt count, last user name and
            // failure reason accumulate into the single usage event logged below.
            var context = new ConnectionContext(_registrant, remoteSystem);
            var result  = await AddRemoteSystemUsingDefaultCredentialsAsync(remoteSystem, context);

            if (result == CachedSystemConnectionStatus.CredentialsFailed)
            {
                // Only a credential failure leads to the login prompt; offline, failed or canceled
                // results from the first stage go straight to logging.
                result = await AddRemoteSystemUsingCustomCredentialsAsync(remoteSystem, context);
            }

            // Logged before acting on the result, so a reconnect request logs this attempt and the
            // recursive call logs its own.
            context.LogCeipData(result);

            switch (result)
            {
                case CachedSystemConnectionStatus.Succeeded:
                    return true;
                case CachedSystemConnectionStatus.ReconnectSystemRequested:
                    // Starts over from the lookup with a fresh context, and repeats for as long as
                    // the user keeps choosing reconnect.
                    return await ConnectToCachedSystemAsync(system);
                case CachedSystemConnectionStatus.RemoveSystemRequested:
                    // Reached when the user chose remove in the status dialog.
                    await _remoteSystemsManager.UnregisterSystemAsync(remoteSystem);
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// First stage, run under DoWorkWithStatusAsync so a status dialog appears only if the work
        /// is slow. The work writes its outcome into the view model's Status, which also updates
        /// the dialog text.
        /// </summary>
        private Task<CachedSystemConnectionStatus> AddRemoteSystemUsingDefaultCredentialsAsync(
            IRemoteSystem system, ConnectionContext connectionContext) =>
            DoWorkWithStatusAsync(
                system.Hostname,
                CachedSystemConnectionStatus.Connecting,
                async (viewModel, token) =>
                {
                    // With the toggle off, the anonymous try is skipped by treating it as a
                    // credential failure, which forces the admin try next.
                    viewModel.Status = SystemDiagramFeatureToggles.IsAnonymousUserForRemoteSystemEnabled
                        ? await connectionContext.AddHardwareToSystemAsync(string.Empty, string.Empty) // Test if anonymous is available
                        : CachedSystemConnectionStatus.CredentialsFailed; // Go straight to admin:password

                    // Skipped once the user has cancelled the dialog, so no second registration
                    // starts after cancellation.
                    if (!token.IsCancellationRequested &&
                        viewModel.Status == CachedSystemConnectionStatus.CredentialsFailed)
                    {
                        viewModel.Status = await connectionContext.AddHardwareToSystemAsync("admin", string.Empty); // Test if password is empty
                    }
                });

        /// <summary>
        /// Second stage: the login dialog's callback attempts registration for each submitted user
        /// name and password. The callback's last status is captured in connectionStatus and
        /// decides the result after the dialog closes.
        /// </summary>
        private async Task<CachedSystemConnectionStatus> AddRemoteSystemUsingCustomCredentialsAsync(
            IRemoteSystem system, ConnectionContext connectionContext)
        {
            var connectionStatus = CachedSystemConnectionStatus.Connecting;

            var loginViewModel = new LoginViewModel(
                system.Hostname,
                system.GetValidAddresses().FirstOrDefault(),
                async (hostname, userName, password) =>
                {
                    // Counts every submission, so repeated wrong passwords raise the logged prompt
                    // count.
                    connectionContext.CredentialsPromptCount++;

                    connectionStatus = await connectionContext.AddHardwareToSystemAsync(userName, password);

                    if (connectionStatus == CachedSystemConnectionStatus.CredentialsFailed)
                    {
                        // Credential failure reaches the login view model as an exception rather
                        // than a false return, keeping it distinct from other failures.
                        throw new System.UnauthorizedAccessException();
                    }

                    return connectionStatus == CachedSystemConnectionStatus.Succeeded;
                },
                string.Empty);

            await _dialogStrategy.ShowLoginDialogAsync(loginViewModel);

            // Cancel wins over any status captured from an earlier submission.
            if (loginViewModel.IsCanceled)
            {
                return CachedSystemConnectionStatus.Canceled;
            }

            if (connectionStatus == CachedSystemConnectionStatus.Succeeded)
            {
                return CachedSystemConnectionStatus.Succeeded;
            }

            // A fresh view model for a non-success outcome. Offline or failed shows the status
            // dialog so the user can reconnect, remove or close, and the choice is returned. If
            // nothing was submitted, the status is still Connecting, which needs no input and is
            // returned as is.
            var viewModel = new CachedSystemConnectorStatusViewModel(system.Hostname, connectionStatus);

            if (viewModel.StatusRequiresUserInput)
            {
                await ShowStatusDialogAsync(viewModel);
            }

            return viewModel.Status;
        }

        /// <summary>
        /// The work starts at once, and ShowStatusDialogIfNeededAsync decides whether a dialog is
        /// needed. The token is cancelled only when the dialog closes before the work finishes. In
        /// that case Canceled is returned, whatever status the work left behind.
        /// </summary>
        private async Task<CachedSystemConnectionStatus> DoWorkWithStatusAsync(
            string hostname,
            CachedSystemConnectionStatus initialStatus,
            Func<CachedSystemConnectorStatusViewModel, CancellationToken, Task> workFunction)
        {
            var viewModel = new CachedSystemConnectorStatusViewModel(hostname, initialStatus);
            var cancellationSource = new CancellationTokenSource();
            var workTask = workFunction(viewModel, cancellationSource.Token);

            await ShowStatusDialogIfNeededAsync(viewModel, workTask, cancellationSource);

            return cancellationSource.Token.IsCancellationRequested
                ? CachedSystemConnectionStatus.Canceled
                : viewModel.Status;
        }

        /// <summary>
        /// Timing rules: work finishing within 500 ms never shows a dialog. Slower work shows one,
        /// and closing it first cancels the work. If the work ends with a status needing input and
        /// no dialog is showing, one is shown then; otherwise the view model is closed. Each shown
        /// dialog lasts at least one second.
        /// </summary>
        private async Task ShowStatusDialogIfNeededAsync(
            CachedSystemConnectorStatusViewModel viewModel,
            Task workTask,
            CancellationTokenSource cancellationSource)
        {
            Task dialogTask = null;
            // Example: work finishing in 200 ms wins the WhenAny below before the delay, so
            // dialogTask stays null.
            var delayTask = Task.Delay(500);

            await Task.WhenAny(delayTask, workTask);

            // If we created the dialog task, we have to cancel some work if
            // the user cancels, and we have to wait at least one second to close
            // the dialog since it may be closing and reopening faster than that.
            if (delayTask.IsCompleted)
            {
                dialogTask = ShowStatusDialogAsync(viewModel);

                // Any operation that takes significantly less than one second will just wait
                // for the work task without ever showing a dialog. Otherwise, a dialog will be shown,
                // and the user has to decide if they want to whatever is in progress or just wait
                // a bit longer for it to finish. If they cancel, the task is automatically canceled.
                await Task.WhenAny(workTask, dialogTask);
            }

            // If the dialog was cancelled we are already closing our dialog - we can just cancel
            // and return since we don't care about dialog closing behavior.
            // Also, we don't want to continue awaiting workTask here since the user might close the
            // dialog before completion. Since you can't cancel an awaited task, we ignore
            // awaiting the task and cancel the actual connection operation.
            if (dialogTask is { IsCompleted: true })
            {
                // Cancelling before the task is ignored lets the work's own token check stop a
                // second credential try.
                cancellationSource.Cancel();
                AsyncHelpers.IgnoreAwait(workTask);
                return;
            }

            // Awaited directly, so any exception thrown by the work propagates to the caller.
            await workTask;

            // If we didn't show the dialog, but we still need user input, the operation was too slow, so show the dialog.
            if (viewModel.StatusRequiresUserInput && dialogTask == null)
            {
                dialogTask = ShowStatusDialogAsync(viewModel);
            }

            // If no user response is needed, close the view model so that the ShowDialog returns.
            viewModel.CloseIfNoUserInputNeeded();

            // Await the dialog so that it closes nicely before continuing
            if (dialogTask != null)
            {
                // This also waits out the one-second minimum and, when input is required, the
                // user's choice, which lands in viewModel.Status before the caller reads it.
                await dialogTask;
            }
        }

        /// <summary>
        /// Completes only when the dialog has closed and one second has passed. Example: a dialog
        /// closed after 300 ms still holds the caller until 1000 ms.
        /// </summary>
        private Task ShowStatusDialogAsync(CachedSystemConnectorStatusViewModel viewModel)
        {
            var minimumDurationTask = Task.Delay(1000); // Minimum 1-second duration to prevent flickering while reconnecting.
            var durationTask = _dialogStrategy.ShowCachedSystemConnectionStatusDialogAsync(viewModel);

            return Task.WhenAll(minimumDurationTask, durationTask);
        }

        /// <summary>
        /// Per-connection state: hardware info built once from the remote system, the credentials,
        /// failure reason and timing of the latest attempt, and the number of login submissions.
        /// </summary>
        private sealed class ConnectionContext
        {
            private readonly RemoteSystemRegistrant _registrant;

            public Stopwatch DiscoveryStopwatch { get; } = new Stopwatch();

            /// <summary>
            /// These reflect only the most recent AddHardwareToSystemAsync call; LogCeipData reads
            /// them after all attempts.
            /// </summary>
            public string UserName { get; private set; } = String.Empty;
            public string Password { get; private set; } = String.Empty;
            public string FailureReason { get; private set; } = String.Empty;

            public ConnectionContext(RemoteSystemRegistrant registrant, IRemoteSystem remoteSystem)
            {
                _registrant = registrant;
                HardwareInfo = new AvailableRemoteSystemInfo(remoteSystem);
            }

            public AvailableRemoteSystemInfo HardwareInfo { get; }

            public int CredentialsPromptCount { get; set; }

            /// <summary>
            /// Maps registrant outcomes to statuses. An empty process list becomes Failed. The
            /// catches are tried in order, so credential and target exceptions become
            /// CredentialsFailed and TargetOffline before the general RegistrationException becomes
            /// Failed. Other exception types propagate. Each call overwrites FailureReason and
            /// clears it on success.
            /// </summary>
            public async Task<CachedSystemConnectionStatus> AddHardwareToSystemAsync(string userName, string password)

            {
                UserName = userName;
                Password = password;

                try
                {
                    // Restart rather than Start, so the elapsed time covers only this call and not
                    // the sum of all attempts.
                    DiscoveryStopwatch.Restart();

                    var processes = await _registrant.AddHardwareToSystemAsync(HardwareInfo.ToEnumerable(), UserName, Password);

                    if (!processes.Any())
                    {
                        FailureReason = HardwareNotPresentReason;
                        return CachedSystemConnectionStatus.Failed;
                    }

                    FailureReason = string.Empty;
                    return CachedSystemConnectionStatus.Succeeded;
                }
                catch (InvalidCredentialsRegistrationException)
                {
                    FailureReason = InvalidCredentialsReason;
                    return CachedSystemConnectionStatus.CredentialsFailed;
                }
                catch (InvalidTargetRegistrationException)
                {
                    FailureReason = TargetOfflineReason;
                    return CachedSystemConnectionStatus.TargetOffline;
                }
                catch (RegistrationException)
                {
                    FailureReason = RegistrationExceptionReason;
                    return CachedSystemConnectionStatus.Failed;
                }
                finally
                {
                    DiscoveryStopwatch.Stop();
                }
            }

            public void LogCeipData(CachedSystemConnectionStatus status)
            {
                // Seconds spent in the latest registration call only.
                double discoveryDuration = DiscoveryStopwatch.Elapsed.TotalSeconds;
                string connectedUser = GetConnectedUser();
                // True for anonymous or "admin" with an empty password. A custom user counts as
                // non-default even with an empty password: "admin" with "" gives true, "operator"
                // with "" gives false.
                bool usedDefaultCredentials = string.IsNullOrEmpty(Password) && connectedUser != CustomUser;

                var metadata = UserActionMetadataHelper.Create("ConnectToCachedSystem:Connect", CommandSourceType.Ui, "ConnectToCachedSystem");
                metadata.AddCustomMetadata(UsedDefaultCredentialsKey, usedDefaultCredentials);
                metadata.AddCustomMetadata(ConnectedUserKey, connectedUser);
                metadata.AddCustomMetadata(ResultKey, status.ToString());
                // FailureReason is empty after a success, so the key is omitted then.
                if (!string.IsNullOrEmpty(FailureReason))
                {
                    metadata.AddCustomMetadata(FailureReasonKey, FailureReason);
                }
                metadata.AddCustomMetadata(DiscoveryDurationKey, discoveryDuration);
                metadata.AddCustomMetadata(CredentialsPromptKey, CredentialsPromptCount);

                UserActionUsageEvent.LogUserAction(metadata);
            }

            private string GetConnectedUser()
            {
                // An empty user name identifies the anonymous attempt.
                switch (UserName)
                {
                    case "":
                        return AnonymousUser;
                    case "admin":
                        return "admin";
                    default:
                        return CustomUser;
                }
            }
        }
    }
}

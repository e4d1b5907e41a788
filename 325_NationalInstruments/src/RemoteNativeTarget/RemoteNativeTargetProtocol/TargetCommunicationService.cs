/*
 * Tracks the interactive session with a remote execution target: it turns the communication
 * manager's client-status changes and pull-sync updates into a session state (NoSession,
 * EstablishingSession, TransmittingNormally, Unstable), raises a change event for each new state,
 * and records a disconnect reason. When the link turns unresponsive it marks the session Unstable,
 * places a stop-waiting alert on every open document that belongs to the same target, and retries
 * the connection in the background with a growing delay. The current attach strategy, which
 * decides whether running remote items count as conflicts, is switched as the session becomes
 * Unstable or is disconnected. A factory creates one service per envoy that binds to the remote
 * execution keyword.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Restricted.RemoteNativeTarget.EventTracing;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using NationalInstruments.Restricted.RemoteNativeTarget.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal class RemoteNativeTargetConnectionService : EnvoyService, Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IAttachStrategy, IInteractiveSessionStateService, IInteractiveSessionConnectionService
    {
        /// <summary>
        /// Used while the session is Unstable: running remote items are never reported as
        /// conflicting.
        /// </summary>
        private static readonly Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IAttachStrategy _nonIdleItemNeverHasConflictAttachStrategy = new NonIdleItemNeverHasConflictAttachStrategy();
        /// <summary>
        /// Default strategy, set in Initialize and again after a requested disconnect: every remote
        /// item is reported as conflicting.
        /// </summary>
        private static readonly Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IAttachStrategy _nonIdleItemAlwaysHasConflictAttachStrategy = new NonIdleItemAlwaysHasConflictAttachStrategy();
        /// <summary>
        /// Starting reconnect delay in milliseconds; it is doubled before the first wait, so the
        /// first retry delay is 20 ms.
        /// </summary>
        private const int InitialReconnectWaitTime = 10;
        /// <summary>
        /// Ceiling in milliseconds for the reconnect delay computed by CalculateReconnectWaitTime.
        /// </summary>
        private const int MaxReconnectWaitTime = 3000;

        /// <summary>
        /// Identifies the unresponsive alert so that RemoveAllAlertsUnderAssociatedTargetAsync and
        /// AddDocumentAlert can find it on a document.
        /// </summary>
        internal static readonly Guid TargetUnresponsiveAlertId = new Guid("{A7AA7B5F-B711-464A-B058-7D0E2F0F6AB4}");
        private const string TargetUnresponsiveAlertCeipId = "REMOTE_TARGET_CONNECTION_UNRESPONSIVE";

        /// <summary>
        /// Identifies the alert shown instead of the unresponsive alert when the user dialog
        /// service reports it is blocked by user input.
        /// </summary>
        internal static readonly Guid DialogWaitingForUserInputAlertId = new Guid("{2788627A-B49E-4725-878E-43E708F48529}");
        private const string DialogWaitingForUserInputAlertCeipId = "DIALOG_WAITING_FOR_USER_INPUT";

        private ITargetCommunicationManager _communicationManager;
        private IRemoteNativeTargetInformationService _infoService;
        private Compiler.IUserDialogService _userDialogService;
        private IScheduledActivityManager _activityManager;
        private IDocumentManager _documentManager;
        private Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IAttachStrategy _currentAttachStrategy;
        private Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IRemoteNativeTargetPullSyncService _pullSyncService;
        /// <summary>
        /// Key and UID passed to CoreEventSource.Log.LogUsage each time a new non-empty disconnect
        /// reason is recorded.
        /// </summary>
        internal const string DisconnectReasonChangedKey = "NG_RT_DISCONNECT";
        internal const string DisconnectReasonChangedUID = "]N\\cKSbJY]UOR[";

        /// <summary>
        /// Keys of the dictionary logged with a disconnect reason: the message text and the
        /// protocol error as a string.
        /// </summary>
        internal enum DisconnectReasonProperty
        {
            Message,
            ProtocolError
        }

        #region: provided services implementation

        /// <summary>
        /// Cancelled first thing in OnDetaching; ShuttingDown, the reconnect loop and the alert UI
        /// activities all check this token so nothing runs on after the service is detached.
        /// </summary>
        private readonly CancellationTokenSource<CompileCancellationToken> _serviceDetachedCancellationSource = new CancellationTokenSource<CompileCancellationToken>();
        private CompileCancellationToken DetachedCancellationToken => _serviceDetachedCancellationSource.Token;

        public event EventHandler<InteractiveSessionStateChangedEventArgs> InteractiveSessionStateChanged;

        /// <summary>
        /// Backing field of CurrentInteractiveSessionState; write it only through the property so
        /// the event fires and target information is refreshed.
        /// </summary>
        private InteractiveSessionState _interactiveSessionState;
        private string _lastDisconnectReason = string.Empty;
        /// <summary>
        /// Created lazily, so the command is built only when the first alert needs it.
        /// </summary>
        private Lazy<RelayCommandEx> _stopWaitingCommand;
        /// <summary>
        /// Current reconnect delay in milliseconds; reset to InitialReconnectWaitTime each time a
        /// retry sequence starts and doubled by CalculateReconnectWaitTime.
        /// </summary>
        private int _reconnectWaitTime;

        #endregion

        #region: Plumbing

        /// <summary>
        /// Does nothing; all dependencies are wired in OnAttached through Initialize.
        /// </summary>
        public RemoteNativeTargetConnectionService()
        {
        }

        /// <summary>
        /// Pulls the communication manager, information, dialog and pull-sync services from the
        /// target envoy and the activity and document managers from the host, then hands them to
        /// Initialize.
        /// </summary>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            Initialize(
                QueryRequiredServiceOnTargetEnvoy<IRemoteNativeTargetCommunicationService>(
                    associatedEnvoy).CommunicationManager,
                AssociatedEnvoy.Host.GetSharedExportedValue<IScheduledActivityManager>(),
                AssociatedEnvoy.Host.GetSharedExportedValue<IDocumentManager>(),
                QueryRequiredServiceOnTargetEnvoy<IRemoteNativeTargetInformationService>(associatedEnvoy),
                QueryRequiredServiceOnTargetEnvoy<Compiler.IUserDialogService>(associatedEnvoy),
                QueryRequiredServiceOnTargetEnvoy<Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IRemoteNativeTargetPullSyncService>(associatedEnvoy));
        }

        /// <summary>
        /// Stores the dependencies, subscribes to pull-sync and client-status notifications and
        /// starts in NoSession with the always-conflict strategy. Being protected, it lets a
        /// derived type pass its own dependencies instead of querying the envoy.
        /// </summary>
        protected void Initialize(
            ITargetCommunicationManager communicationManager,
            IScheduledActivityManager activityManager,
            IDocumentManager documentManager,
            IRemoteNativeTargetInformationService infoService,
            Compiler.IUserDialogService userDialogService,
            Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IRemoteNativeTargetPullSyncService pullSyncService)
        {
            _communicationManager = communicationManager;
            _activityManager = activityManager;
            _documentManager = documentManager;
            _infoService = infoService;
            _userDialogService = userDialogService;
            _pullSyncService = pullSyncService;
            // Unsubscribed in OnDetaching; the handler may move the session from
            // EstablishingSession to TransmittingNormally.
            pullSyncService.PullSyncStatusUpdate += OnPullSyncStatusUpdate;

            var stopWaitingString = LocalizedStrings.DisconnectReasonUserStoppedWaitingOnConnection;
            // The stop-waiting button on both alert kinds starts a disconnect without awaiting it,
            // using the localized "user stopped waiting" text as the reason.
            _stopWaitingCommand = new Lazy<RelayCommandEx>(() => new RelayCommandEx(param => AsyncHelpers.IgnoreAwait(RequestDisconnectAsync(stopWaitingString))) { LabelTitle = LocalizedStrings.DocumentAlertWhenTargetDisconnectUnresponsiveButton });
            CurrentInteractiveSessionState = InteractiveSessionState.NoSession;

            // Subscribed only after the state is NoSession, so the first status handled compares
            // against a known state.
            _communicationManager.AddStatusChangedHandler(OnClientStatusChanged);
            _currentAttachStrategy = _nonIdleItemAlwaysHasConflictAttachStrategy;
        }

        /// <summary>
        /// Order matters: cancelling the token first makes ShuttingDown true, so a status change
        /// raised by the disconnect below is ignored instead of starting a reconnect.
        /// </summary>
        protected override void OnDetaching(Envoy associatedEnvoy)
        {
            _serviceDetachedCancellationSource.Cancel();
            _communicationManager.RemoveStatusChangedHandler(OnClientStatusChanged);
            _pullSyncService.PullSyncStatusUpdate -= OnPullSyncStatusUpdate;
            CurrentInteractiveSessionState = InteractiveSessionState.NoSession;

            // The disconnect is not awaited; detaching continues while the manager closes the
            // link.
            AsyncHelpers.IgnoreAwait(_communicationManager.EnsureDisconnectedAsync());

            base.OnDetaching(associatedEnvoy);
        }

        /// <summary>
        /// Clears the strategy and the information service after detaching; calls that need them
        /// are not expected after this point.
        /// </summary>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            _currentAttachStrategy = null;
            _infoService = null;
            base.OnDetach(associatedEnvoy);
        }

        /// <summary>
        /// Reflects the communication manager's link status, which can differ from
        /// CurrentInteractiveSessionState, for example while a session is still being established.
        /// </summary>
        public bool HasConnection => _communicationManager.Status.IsConnected();

        public string LastDisconnectReason => _lastDisconnectReason;

        /// <summary>
        /// Setting a different value refreshes target information when leaving NoSession, then
        /// stores the value and raises InteractiveSessionStateChanged with the old and new states;
        /// setting the same value does nothing.
        /// </summary>
        public InteractiveSessionState CurrentInteractiveSessionState
        {
            get => _interactiveSessionState;
            protected set
            {
                if (_interactiveSessionState != value)
                {
                    // Passes the old state, so the peer processor and operating system are read
                    // only on the transition out of NoSession.
                    UpdateTargetInformationIfNeeded(_interactiveSessionState);

                    var args = new InteractiveSessionStateChangedEventArgs(this, _interactiveSessionState, value);
                    _interactiveSessionState = value;
                    InteractiveSessionStateChanged?.Invoke(this, args);
                }
            }
        }

        /// <summary>
        /// Delegates to the current strategy: false while the session is Unstable, true otherwise.
        /// </summary>
        public virtual Task<bool> DoesItemHaveConflictAsync(
            Restricted.RemoteNativeTarget.Compiler.RemoteItemInfo itemInfo,
            CompileCancellationToken cancellationToken)
        {
            return _currentAttachStrategy.DoesItemHaveConflictAsync(
                itemInfo,
                cancellationToken);
        }

        /// <summary>
        /// Both strategies return true only for items whose execution state is not idle.
        /// </summary>
        public virtual bool ShouldAttachToItem(
            Restricted.RemoteNativeTarget.Compiler.RemoteItemInfo item)
        {
            return _currentAttachStrategy.ShouldAttachToItem(item);
        }

        /// <summary>
        /// Returns ProtocolError.Success when the manager connects; otherwise it records the
        /// manager's current error as the disconnect reason and returns that error.
        /// </summary>
        public async Task<ProtocolError> TryEnsureConnectedAsync()
        {
            if (!await _communicationManager.TryEnsureConnectedAsync())
            {
                var error = _communicationManager.CurrentError;
                UpdateDisconnectReason(error.GetUserVisibleErrorDescription());
                return error;
            }

            return ProtocolError.Success;
        }

        /// <summary>
        /// Does nothing when there is no session. The state is set to NoSession before the
        /// disconnect is awaited, so the Disconnected status it produces falls through
        /// HandleDisconnect without starting a reconnect.
        /// </summary>
        public async Task RequestDisconnectAsync(string disconnectReason)
        {
            if (_interactiveSessionState == InteractiveSessionState.NoSession)
            {
                return;
            }

            RemoteNativeTargetEventSource.Log.RequestDisconnect(AssociatedEnvoy, _interactiveSessionState, disconnectReason);

            UpdateDisconnectReason(disconnectReason);

            ClearUnresponsiveMessagesAndUpdateSessionState(InteractiveSessionState.NoSession);

            await _communicationManager.EnsureDisconnectedAsync();
            // Restores the always-conflict strategy that
            // ShowUnresponsiveMessagesAndUpdateSessionState replaced.
            _currentAttachStrategy = _nonIdleItemAlwaysHasConflictAttachStrategy;
        }

        // Internal only for unit test. View Model will check this variable's value to decide whether disconnect button should be disabled.
        internal RemoteNativeTargetConnectionMessage CurrentlyDisplayedDialog { get; set; }

        #endregion

        #region: Underlying service implementation

        /// <summary>
        /// True if the calling thread is the Application Dispatcher UIThread
        /// </summary>
        protected virtual bool IsUIThread => Host.CheckAccess();

        /// <summary>
        /// True once OnDetaching has cancelled the detach token.
        /// </summary>
        protected bool ShuttingDown => DetachedCancellationToken.IsCancellationRequested;

        /// <summary>
        /// Restarts are treated as expected disconnects: no unresponsive alert and no reconnect
        /// attempts.
        /// </summary>
        private bool IsRestartInProgress => _infoService.TargetStatus.IsRestartInProgress;
        /// <summary>
        /// First throws InvalidOperationException when the envoy provides no service of type T, so
        /// a missing dependency stops attaching.
        /// </summary>
        private static T QueryRequiredServiceOnTargetEnvoy<T>(Envoy targetEnvoy) where T : class => targetEnvoy.QueryService<T>().First();

        /// <summary>
        /// Outside EstablishingSession a pull-sync update re-runs status handling with the
        /// manager's current status. While establishing, only a completed pull sync moves the
        /// session to TransmittingNormally; the first branch may itself move NoSession to
        /// EstablishingSession, after which a complete update promotes it at once.
        /// </summary>
        private void OnPullSyncStatusUpdate(object sender, Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.PullSyncStateUpdateEventArgs args)
        {
            if (CurrentInteractiveSessionState != InteractiveSessionState.EstablishingSession)
            {
                OnClientStatusChanged(_communicationManager.Status);
            }

            if (CurrentInteractiveSessionState == InteractiveSessionState.EstablishingSession
                && args.State == Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.PullSyncState.PullSyncComplete)
            {
                CurrentInteractiveSessionState = InteractiveSessionState.TransmittingNormally;
            }
        }

        /// <summary>
        /// Only runs for a transition out of NoSession, and only when the information service also
        /// implements IMutableTargetInformation.
        /// </summary>
        private void UpdateTargetInformationIfNeeded(InteractiveSessionState oldSessionState)
        {
            if (oldSessionState == InteractiveSessionState.NoSession)
            {
                if (_infoService is IMutableTargetInformation mutableInfoService)
                {
                    mutableInfoService.UpdateTargetInformation(
                        _communicationManager.PeerProcessor,
                        _communicationManager.PeerOperatingSystem);
                }
            }
        }

        /// <summary>
        /// Maps a client status to a session transition; nothing happens once detaching has begun,
        /// and cancellation thrown by the helpers is swallowed.
        /// </summary>
        protected virtual void OnClientStatusChanged(ClientStatus newStatus)
        {
            if (ShuttingDown)
            {
                return;
            }
            try
            {
                switch (newStatus)
                {
                    case ClientStatus.Disconnected:
                        HandleDisconnect(newStatus);
                        break;
                    case ClientStatus.ConnectedButUnresponsive:
                        ShowUnresponsiveMessagesAndUpdateSessionState();
                        break;
                    case ClientStatus.ConnectedAndTransmittingNormally:
                        // A recovered link clears the alerts and the reason; a link appearing with
                        // no session only starts establishing, and the pull-sync handler later
                        // finishes the move to TransmittingNormally.
                        if (CurrentInteractiveSessionState == InteractiveSessionState.Unstable)
                        {
                            ClearUnresponsiveMessagesAndUpdateSessionState(InteractiveSessionState.TransmittingNormally);
                            UpdateDisconnectReason(string.Empty);
                        }
                        else if (CurrentInteractiveSessionState == InteractiveSessionState.NoSession)
                        {
                            ClearUnresponsiveMessagesAndUpdateSessionState(InteractiveSessionState.EstablishingSession);
                            // Clear old disconnect reason when re-connection successfully.
                            UpdateDisconnectReason(string.Empty);
                        }

                        break;
                    case ClientStatus.PeerConnectionClosed:
                        // The reason is replaced only when the session counted as connected, so a
                        // closed peer connection after a requested disconnect keeps the user's
                        // reason.
                        if (CurrentInteractiveSessionState.IsConnected())
                        {
                            UpdateDisconnectReason(LocalizedStrings.DisconnectReasonPeerConnectionClosed);
                            ClearUnresponsiveMessagesAndUpdateSessionState(InteractiveSessionState.NoSession);
                        }

                        break;
                }
            }
            catch (OperationCanceledException)
            {
                // Ignore operation canceled
            }
        }

        /// <summary>
        /// Uses the error's user-visible description as the message.
        /// </summary>
        private void UpdateDisconnectReason(ProtocolError error) => UpdateDisconnectReason(error.GetUserVisibleErrorDescription(), error);

        /// <summary>
        /// Pairs the message with the manager's current error for logging.
        /// </summary>
        private void UpdateDisconnectReason(string reason) => UpdateDisconnectReason(reason, _communicationManager.CurrentError);

        /// <summary>
        /// Logs and stores only when the message changes; an empty message clears the stored reason
        /// without logging. Recording the same reason twice logs it once, and after clearing it the
        /// same reason is logged again.
        /// </summary>
        private void UpdateDisconnectReason(string message, ProtocolError error)
        {
            if (_lastDisconnectReason != message)
            {
                if (!string.IsNullOrEmpty(message))
                {
                    Dictionary<DisconnectReasonProperty, object> loggingKeyValuePair = new()
                    {
                        { DisconnectReasonProperty.Message, message },
                        { DisconnectReasonProperty.ProtocolError, error.ToString() }
                    };

                    CoreEventSource.Log.LogUsage(DisconnectReasonChangedKey, loggingKeyValuePair, DisconnectReasonChangedUID);
                }
                _lastDisconnectReason = message;
            }
        }

        /// <summary>
        /// Same steps as the recovery branch of OnClientStatusChanged, for derived types that
        /// decide the new state themselves.
        /// </summary>
        protected void HandleConnect(InteractiveSessionState newSessionState)
        {
            ClearUnresponsiveMessagesAndUpdateSessionState(newSessionState);
            UpdateDisconnectReason(string.Empty);
        }

        /// <summary>
        /// Reads the current error once to classify the disconnect. EstablishingSession goes
        /// straight to NoSession without touching alerts; a normal or Unstable session reacts only
        /// to unexpected disconnects; any other state, NoSession included, is ignored.
        /// </summary>
        private void HandleDisconnect(ClientStatus clientStatus)
        {
            ProtocolError error = _communicationManager.CurrentError;

            switch (CurrentInteractiveSessionState)
            {
                case InteractiveSessionState.EstablishingSession:
                    {
                        UpdateDisconnectReason(_communicationManager.CurrentError.GetUserVisibleErrorDescription());
                        CurrentInteractiveSessionState = InteractiveSessionState.NoSession;
                        break;
                    }

                case InteractiveSessionState.TransmittingNormally:
                case InteractiveSessionState.Unstable:
                    {
                        if (clientStatus.IsUnexpectedDisconnect(error))
                        {
                            // A restart in progress ends the session with the restart reason
                            // instead of showing alerts and retrying.
                            if (IsRestartInProgress)
                            {
                                UpdateDisconnectReason(LocalizedStrings.DisconnectReasonTargetRestarted);
                                ClearUnresponsiveMessagesAndUpdateSessionState(InteractiveSessionState.NoSession);
                            }
                            else
                            {
                                // Shows the alerts and marks the session Unstable before retrying,
                                // since ReconnectAfterDelayAsync keeps retrying only while the
                                // state is Unstable.
                                ShowUnresponsiveMessagesAndUpdateSessionState();
                                RetryConnectionAfterUnexpectedDisconnect();
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Records the current error as the reason, resets the delay and starts the reconnect loop
        /// as a background activity without awaiting it.
        /// </summary>
        private void RetryConnectionAfterUnexpectedDisconnect()
        {
            // Skips retrying when this service is detached or while the activity manager
            // itself is shutting down.
            if (ShuttingDown || _activityManager.IsShuttingDown)
            {
                return;
            }

            UpdateDisconnectReason(_communicationManager.CurrentError);

            _reconnectWaitTime = InitialReconnectWaitTime;

            AsyncHelpers.IgnoreAwait(
                _activityManager.RunBackgroundActivityAsync(
                    "Reconnect to target",
                    ReconnectToTargetAsync));
        }

        /// <summary>
        /// One attempt of the reconnect loop. A successful connection ends the loop, and the status
        /// handler then moves the session out of Unstable; a failure waits for the next delay and
        /// tries again.
        /// </summary>
        private async Task ReconnectToTargetAsync()
        {
            var result = await TryEnsureConnectedAsync();
            // Stops the loop with an exception when the service was detached during the attempt.
            DetachedCancellationToken.ThrowIfCanceled();

            if (!result.IsSuccess())
            {
                var waitingTime = CalculateReconnectWaitTime();
                await ReconnectAfterDelayAsync(waitingTime);
            }
        }

        /// <summary>
        /// Doubles the stored delay until it has reached MaxReconnectWaitTime, then keeps it at
        /// that value. After a reset to 10, successive failures wait 20, 40, 80 ms and so on.
        /// </summary>
        private int CalculateReconnectWaitTime()
        {
            if (_reconnectWaitTime >= MaxReconnectWaitTime)
            {
                _reconnectWaitTime = MaxReconnectWaitTime;
            }
            else
            {
                _reconnectWaitTime *= 2;
            }

            return _reconnectWaitTime;
        }

        /// <summary>
        /// Waits for the delay or for detaching, whichever comes first, then retries only if the
        /// session is still Unstable; a requested disconnect or a recovered link therefore ends the
        /// loop.
        /// </summary>
        private async Task ReconnectAfterDelayAsync(int waitTimeInMilliseconds)
        {
            await Task.WhenAny(
                Task.Delay(waitTimeInMilliseconds),
                DetachedCancellationToken.WaitForCanceledAsync());

            DetachedCancellationToken.ThrowIfCanceled();

            if (CurrentInteractiveSessionState == InteractiveSessionState.Unstable)
            {
                await ReconnectToTargetAsync();
            }
        }

        /// <summary>
        /// Does nothing when the session is already Unstable, the activity manager is shutting down
        /// or a restart is in progress. Otherwise it starts adding alerts without awaiting them,
        /// switches to the never-conflict strategy and sets Unstable.
        /// </summary>
        private void ShowUnresponsiveMessagesAndUpdateSessionState()
        {
            if (CurrentInteractiveSessionState == InteractiveSessionState.Unstable
                || _activityManager.IsShuttingDown
                || IsRestartInProgress)
            {
                return;
            }
            AsyncHelpers.IgnoreAwait(AddAllAlertsUnderAssociatedTargetAsync());
            _currentAttachStrategy = _nonIdleItemNeverHasConflictAttachStrategy;
            CurrentInteractiveSessionState = InteractiveSessionState.Unstable;
        }

        /// <summary>
        /// Starts removing the alerts without awaiting them, then sets the new state right away.
        /// </summary>
        protected void ClearUnresponsiveMessagesAndUpdateSessionState(InteractiveSessionState newState)
        {
            AsyncHelpers.IgnoreAwait(RemoveAllAlertsUnderAssociatedTargetAsync());
            CurrentInteractiveSessionState = newState;
        }

        // ActivityManager is disposed when window is closing. Avoid using it on the dialogs
        private void AddWaitingForUserInputAlert(Shell.Document document)
        {
            // Both alert kinds use the same notification-bar error image from the platform
            // framework resources.
            string imagePath = LongPath.Combine("Shell", "Image", "NotificationBar_Error_16x16.png");
            PlatformImage warningImage = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), imagePath);
            // The format string takes no arguments here, so only the current culture is applied.
            var message = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.DocumentAlertWhenBuiltApplicationWaitingForUserInput);

            // The alert cannot be closed by the user; the stop-waiting command is its only action.
            document.AddAlert(
               image: warningImage,
               message: message,
               details: null,
               priority: 0.9,
               alertId: DialogWaitingForUserInputAlertId,
               ceipId: DialogWaitingForUserInputAlertCeipId,
               category: AlertCategory.Warning,
               closeBehavior: AlertCloseBehavior.IgnoreClosable,
               showCloseButton: false,
               commands: new[] { StopWaitingCommand });
        }

        private void AddConnectionUnresponsiveAlert(Shell.Document document)
        {
            string imagePath = LongPath.Combine("Shell", "Image", "NotificationBar_Error_16x16.png");
            PlatformImage warningImage = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), imagePath);
            // The device name fills the placeholder in the localized unresponsive message.
            var deviceName = document.Envoy.GetEnvoyTargetInfoName();
            var message = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.DocumentAlertWhenTargetDisconnectUnresponsive, deviceName);

            document.AddAlert(
               image: warningImage,
               message: message,
               details: null,
               priority: 0.9,
               alertId: TargetUnresponsiveAlertId,
               ceipId: TargetUnresponsiveAlertCeipId,
               category: AlertCategory.Warning,
               closeBehavior: AlertCloseBehavior.IgnoreClosable,
               showCloseButton: false,
               commands: new[] { StopWaitingCommand });
        }

        private RelayCommandEx StopWaitingCommand => _stopWaitingCommand.Value;

        /// <summary>
        /// Unsubscribes first so that documents opened later no longer get alerts, then removes
        /// both alert kinds from each open document of this target through a UI activity.
        /// </summary>
        private Task RemoveAllAlertsUnderAssociatedTargetAsync()
        {
            _documentManager.OpenDocumentsCollectionChanged -= DocumentsCollectionChanged;

            return _activityManager.RunUIActivityIfNecessaryAsync(
                "remove in-document alerts of connection unresponsive",
                new Action(() =>
                {
                    // Skips the removal when the service was detached before the UI activity ran.
                    DetachedCancellationToken.ThrowIfCanceled();

                    var openDocuments = GetOpenDocumentsUnderAssociatedTarget();
                    foreach (var document in openDocuments)
                    {
                        document.RemoveAlert(TargetUnresponsiveAlertId);
                        document.RemoveAlert(DialogWaitingForUserInputAlertId);
                    }
                }));
        }

        /// <summary>
        /// Subscribes to document collection changes so that documents opened while the session is
        /// Unstable also get an alert, then adds an alert to each open document of this target
        /// through a UI activity.
        /// </summary>
        private Task AddAllAlertsUnderAssociatedTargetAsync()
        {
            _documentManager.OpenDocumentsCollectionChanged += DocumentsCollectionChanged;

            return _activityManager.RunUIActivityIfNecessaryAsync(
                "Show in-document alert to prompt to stop waiting when connection unresponsive",
                new Action(() =>
                {
                    DetachedCancellationToken.ThrowIfCanceled();

                    var openDocuments = GetOpenDocumentsUnderAssociatedTarget();
                    foreach (var document in openDocuments)
                    {
                        AddDocumentAlert(document);
                    }
                }));
        }

        /// <summary>
        /// Alerts only documents newly added under this target; other collection actions are
        /// ignored. A call off the UI thread is reported and skipped.
        /// </summary>
        private void DocumentsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            // AlertManager's collection changed event can still be fired when detached.
            if (IsDetached)
            {
                return;
            }

            if (!IsUIThread)
            {
                Log.ReportError(1362117883, "Documents collection changed should always happen on UI thread.");
                return;
            }

            if (args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (Shell.Document newDocument in args.NewItems)
                {
                    if (IsDocumentUnderAssociatedTarget(newDocument))
                    {
                        AddDocumentAlert(newDocument);
                    }
                }
            }
        }

        /// <summary>
        /// Copied into a list so that adding or removing alerts does not run over the live
        /// OpenDocuments collection.
        /// </summary>
        private IList<Shell.Document> GetOpenDocumentsUnderAssociatedTarget() => _documentManager.OpenDocuments.Where(IsDocumentUnderAssociatedTarget).ToList();

        /// <summary>
        /// A document belongs to this service when its envoy's owning true target scope is this
        /// service's envoy; a document with no such scope never does.
        /// </summary>
        private bool IsDocumentUnderAssociatedTarget(Shell.Document document)
        {
            var trueScopeService = document.Envoy.GetOwningTrueTargetScope();

            if (trueScopeService == null)
            {
                return false;
            }

            return AssociatedEnvoy == trueScopeService.Envoy;
        }

        /// <summary>
        /// Reports and skips a document that already has either alert, so each document carries at
        /// most one. A blocked user dialog picks the waiting-for-input alert; otherwise the
        /// unresponsive alert is added.
        /// </summary>
        private void AddDocumentAlert(Shell.Document document)
        {
            if (document.HasAlert(TargetUnresponsiveAlertId) || document.HasAlert(DialogWaitingForUserInputAlertId))
            {
                Log.ReportErrorInternal(1495559618, "There should be no alert prompts to stop waiting when connection to the target unresponsive on " + document.DocumentName);
                return;
            }
            if (_userDialogService.IsDialogBlockedByUserInput)
            {
                AddWaitingForUserInputAlert(document);
            }
            else
            {
                AddConnectionUnresponsiveAlert(document);
            }
        }
        #endregion

        /// <summary>
        /// Attaches only to items that are not idle and never reports a conflict.
        /// </summary>
        protected class NonIdleItemNeverHasConflictAttachStrategy : Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IAttachStrategy
        {
            public Task<bool> DoesItemHaveConflictAsync(
                Restricted.RemoteNativeTarget.Compiler.RemoteItemInfo itemInfo,
                CompileCancellationToken cancellationToken)
            {
                return Task.FromResult(false);
            }

            public bool ShouldAttachToItem(Restricted.RemoteNativeTarget.Compiler.RemoteItemInfo item)
            {
                return item.ExecutionState != NationalInstruments.NativeTarget.Runtime.ExecutionState.viIdle;
            }
        }

        /// <summary>
        /// Attaches only to items that are not idle and reports every item as conflicting.
        /// </summary>
        protected class NonIdleItemAlwaysHasConflictAttachStrategy : Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IAttachStrategy
        {
            public Task<bool> DoesItemHaveConflictAsync(
                Restricted.RemoteNativeTarget.Compiler.RemoteItemInfo itemInfo,
                CompileCancellationToken cancellationToken)
            {
                return Task.FromResult(true);
            }

            public bool ShouldAttachToItem(Restricted.RemoteNativeTarget.Compiler.RemoteItemInfo item)
            {
                return item.ExecutionState != NationalInstruments.NativeTarget.Runtime.ExecutionState.viIdle;
            }
        }
    }

    /// <summary>
    /// Exports the factory for envoys with the RemoteExecutionTarget keyword; the created service
    /// also serves the session state and session connection interfaces.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IAttachStrategy))]
    [ProvidedInterface(typeof(IInteractiveSessionStateService))]
    [ProvidedInterface(typeof(IInteractiveSessionConnectionService))]
    [BindsToKeyword("RemoteExecutionTarget")]
    internal sealed class RemoteNativeTargetConnectionServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Returns a new instance each time; its dependencies are filled in when it is attached.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new RemoteNativeTargetConnectionService();
        }
    }
}

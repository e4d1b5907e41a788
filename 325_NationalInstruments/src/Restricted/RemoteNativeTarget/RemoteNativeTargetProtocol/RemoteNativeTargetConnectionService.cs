using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using NationalInstruments.Compiler;
using NationalInstruments.Configuration;
using NationalInstruments.Configuration.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Service to support remote execution target connection.
    /// </summary>
    internal class RemoteNativeTargetConnectionService : EnvoyService, IAttachStrategy, IInteractiveSessionStateService
    {
        /// <summary>
        /// Initial reconnect wait time.
        /// </summary>
        private const int _initialReconnectWaitTime = 10;

        /// <summary>
        /// Maximum reconnect wait time.
        /// </summary>
        private const int _maxReconnectWaitTime = 3000;

        /// <summary>
        /// Shared instance of <see cref="NoOpAttachStrategy"/>.
        /// Can be shared since it is stateless.
        /// </summary>
        private static readonly NoOpAttachStrategy _noConflictAttachStrategyInstance = new NoOpAttachStrategy();

        /// <summary>
        /// Shared instance of the <see cref="DisallowAttachToRunningItemsAttachStrategy"/>. 
        /// Can be shared since it is stateless.
        /// </summary>
        private static readonly DisallowAttachToRunningItemsAttachStrategy _disallowAttachToRunningItemsAttachStrategyInstance = new DisallowAttachToRunningItemsAttachStrategy();
        
        /// <summary>
        /// The NativeExecutionTarget.
        /// </summary>
        private NativeExecutionTarget _executionTarget;

        /// <summary>
        /// Scheduled activity manager.
        /// </summary>
        private IScheduledActivityManager _scheduledActivityManager;

        /// <summary>
        /// Informaion service.
        /// </summary>
        private IRemoteNativeTargetInformationService _infoService;

        /// <summary>
        /// CommunicationManager from the associated target.
        /// </summary>
        private ITargetCommunicationManager _targetCommunicationManager;

        /// <summary>
        /// Cache the dialog that current connection state service is displaying.
        /// Used to enable the connection service to cleanup and close the dialog when its associated target is detached.
        /// </summary>
        private RemoteNativeTargetConnectionMessage _currentlyDisplayedDialog;

        /// <summary>
        /// Service object to compare remote items and the host VIs.
        /// </summary>
        private ICompareVISignature _compareVISignature;

        /// <summary>
        /// Target compiler of the associated target.
        /// </summary>
        private TargetCompiler _compiler;

        /// <summary>
        /// Constant Id for the Alert.
        /// </summary>
        internal static readonly Guid AlertId = new Guid("{A7AA7B5F-B711-464A-B058-7D0E2F0F6AB4}");

        /// <summary>
        /// Backing field for <see cref="CurrentInteractiveSessionState"/>.
        /// </summary>
        private InteractiveSessionState _interactiveSessionState;

        /// <summary>
        /// Current reconnect wait time, used by <see cref="CalculateReconnectWaitTime"/>.
        /// </summary>
        private int _reconnectWaitTime;

        /// <summary>
        /// The attach strategy currently in use.
        /// </summary>
        private IAttachStrategy _currentAttachStrategy;

        /// <summary>
        /// Command the user can issue to stop waiting for an unresponsive connection.
        /// Only ever used when <see cref="FeatureToggles.RemoteNativeTargetFeatureToggles.IsInteractiveRunImprovementEnabled"/> is true.
        /// </summary>
        private Lazy<RelayCommandEx> _stopWaitingCommand;

        /// <summary>
        /// Reference to the document manager.
        /// Platform service.
        /// </summary>
        private IDocumentManager _documentManager;

        /// <summary>
        /// Constant CEIP Id for the Alert.
        /// </summary>
        private const string AlertCeipId = "REMOTE_TARGET_CONNECTION_UNRESPONSIVE";

        /// <summary>
        /// Event fired when <see cref="CurrentInteractiveSessionState"/> changes.
        /// </summary>
        public event EventHandler<InteractiveSessionStateChangedArgs> InteractiveSessionStateChanged;

        /// <summary>
        /// Constructor for externally introduced instances.
        /// </summary>
        public RemoteNativeTargetConnectionService()
        {
        }

        /// <summary>
        /// Constructor for scenario when ScheduledActivityManager will be placed on central element.
        /// This can be done when more services are hosted by Service Host like ClockService.
        /// </summary>
        /// <param name="communicationManager">ITargetCommunicationManager instance.</param>
        /// <param name="activityManager">IScheduledActivityManager instance.</param>
        /// <param name="informationService">IRemoteNativeTargetInformationService instance.</param>
        /// <param name="executionTarget">NativeExecutionTarget instance.</param>
        /// <param name="compareVISignature">CompareVISignature instance.</param>
        /// <param name="attachStrategy">IAttachStrategy instance.</param>
        /// <param name="documentManager">IDocumentManager instance.</param>
        protected RemoteNativeTargetConnectionService(ITargetCommunicationManager communicationManager, IScheduledActivityManager activityManager, IRemoteNativeTargetInformationService informationService, NativeExecutionTarget executionTarget, ICompareVISignature compareVISignature, IAttachStrategy attachStrategy, IDocumentManager documentManager)
        {
            _executionTarget = executionTarget;
            _scheduledActivityManager = activityManager;
            _infoService = informationService;
            CommunicationManager = communicationManager;
            _compareVISignature = compareVISignature;
            // The state is set through the property, so with the toggle on this can raise
            // InteractiveSessionStateChanged during construction.
            CurrentInteractiveSessionState = InteractiveSessionState.DisconnectedAndNoAlert;
            _currentAttachStrategy = attachStrategy;
            _documentManager = documentManager;
        }

        /// <summary>
        /// Sets and unsets event handlers onto <see cref="ITargetCommunicationManager"/>.
        /// </summary>
        private ITargetCommunicationManager CommunicationManager
        {
            get { return _targetCommunicationManager; }
            set
            {
                // Reassigning the same manager does nothing, which keeps the handlers from being
                // subscribed twice.
                if (_targetCommunicationManager != value)
                {
                    // Handlers move with the manager. Setting null only unsubscribes from the old
                    // one.
                    if (_targetCommunicationManager != null)
                    {
                        _targetCommunicationManager.RemoveStatusChangedHandler(OnClientStatusChanged);
                        _targetCommunicationManager.RemoveUnexpectedDisconnectHandler(OnUnexpectedDisconnect);
                    }
                    _targetCommunicationManager = value;
                    if (_targetCommunicationManager != null)
                    {
                        _targetCommunicationManager.AddStatusChangedHandler(OnClientStatusChanged);
                        _targetCommunicationManager.AddUnexpectedDisconnectHandler(OnUnexpectedDisconnect);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the dialog currently displayed for this connection.
        /// </summary>
        internal RemoteNativeTargetConnectionMessage CurrentlyDisplayedDialog
        {
            get { return _currentlyDisplayedDialog; }
            set { _currentlyDisplayedDialog = value; }
        }
        
        #region Service overrides

        /// <summary>
        /// Called when the service is attached; initializes the service from the services of the target envoy.
        /// </summary>
        /// <param name="associatedEnvoy">Associated Target Envoy.</param>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            // Later steps read AssociatedEnvoy and Host rather than the parameter, so the base
            // call stays first.
            base.OnAttached(associatedEnvoy);

            IRemoteNativeTargetCommunicationService communicationService =
                QueryRequiredServiceOnTargetEnvoy<IRemoteNativeTargetCommunicationService>(associatedEnvoy);
            // Assigning through the property also subscribes the status and unexpected-disconnect
            // handlers.
            CommunicationManager = communicationService.CommunicationManager;

            _infoService = QueryRequiredServiceOnTargetEnvoy<IRemoteNativeTargetInformationService>(associatedEnvoy);

            ITargetCompilerServices targetCompilerServices =
                QueryRequiredServiceOnTargetEnvoy<ITargetCompilerServices>(associatedEnvoy);

            // Checked before the cast so that a target of another type is reported by the
            // verifier.
            Verifier.VerifyValueIsOfType<NativeExecutionTarget>(targetCompilerServices.ExecutionTarget, "_executionTarget");
            _executionTarget = (NativeExecutionTarget)targetCompilerServices.ExecutionTarget;

            _compiler = targetCompilerServices.Compiler;

            // The comparer calls back into CreateTargetedSpecAndQNameForIdentity, which uses
            // AssociatedEnvoy and _compiler, so both must be set before any comparison runs.
            _compareVISignature = new CompareVISignature(targetCompilerServices.Compiler, CreateTargetedSpecAndQNameForIdentity);

            _scheduledActivityManager = AssociatedEnvoy.Host.GetSharedExportedValue<IScheduledActivityManager>();
            CurrentInteractiveSessionState = InteractiveSessionState.DisconnectedAndNoAlert;

            // Start with the disallow strategy, which reports every remote item as conflicting. It
            // switches to the no-conflict strategy only when the connection turns unresponsive.
            _currentAttachStrategy = _disallowAttachToRunningItemsAttachStrategyInstance;

            _documentManager = AssociatedEnvoy.Host.GetSharedExportedValue<IDocumentManager>();

            // Lazy, so the command is created once and every document alert shares the same
            // instance. The command parameter is ignored.
            _stopWaitingCommand = new Lazy<RelayCommandEx>(() =>
            {
                return new RelayCommandEx(param =>
                {
                    StopWaitingForUnresponsiveConnection();
                })
                {
                    LabelTitle = Restricted.RemoteNativeTarget.Resources.LocalizedStrings.DocumentAlertWhenTargetDisconnectUnresponsiveButton
                };
            });
        }

        /// <summary>
        /// Gets a required service from a target envoy.
        /// </summary>
        /// <typeparam name="T">The requested type of service.</typeparam>
        /// <param name="targetEnvoy">The service provider object.</param>
        /// <returns>The first available service of the requested type.</returns>
        private static T QueryRequiredServiceOnTargetEnvoy<T>(Envoy targetEnvoy) where T : class
        {
            // First() throws if the envoy offers no service of this type, so a missing required
            // service fails the attach.
            return targetEnvoy.QueryService<T>().First();
        }

        /// <summary>
        /// Called when the service is detached.
        /// </summary>
        /// <param name="associatedEnvoy">Associated Target Envoy.</param>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Unsubscribe from the communication manager before clearing the other fields, so
            // status and disconnect callbacks stop reaching this service once its state is gone.
            CommunicationManager = null;
            if (_documentManager != null)
            {
                _documentManager.OpenDocumentsCollectionChanged -= DocumentsCollectionChanged;
            }
            _scheduledActivityManager = null;
            _infoService = null;
            _executionTarget= null;
            CurrentInteractiveSessionState = InteractiveSessionState.DisconnectedAndNoAlert;
            _currentAttachStrategy = null;

            // The base detach runs last, after this service has released its references.
            base.OnDetach(associatedEnvoy);
        }

        #endregion

        /// <summary>
        /// Returns true only if all the executables are in all idle states.
        /// Otherwise return false.
        /// </summary>
        /// <returns>Whether all VIs are idle or not</returns>
        private bool TargetHasOnlyIdleVIs()
        {
            // Also true when the target has no executables at all, since Any() on an empty result
            // is false.
            return !_executionTarget.FindExecutableByPredicate(executable =>
                !executable.CurrentSimpleExecutionState.IsIdle()).Any();
        }

        /// <summary>
        /// Determines if a restart is currently in progress, which means the client is disconnected. Therefore, we
        /// just shouldn't show a dialog.
        /// </summary>
        private bool IsRestartInProgress
        {
            // Reads through _infoService, so it is usable only while attached; OnDetach sets it to
            // null.
            get { return _infoService.TargetStatus.IsRestartInProgress; }
        }

        /// <summary>
        /// Property for accessing an enum value that represents the current state of the interactive session.
        /// It is used to enable/disable commands, as well as switch between documents.
        /// </summary>
        public InteractiveSessionState CurrentInteractiveSessionState
        {
            get
            {
                return _interactiveSessionState;
            }
            set
            {
                if (_interactiveSessionState != value)
                {
                    // The args are built before the field changes so they carry both the old and
                    // new values. Assigning the current value raises nothing, and with the toggle
                    // off the event is never raised.
                    var args = new InteractiveSessionStateChangedArgs(_interactiveSessionState, value);
                    _interactiveSessionState = value;
                    if (RemoteNativeTargetFeatureToggles.IsInteractiveRunImprovementEnabled)
                    {
                        InteractiveSessionStateChanged?.Invoke(this, args);
                    }
                }
            }
        }
        
        /// <summary>
        /// Calculates the reconnect delay based on the current state of <see cref="_reconnectWaitTime"/>.
        /// </summary>
        /// <returns>The delay, in milliseconds.</returns>
        private int CalculateReconnectWaitTime()
        {
            if (_reconnectWaitTime >= _maxReconnectWaitTime)
            {
                _reconnectWaitTime = _maxReconnectWaitTime;
            }
            else
            {
                // Doubling happens before the value is returned, so the first delay after a
                // disconnect is twice the starting value. Starting from 10 ms the delays run 20,
                // 40, 80, 160, 320, 640, 1280, 2560 ms, then Math.Min(5120, 3000) gives 3000 ms,
                // and every later attempt waits 3000 ms.
                _reconnectWaitTime = Math.Min(_reconnectWaitTime * 2, _maxReconnectWaitTime);
            }

            return _reconnectWaitTime;
        }

        /// <summary>
        /// Reconnects to the target after the indicated delay.
        /// </summary>
        /// <param name="waitTimeInMs">The delay, in milliseconds.</param>
        private async Task ReconnectAfterDelayAsync(int waitTimeInMs)
        {
            await Task.Delay(waitTimeInMs);
            // This state check is the only thing that ends the retry chain apart from a successful
            // connect. StopWaitingForUnresponsiveConnection sets DisconnectedAndNoAlert and
            // ClearUnresponsiveMessages sets TransmittingNormallyAndNoAlert, and either one stops
            // further attempts. If the unresponsive status has not arrived by the time the delay
            // ends, the chain stops after this single wait.
            if (CurrentInteractiveSessionState == InteractiveSessionState.UnstableAndAlertShown)
            {
                // The alert hasn't been removed, which means the user hasn't clicked Stop Waiting yet.
                await ReconnectToTargetAsync();
            }
        }

        /// <summary>
        /// Repeatedly tries to reconnect to the target until <see cref="TargetCommunicationManagerExtension.TryEnsureConnectedAsync"/> returns true.
        /// </summary>
        private async Task ReconnectToTargetAsync()
        {
            // Each failed attempt awaits the next delayed attempt, so one reconnect chain lasts
            // until the manager reports connected or the session leaves UnstableAndAlertShown.
            // _reconnectWaitTime must already be seeded, because doubling a zero stays zero.
            if (!await CommunicationManager.TryEnsureConnectedAsync())
            {
                int calculatedWaitTime = CalculateReconnectWaitTime();
                await ReconnectAfterDelayAsync(calculatedWaitTime);
            }
        }

        /// <summary>
        /// Called when communication manager has an unexpected disconnect.
        /// </summary>
        private void OnUnexpectedDisconnect()
        {
            var connectionStateHelper = ConnectionStateDialogHelper.Create(this, CommunicationManager, _scheduledActivityManager, _infoService.TargetInformation);
            
            if (RemoteNativeTargetFeatureToggles.IsInteractiveRunImprovementEnabled)
            {
                // Reset the backoff for each unexpected disconnect so a new outage starts at the
                // short delay again rather than at the capped 3000 ms.
                _reconnectWaitTime = _initialReconnectWaitTime;
                // Fire-and-forget, so this handler returns at once while the reconnect loop runs
                // on. With the toggle on, no disconnected dialog is shown here; the alerts come
                // from the unresponsive status instead.
                AsyncHelpers.IgnoreAwait(ReconnectToTargetAsync());
                return;
            }

            // Legacy path, used only when the interactive-run toggle is off.
            if (TargetHasOnlyIdleVIs() || IsRestartInProgress)
            {
                // For the case where all the VIs on the target are in an idle state
                // or the target has restarted but we just don't know why we got
                // the disconnected message. We will show the disconnected state
                // in the icon and let the user initiate the connection rather than
                // popping up a big dialog. Or:
                // The PXI target definitely restart through the "Restart Target" Dialog.
                // We should not show a dialog.
                // We just won't show the disconnected state nor the dialog at this point.
                connectionStateHelper.ClearDisplayedDialog();
            }
            else
            {
                // For any other case we will show the dialog to inform the user that
                // the target has unexpectedly disconnected.
                connectionStateHelper.ShowDisconnectedDialog();
            }
        }

        /// <summary>
        /// The user can issue this command to stop waiting for an unresponsive connection.
        /// </summary>
        private RelayCommandEx StopWaitingCommand
        {
            get { return _stopWaitingCommand.Value; }
        }

        /// <summary>
        /// Called when status from communication manager changes.
        /// </summary>
        /// <param name="newStatus">Indicates what the new 
        /// connection state is.</param>
        private void OnClientStatusChanged(ClientStatus newStatus)
        {
            // Statuses other than these two are ignored.
            switch (newStatus)
            {
                case ClientStatus.ConnectedAndTransmittingNormally:
                    ClearUnresponsiveMessages();
                    break;
                case ClientStatus.ConnectedButUnresponsive:
                    ShowUnresponsiveMessageAndPromptToStopWaiting();
                    break;
            }
        }

        private void ShowUnresponsiveMessageAndPromptToStopWaiting()
        {
            // Returning here leaves both the state and the attach strategy unchanged.
            if (_scheduledActivityManager.IsShuttingDown || IsRestartInProgress)
            {
                //host or target is shutting down. Do nothing, either because we don't need to show a dialog because the 
                //target is shutting down(and we are shutting down at the same time), or because the close target 
                //dialog is already in place(and is in the process of shutting us down).
                //Or, we're restarting the target, so there's no reason to show the dialog.
                return;
            }

            if (RemoteNativeTargetFeatureToggles.IsInteractiveRunImprovementEnabled)
            {
                AddAllAlertsUnderAssociatedTarget();
            }
            else
            {
                ConnectionStateDialogHelper connectionStateHelper = ConnectionStateDialogHelper.Create(this, CommunicationManager, _scheduledActivityManager, _infoService.TargetInformation);
                connectionStateHelper.ShowUnresponsiveDialog();
            }

            // While the connection is unresponsive, the no-conflict strategy reports no conflicts
            // and still attaches to any item that is loaded. Stopping the wait swaps in the
            // disallow strategy, which reports a conflict for every item.
            _currentAttachStrategy = _noConflictAttachStrategyInstance;
            // Set the state last. ReconnectAfterDelayAsync only keeps retrying while the state is
            // UnstableAndAlertShown.
            CurrentInteractiveSessionState = InteractiveSessionState.UnstableAndAlertShown;
        }

        /// <summary>
        /// Clear/remove all whose related to unresponsive messages. 
        /// </summary>
        private void ClearUnresponsiveMessages()
        {
            if (RemoteNativeTargetFeatureToggles.IsInteractiveRunImprovementEnabled)
            {
                // During shutdown the alerts are left alone, but the state below is still set to
                // normal.
                if (!_scheduledActivityManager.IsShuttingDown)
                {
                    RemoveAllAlertsUnderAssociatedTarget();
                }
            }
            else
            {
                ConnectionStateDialogHelper connectionStateHelper = ConnectionStateDialogHelper.Create(this, CommunicationManager, _scheduledActivityManager, _infoService.TargetInformation);
                connectionStateHelper.ClearDisplayedDialog();  
            }
            
            CurrentInteractiveSessionState = InteractiveSessionState.TransmittingNormallyAndNoAlert;
        }
        
        /// <summary>
        /// Called when IDocumentManager.OpenDocuments changed.
        /// </summary>
        /// <param name="sender"> IDocumentManager</param>
        /// <param name="args">NotifyCollectionChangedEventArgs</param>
        private void DocumentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Events raised off the UI thread are logged and dropped without adding alerts.
            if (!Host.CheckAccess())
            {
                Log.ReportError(1362117883u, "Documents collection changed should always happen on UI thread.");
                return;
            }

            // Only additions matter: an open document gets its alert when it appears, and removals
            // or resets need no action.
            if (args.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Document document in args.NewItems)
                {
                    if (IsDocumentUnderAssociatedTarget(document))
                    {
                        AddDocumentAlert(document);
                    }
                }
            }
        }

        /// <summary>
        /// Check if the document is under associated target.
        /// </summary>
        /// <param name="document">The document to be checked.</param>
        /// <returns>True if the document is under associated target. Otherwise false.</returns>
        private bool IsDocumentUnderAssociatedTarget(Document document)
        {
            var targetScopeService = document.Envoy.GetOwningTrueTargetScope();
            // A document with no owning target scope never belongs to this target.
            if (targetScopeService == null)
            {
                return false;
            }

            return AssociatedEnvoy == targetScopeService.Envoy;
        }

        /// <summary>
        /// Gets all open documents under associated target.
        /// </summary>
        /// <returns> All open documents under associated target. </returns>
        private IList<Document> GetOpenDocumentsUnderAssociatedTarget()
        {
            // Return a copy of list instead of IReadOnlyCollection since we will iterate it while we are modifying documents(adding alert or remove all alerts under target)
            return _documentManager.OpenDocuments.Where(IsDocumentUnderAssociatedTarget).ToList();
        }
        
        /// <summary>
        /// Indicating when the target is disconnected unexpectedly.
        /// The app has alert in document prompting to stop waiting for reconnection.
        /// </summary>
        /// <param name="document">Document alert to be added to.</param>
        private void AddDocumentAlert(Document document)
        {
            // Guards against a second alert on the same document when both the collection-changed
            // handler and the scheduled loop reach it. The duplicate is logged and skipped.
            if (document.HasAlert(AlertId))
            {
                Log.ReportErrorInternal(1495559618u, "There should be no alert prompts to stop waiting when connection to the target unresponsive on " + document.DocumentName);
                return;
            }

            string targetName = document.Envoy.GetEnvoyTargetInfoName();
            string alertMessageString = string.Format(
                CultureInfo.CurrentCulture,
                Restricted.RemoteNativeTarget.Resources.LocalizedStrings.DocumentAlertWhenTargetDisconnectUnresponsive,
                targetName);

            string iconLocation = LongPath.Combine("Shell", "Image", "NotificationBar_Error_16x16.png");
            BitmapImage documentAlertIcon = ResourceHelpers.LoadBitmapImage(typeof(PlatformFrameworkResourceKey), iconLocation);
            // Every alert carries the same AlertId, so RemoveAllAlertsUnderAssociatedTarget can
            // remove them by id. Its button runs the shared stop-waiting command.
            document.AddAlert(documentAlertIcon, alertMessageString, null, 1.0, AlertId, AlertCeipId, AlertCategory.Error, AlertCloseBehavior.None, false, StopWaitingCommand);
        }

        /// <summary>
        /// Remove all alert prompt in opened documents.
        /// </summary>
        private void RemoveAllAlertsUnderAssociatedTarget()
        {
            // Unsubscribe first so documents opened after the connection recovers or the user
            // stops waiting are not given new alerts.
            _documentManager.OpenDocumentsCollectionChanged -= DocumentsCollectionChanged;
            try
            {
                // The UI activity is scheduled without awaiting it. Only a ShutdownException
                // thrown while scheduling it is swallowed.
                _scheduledActivityManager.RunUIActivityIfNecessaryAsync(
                    "remove in-document alerts of connection unresponsive",
                    () =>
                    {
                        var documents = GetOpenDocumentsUnderAssociatedTarget();
                        foreach (var document in documents)
                        {
                            document.RemoveAlert(AlertId);
                        }
                    });
            }
            catch (ShutdownException)
            {
            }
        }

        /// <summary>
        ///  Add alert CUI around the representations of the target project items that point to the unreachable remote target.
        /// </summary>
        private void AddAllAlertsUnderAssociatedTarget()
        {
            // Subscribe before the alerts are scheduled so documents opened from this point on
            // also get the alert. A document opened before the scheduled activity runs can be
            // reached twice; the HasAlert check in AddDocumentAlert keeps it to one alert.
            _documentManager.OpenDocumentsCollectionChanged += DocumentsCollectionChanged;
            try
            {
                _scheduledActivityManager.RunUIActivityIfNecessaryAsync(
                    "Show in-document alert to prompt to stop waiting when connection unresponsive",
                    () =>
                    {
                        var documents = GetOpenDocumentsUnderAssociatedTarget();
                        foreach (var document in documents)
                        {
                            AddDocumentAlert(document);
                        }
                    });
            }
            catch (ShutdownException)
            {
            }
        }

        #region IAttachStrategy implementation

        /// <summary>
        /// Whether or not having remote/host conflicts. 
        /// </summary>
        /// <param name="itemInfo">remote item</param>
        /// <returns>True if conflict exists. Otherwise false.</returns>
        public bool DoesItemHasConflict(RemoteItemInfo itemInfo)
        {
            // With the toggle on, the conflict check is fully delegated to the current strategy.
            // Otherwise the signature comparison below applies.
            if (RemoteNativeTargetFeatureToggles.IsInteractiveRunImprovementEnabled)
            {
                return _currentAttachStrategy.DoesItemHasConflict(itemInfo);
            }

            // Items that are idle and not loaded never conflict. Any other item conflicts when
            // class support is missing or the signatures differ.
            return itemInfo.ExecutionState != ExecutionState.IdleButNotLoaded &&
                HasSignatureConflict(itemInfo);
        }

        /// <summary>
        /// Entry point into attach strategy, switching between legacy behavior and new behavior.
        /// </summary>
        public bool ShouldAttachToItem(RemoteItemInfo item)
        {
            // This delegates whatever the toggle says. Both strategies answer the same way here,
            // so swapping strategies only changes the conflict answer. It is valid only between
            // attach and detach, because OnDetach clears the strategy.
            return _currentAttachStrategy.ShouldAttachToItem(item);
        }

        /// <summary>
        /// Determines if the target class support is disabled and the itemInfo for a VI has a target class.
        /// </summary>
        /// <param name="itemInfo">The info for the remote item.</param>
        /// <returns>true if the target has a class but the host class support is disabled.</returns>
        private static bool TargetHasClassButHostClassSupportIsDisabled(RemoteItemInfo itemInfo)
        {
            // Reports a conflict only for user-defined class items, and only while the class
            // feature toggle is off.
            return !RemoteNativeTargetFeatureToggles.IsUserDefinedClassWithoutTypeInfoEnabled &&
                itemInfo.LinkObjectType == RemoteItemInfo.LinkObjType.UDClassLinkObj;
        }

        /// <summary>
        /// Determines whether or not there is a conflict between remote item signature and host editor signature. 
        /// </summary>
        /// <param name="itemInfo">The info for the remote item.</param>
        /// <returns>True if conflict exists. Otherwise false.</returns>
        private bool HasSignatureConflict(RemoteItemInfo itemInfo)
        {
            return TargetHasClassButHostClassSupportIsDisabled(itemInfo) ||
                !_compareVISignature.DoVIsMatch(itemInfo);
        }

        /// <summary>
        /// Retrieves Spec and QualifiedName In Target Scope from the identity string.
        /// </summary>
        /// <param name="identity">The identity string.</param>
        /// <returns>Spec and QualifiedName In Target Scope.</returns>
        private SpecAndQName CreateTargetedSpecAndQNameForIdentity(string identity)
        {
            ExtendedQualifiedName extendedName = ExtendedQualifiedNameHelper.ParseSimpleFullyQualifiedNameWithExtraNameInfo(identity);

            TargetScopeService targetScopeService = AssociatedEnvoy.GetTargetScopeService();
            // AutoResolveModes.None takes the name only as it already resolves in the target
            // scope, and FirstOrDefault yields null when nothing matches.
            Envoy envoy = targetScopeService.TargetScope.Resolve(extendedName.Name, new ResolveOptions(AutoResolveModes.None)).FirstOrDefault();
            
            if (envoy != null)
            {
                string componentName = envoy.GetComponentName();
                // Keeps every part of the parsed name except the component name, which comes from the
                // resolved envoy.
                extendedName = ExtendedQualifiedName.CreateName(extendedName.Name, componentName, extendedName.ExtraInfo, extendedName.SourceModelId, extendedName.SubpartId);
            }

            IReadOnlySymbolTable symbolTable = (envoy == null)
                ? ReadOnlySymbolTable.Empty
                : envoy.ComputeSymbolTable();

            return new SpecAndQName(_compiler.CreateDefaultBuildSpec(extendedName, symbolTable), extendedName);
        }

        #endregion

        #region internal methods
        /// <summary>
        /// Stop waiting for connection to remote target.
        /// </summary>
        public void StopWaitingForUnresponsiveConnection()
        {
            // The disconnect is started without awaiting it. Alerts, strategy and state change at
            // once rather than after the disconnect completes.
            AsyncHelpers.IgnoreAwait(CommunicationManager.EnsureDisconnectedAsync());
            RemoveAllAlertsUnderAssociatedTarget();

            // Both _noConflictAttachStrategyInstance and _disallowAttachToRunningItemsAttachStrategyInstance share this situation.
            _currentAttachStrategy = _disallowAttachToRunningItemsAttachStrategyInstance;
            // Leaving UnstableAndAlertShown ends any pending reconnect attempt in
            // ReconnectAfterDelayAsync.
            CurrentInteractiveSessionState = InteractiveSessionState.DisconnectedAndNoAlert;
        }
        #endregion

        #region attach strategy helper class
        /// <summary>
        /// <see cref="IAttachStrategy"/> when the host and remote always match. Used in FakeMode,
        /// which does not do version checking.
        /// </summary>
        protected class NoOpAttachStrategy : IAttachStrategy
        {
            /// <summary>
            /// Determines whether or not there are any conflicts with the host.
            /// </summary>
            /// <param name="itemInfo">The info for the remote item.</param>
            /// <returns>False always as there are no conflicts.</returns>
            public bool DoesItemHasConflict(RemoteItemInfo itemInfo) { return false; }
            /// <summary>
            /// Determines whether or not the host should attach to an item.
            /// </summary>
            /// <param name="item">The item to be attached.</param>
            /// <returns>True if and only if the item is already running.</returns>
            public bool ShouldAttachToItem(RemoteItemInfo item) { return item.ExecutionState != ExecutionState.IdleButNotLoaded; }
        }

        /// <summary>
        /// <see cref="IAttachStrategy"/> when the host and remote always have a conflict. Used when the
        /// communication has been lost between the host and the target, and we are no longer guaranteed that
        /// we actually know the VI signature of the remote target.
        /// </summary>
        protected class DisallowAttachToRunningItemsAttachStrategy : IAttachStrategy
        {
            /// <summary>
            /// Determines whether or not there are any conflicts with the host.
            /// </summary>
            /// <param name="itemInfo">The info for the remote item, which is ignored.</param>
            /// <returns>True always as there is always a conflict.</returns>
            public bool DoesItemHasConflict(RemoteItemInfo itemInfo) { return true; }
            /// <summary>
            /// Determines whether or not the host should attach to an item.
            /// </summary>
            /// <param name="item">The item to be attached.</param>
            /// <returns>True if and only if the item is already running.</returns>
            public bool ShouldAttachToItem(RemoteItemInfo item) { return item.ExecutionState != ExecutionState.IdleButNotLoaded; }
        }
        #endregion
    }

    /// <summary>
    /// Defines a exported method to create <see cref="RemoteNativeTargetConnectionService"/>. 
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IAttachStrategy))]
    [ProvidedInterface(typeof(IInteractiveSessionStateService))]
    [BindsToKeyword("RemoteExecutionTarget")]
    public sealed class RemoteNativeTargetConnectionServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Override to create <see cref="RemoteNativeTargetConnectionService"/>.
        /// </summary>
        /// <returns>EnvoyService instance. </returns>
        protected override EnvoyService CreateService()
        {
            // Each bound envoy gets its own instance. The parameterless constructor leaves every
            // field empty until OnAttached fills it.
            return new RemoteNativeTargetConnectionService();
        }
    }

    /// <summary>
    /// Initializes <see cref="RemoteNativeTargetConnectionService"/> for the built application debug target.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IInteractiveSessionStateService))]
    [BindsToKeywordAttribute("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    [BindOnTargeted]
    public sealed class BuiltApplicationDebugTargetConnectionServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Override to create <see cref="RemoteNativeTargetConnectionService"/>.
        /// </summary>
        /// <returns>EnvoyService instance. </returns>
        protected override EnvoyService CreateService()
        {
            // The same service type is used for built application debug targets; only the keyword
            // binding differs from the factory above.
            return new RemoteNativeTargetConnectionService();
        }
    }
}

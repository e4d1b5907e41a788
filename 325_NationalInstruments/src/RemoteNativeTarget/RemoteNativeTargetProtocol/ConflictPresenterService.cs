using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Compiler;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Forwards conflict and exception prompts to a platform presenter built on attach, except
    /// while interactivity is temporarily disabled, when it answers with a fixed resolution and
    /// shows nothing.
    /// </summary>
    internal abstract class ConflictPresenterService : EnvoyService, IConflictPresenter
    {
        /// <summary>
        /// Gets the interactive session connection service for the target
        /// </summary>
        protected RemoteNativeTargetConnectionService ConnectionService { get; private set; }

        /// <summary>
        /// Gets the scheduled activity manager for marshaling presentation
        /// work to the correct STA. In the old world, this would be the UI
        /// STA (old UI thread) because conflict message boxes must be displayed
        /// on the UI thread. In the new world, the only constraint is that the
        /// message box cannot be shown on a background thread. Therefore, the 
        /// main thread can be used to marshal the conflict presentation work
        /// instead of touching the datamodel in the background.
        /// </summary>
        protected IScheduledActivityManager ScheduledActivityManager { get; private set; }
        
        /// <summary>
        /// Gets a service for obtaining information about the corresponding remote native
        /// target instance.
        /// </summary>
        protected IRemoteNativeTargetInformationService TargetInformationService { get; private set; }

        /// <summary>
        /// Gets the service that fires events about pull sync status updates.
        /// </summary>
        protected IRemoteNativeTargetPullSyncService PullSyncService { get; private set; }

        /// <summary>
        /// Gets a state object that determines whether the presenter should be blocking interactions and the resolution to be used when they are blocked.
        /// </summary>
        protected InteractionDisabledState CurrentInteractionDisabledState { get; private set; }

        /// <summary>
        /// Called when an envoy is attached to the model. This is where services will connect
        /// to other services they require to function.
        /// </summary>
        /// <param name="associatedEnvoy">The <see cref="Envoy"/> that the service is being attached to.</param>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            // The base attach runs first so that AssociatedEnvoy is set before it is cast to
            // Element below.
            base.OnAttached(associatedEnvoy);
            
            var schedulerActivityManager = ((Element)AssociatedEnvoy).Host.GetSharedExportedValue<IScheduledActivityManager>();

            var infoService = QueryRequiredServiceOnTargetEnvoy<IRemoteNativeTargetInformationService>(associatedEnvoy);
            // The "as" cast yields null if the registered session state service is some other
            // implementation, and that null is passed on to the presenter factory unchecked.
            var connectionService = QueryRequiredServiceOnTargetEnvoy<IInteractiveSessionStateService>(associatedEnvoy) as RemoteNativeTargetConnectionService;
            
            // Each lookup throws InvalidOperationException from First when the service is absent,
            // so attaching fails before any handler is registered.
            var pullSyncService = QueryRequiredServiceOnTargetEnvoy<IRemoteNativeTargetPullSyncService>(associatedEnvoy);
            // Any pull sync status update clears a conflict dialog that is still showing, because
            // the sync has moved past the prompt.
            pullSyncService.PullSyncStatusUpdate += OnPullSyncStatusUpdate;
            pullSyncService.RegisterConflictDetected(OnConflictDetectedAsync);
            pullSyncService.RegisterPullSyncExceptionHandler(OnPullSyncExceptionAsync);
            
            // The presenter is built only after every dependency is resolved, so the factory gets
            // fully populated arguments.
            InitializePresenterService(schedulerActivityManager, infoService, pullSyncService, connectionService,
                CreateAndInitializePresenter(connectionService, schedulerActivityManager, infoService.TargetInformation));
        }

        /// <summary>
        /// Creates the IConflictHandler specific to the target execution (read: platform) this service is being
        /// attached to.
        /// </summary>
        /// <param name="connectionService">The interactive connection state service for the target.</param>
        /// <param name="activityManager">The <see cref="IScheduledActivityManager" />.</param>
        /// <param name="targetInformation">The <see cref="IRemoteNativeTargetInformation"/> for the corresponding target being deployed to.</param>
        /// <returns>The concrete presenter to be used for conflict handling.</returns>
        protected abstract IConflictPresenter CreateAndInitializePresenter(RemoteNativeTargetConnectionService connectionService,
            IScheduledActivityManager activityManager, IRemoteNativeTargetInformation targetInformation);

        /// <summary>
        /// Called when an envoy is detached from the model. This is where services will disconnect
        /// from other services they require and clear and properties they were retaining.
        /// </summary>
        /// <param name="associatedEnvoy">The <see cref="Envoy"/> that the service is being detached from.</param>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Handlers are removed before the references are cleared; the other order would throw
            // a null reference on PullSyncService.
            PullSyncService.UnregisterConflictDetected();
            PullSyncService.UnregisterPullSyncExceptionHandler();
            PullSyncService.PullSyncStatusUpdate -= OnPullSyncStatusUpdate;
            PullSyncService = null;
            ConnectionService = null;
            TargetInformationService = null;
            ScheduledActivityManager = null;
            _conflictPresenter = null;
            // The base detach runs last, so this service's state is torn down while the envoy is
            // still associated.
            base.OnDetach(associatedEnvoy);
        }

        /// <summary>
        /// Initializes all properties for the conflict presenter service.
        /// </summary>
        /// <param name="scheduledActivityManager">Schedule activity manager for marshaling presentation activities.</param>
        /// <param name="infoService">Service to obtain information about <see cref="IRemoteNativeTargetInformation"/> instances.</param>
        /// <param name="pullSyncService">Service to listen for pull sync state update events.</param>
        /// <param name="connectionService">Connection state service for the corresponding target.</param>
        /// <param name="conflictPresenter">The conflict presenter that accepts conflict messages and handles presentation and resolution of them.</param>
        protected void InitializePresenterService(
            IScheduledActivityManager scheduledActivityManager,
            IRemoteNativeTargetInformationService infoService,
            IRemoteNativeTargetPullSyncService pullSyncService,
            RemoteNativeTargetConnectionService connectionService,
            IConflictPresenter conflictPresenter)
        {
            ScheduledActivityManager = scheduledActivityManager;
            TargetInformationService = infoService;
            PullSyncService = pullSyncService;
            ConnectionService = connectionService;
            _conflictPresenter = conflictPresenter;
        }

        /// <summary>
        /// Set only in InitializePresenterService and cleared on detach; the calls below assume a
        /// presenter exists between those points.
        /// </summary>
        private IConflictPresenter _conflictPresenter;
        #region IConflictPresenter

        /// <inheritdoc />
        public Task<ConflictResolutionOption> ShowConflictDialogAsync(ConflictType conflictType, CompileCancellationToken cancellationToken)
        {
            // While interaction is disabled, the stored resolution is returned at once and no
            // dialog is shown.
            return CurrentInteractionDisabledState == null ? _conflictPresenter.ShowConflictDialogAsync(conflictType, cancellationToken) : Task.FromResult(CurrentInteractionDisabledState.ResolutionOption);
        }

        /// <inheritdoc />
        public Task ShowExceptionDialogAsync(Exception exception)
        {
            // While interaction is disabled, exceptions are dropped silently instead of being
            // shown.
            return CurrentInteractionDisabledState == null ? _conflictPresenter.ShowExceptionDialogAsync(exception) : Task.CompletedTask;
        }

        /// <inheritdoc />
        public void ClearDisplayedConflictDialog()
        {
            // This call is not gated by the disabled state, so clearing still reaches the
            // presenter.
            _conflictPresenter.ClearDisplayedConflictDialog();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Handles the <see cref="IRemoteNativeTargetPullSyncService.PullSyncStatusUpdate"/> event.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="args">The event data.</param>
        protected void OnPullSyncStatusUpdate(object sender, PullSyncStateUpdateEventArgs args)
        {
            ClearDisplayedConflictDialog();
        }

        /// <summary>
        /// Handle a conflict being detected trough <see cref="IRemoteNativeTargetPullSyncService.RegisterConflictDetected"/>
        /// </summary>
        /// <param name="conflictType">The <see cref="ConflictType"/> that has been detected.</param>
        /// <param name="cancellationToken"><see cref="CompileCancellationToken"/> for the operation.</param>
        /// <returns>A task yielding the <see cref="ConflictResolutionOption"/> chosen by the user.</returns>
        protected Task<ConflictResolutionOption> OnConflictDetectedAsync(ConflictType conflictType, CompileCancellationToken cancellationToken)
        {
            return ShowConflictDialogAsync(conflictType, cancellationToken);
        }

        /// <summary>
        /// Handle an exception being detected trough <see cref="IRemoteNativeTargetPullSyncService.RegisterPullSyncExceptionHandler"/>
        /// </summary>
        /// <param name="exception">The <see cref="Exception"/></param>
        /// <returns>A Task that presents the exception dialog.</returns>
        protected Task OnPullSyncExceptionAsync(Exception exception)
        {
            return ShowExceptionDialogAsync(exception);
        }

        /// <summary>
        /// Gets the service on an envoy. Throws an exception if the service is not found.
        /// </summary>
        /// <typeparam name="ServiceType">The type of service to query for.</typeparam>
        /// <param name="targetEnvoy">The envoy on which to search.</param>
        /// <returns>The service found on the queried Envoy.</returns>
        /// <exception cref="InvalidOperationException">Thrown if the envoy is missing the provided service type.</exception>
        protected static ServiceType QueryRequiredServiceOnTargetEnvoy<ServiceType>(Envoy targetEnvoy)
            where ServiceType : class
        {
            // First throws InvalidOperationException when the envoy has no service of this type.
            return targetEnvoy
                .QueryService<ServiceType>()
                .First();
        }
        #endregion

        #region Temporarily Disable Interaction

        /// <inheritdoc />
        public IDisposable TemporarilyDisableInteractivity(ConflictResolutionOption resolutionOption)
        {
            // Unknown is rejected because it would give callers no usable answer while prompts are
            // suppressed.
            if (resolutionOption == ConflictResolutionOption.Unknown)
                throw new ArgumentException("Must provide a valid resolution option", nameof(resolutionOption));

            var disabledState = new InteractionDisabledState(resolutionOption);
            // Only one disable scope may be active at a time. A nested call trips the assertion
            // and then overwrites the outer state.
            Log.Assert(3359105957, CurrentInteractionDisabledState == null, $"ConflictPresenterBase does not support parallel calls to ${nameof(TemporarilyDisableInteractivity)}");
            CurrentInteractionDisabledState = disabledState;

            // Disposing clears the state only if this scope still owns it; the assertion catches
            // disposals that are out of order or repeated.
            return new DisposeAction(()=>
            {
                Log.Assert(2901589051, ReferenceEquals(CurrentInteractionDisabledState, disabledState), $"${nameof(TemporarilyDisableInteractivity)} disposed in invalid state");
                CurrentInteractionDisabledState = null;
            });
        }

        /// <summary>
        /// Represents whether the presenter is currently disabling interactivity, and the disabled resolution option (if any).
        /// </summary>
        protected class InteractionDisabledState
        {
            /// <summary>
            /// Constructs and initializes interaction disabled state instance.
            /// </summary>
            /// <param name="resolutionOption"></param>
            public InteractionDisabledState(ConflictResolutionOption resolutionOption)
            {
                ResolutionOption = resolutionOption;
            }

            /// <summary>
            /// The resolution option used to resolve conflicts while interactivity is disabled.
            /// </summary>
            public ConflictResolutionOption ResolutionOption { get; }
        }

        #endregion
    }
}

using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Design
{
	/// <summary>
	/// This service exports a subset of IDebuggingCommandsAvailability for remote targets for the purpose of showing 
	/// or enabling UI, for example, on the debugging toolbar.
	/// 
	/// If you need to override or extend more functionality than this service can currently provide, consider doing
	/// something similar to RemoteTargetVIReentrancyObserverService.
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(IDebuggingCommandsAvailability))]
	[BindsToKeyword("RemoteExecutionTarget")]
	[BindsToKeyword(
		"BuiltApplicationDebugTarget",
		"NationalInstruments.RemoteNativeTarget.SourceModel")]
	internal class RemoteTargetDebuggingAvailabilityServiceInitialization : EnvoyServiceFactory
	{
		/// <summary>
		/// Creates the service for the <see cref="EnvoyServiceFactory"/>.
		/// </summary>
		/// <returns>The newly created service.</returns>
		protected override EnvoyService CreateService()
		{
			// Each envoy matching the bound keywords gets its own instance, so the reconnect flag
			// is tracked per envoy.
			return new RemoteTargetDebuggingAvailabilityService();
		}
	}

	internal class RemoteTargetDebuggingAvailabilityService : EnvoyService, IDebuggingCommandsAvailability
	{
		private IInteractiveSessionStateService _interactiveSessionStateService;
		/// <summary>
		/// Set only by the session state event; it stays false until the first state change
		/// arrives.
		/// </summary>
		private bool _tryingToReconnect;

		/// <summary>
		/// associatedEnvoy is (mostly) attached, go ahead and add your own services
		/// </summary>
		/// <param name="associatedEnvoy">The envoy this service was attached to</param>
		protected override void OnAttached(Envoy associatedEnvoy)
		{
			base.OnAttached(associatedEnvoy);

			// First() throws if the envoy offers no session state service, so attaching requires
			// one.
			_interactiveSessionStateService = associatedEnvoy.QueryService<IInteractiveSessionStateService>().First();
			_interactiveSessionStateService.InteractiveSessionStateChanged += OnInteractiveSessionStateChanged;
		}

		/// <summary>
		/// Warns the service that the envoy is about to be detached, this is an opportunity to cleanup any services you may have added
		/// </summary>
		/// <param name="associatedEnvoy"> The envoy about to be detached</param>
		protected override void OnDetach(Envoy associatedEnvoy)
		{
			// Unsubscribe before clearing the field; reversing the order would throw a null
			// reference here.
			_interactiveSessionStateService.InteractiveSessionStateChanged -= OnInteractiveSessionStateChanged;
			_interactiveSessionStateService = null;
			base.OnDetach(associatedEnvoy);
		}

		/// <summary>
		/// Updates whether the session is trying to reconnect
		/// </summary>
		/// <param name="sender">The event sender</param>
		/// <param name="args">The new state</param>
		protected void OnInteractiveSessionStateChanged(object sender, InteractiveSessionStateChangedEventArgs args)
		{
			// Only the Unstable state counts as reconnecting; every other state, including
			// Inactive, clears the flag.
			_tryingToReconnect = args.NewState == InteractiveSessionState.Unstable;
		}

		/// <summary>
		/// Indicates whether or not the specified debugging command can execute.
		/// </summary>
		/// <param name="sender">
		/// The owner of the command
		/// </param>
		/// <param name="commandParameter">
		/// The command parameter.
		///		-or-
		/// <see langword="null"/>, if the command has no parameter.
		/// </param>
		/// <param name="editSite">
		/// The active document edit site.
		/// </param>
		public bool CanExecuteDebuggingCommands(object sender, object commandParameter, DocumentEditSite editSite)
		{
			// Assumes an active document; a null ActiveDocument throws here instead of returning
			// false.
			return CanExecuteDebuggingCommandsCore(editSite.ActiveDocument.Envoy);
		}

		/// <summary>
		/// Indicates if DiagramCommands can be executed or not
		/// </summary>
		/// <param name="diagramFlag">
		/// a diagramFlag
		///</param>
		/// <returns>
		/// Returns true if DiagramCommands can be executed, otherwise false.
		/// </returns>
		public bool CanExecuteDebuggingCommands(DiagramFlag diagramFlag)
		{
			return CanExecuteDebuggingCommandsCore(diagramFlag.Envoy);
		}

		private bool CanExecuteDebuggingCommandsCore(Envoy envoy)
		{
			// A null envoy or a non-VI definition yields null, which takes the non-reentrant path
			// below.
			var vi = envoy?.ReferenceDefinition as VirtualInstrument;	// This will be null if the definition is not a VI

			// Debugging commands are disabled for reentrant VIs and while trying to reconnect.
			if (vi?.IsReentrant != true)
			{
				// Non-VIs and non-reentrant VIs are allowed unless a reconnect is in progress.
				return !_tryingToReconnect;
			}
			
			// Reentrant VIs are always disabled, whatever the connection state.
			return false;
		}

		/// <summary>
		/// Determines whether the specified ability to retain/persist wire values.
		/// UI elements will initially query this API to determine whether UI commands
		/// to toggle retain wire values features should be enabled or disabled.
		/// </summary>
		/// <returns>The availability of retaining wire values</returns>
		public DebuggingCommandsAvailability CanRetainWireValues()
		{
			// Both the feature toggle and a stable connection are required; otherwise the command
			// waits for execution.
			return VIFeatureToggles.IsRTRetainWireValuesEnabled && !_tryingToReconnect
				? DebuggingCommandsAvailability.Supported
				: DebuggingCommandsAvailability.NotSupported;
		}
	}
}

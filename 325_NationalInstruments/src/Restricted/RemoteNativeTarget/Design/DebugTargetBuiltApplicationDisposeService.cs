using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Design
{
	/// <summary>
	/// Detects changes to the interactive session state and aborts debugging of the
	/// application when the session becomes inactive.
	/// </summary>
	[ExportEnvoyServiceFactory]
	[BindOnTargeted]
	[BindsToKeyword(
		"ComponentBaseType_Application",
		"http://www.ni.com/GComponent.xsd")]
	internal sealed class DebugTargetBuiltApplicationDisposeServiceInitialization : EnvoyServiceFactory
	{
		/// <summary>
		/// Creates the service for the <see cref="EnvoyServiceFactory"/>.
		/// </summary>
		/// <returns>The newly created service.</returns>
		protected override EnvoyService CreateService()
		{
			return new DebugTargetBuiltApplicationDisposeService();
		}

		/// <summary>
		/// Returns true if the Envoy is bound to a Debug Target, otherwise false.
		/// </summary>
		/// <param name="envoy">The envoy used to verify the binding</param>
		/// <returns>True if the envoy is bound to a debug target.</returns>
		protected override bool VerifyBinding(Envoy envoy)
		{
			ITargetScopeService owningTargetScope = envoy.GetOwningTrueTargetScope();
			// Binds only when an owning true target scope exists and is a debug target.
			return owningTargetScope != null && owningTargetScope.IsDebugTarget();
		}
	}

	/// <summary>
	/// Responds to changes in the Built Application / Debug Target Protocol
	/// </summary>
	internal class DebugTargetBuiltApplicationDisposeService : EnvoyService
	{
		private IInteractiveSessionStateService _interactiveSessionStateService;

		/// <summary>
		/// Called when the service is attached to the element
		/// </summary>
		/// <param name="associatedEnvoy">The element to which the service is attached</param>
		protected override void OnAttached(Envoy associatedEnvoy)
		{
			base.OnAttached(associatedEnvoy);

			// Inherited lookup, so the session service may come from an ancestor; First() throws
			// if none exists.
			_interactiveSessionStateService = associatedEnvoy.QueryInheritedService<IInteractiveSessionStateService>().First();
			_interactiveSessionStateService.InteractiveSessionStateChanged += OnInteractiveSessionStateChanged;
		}

		/// <summary>
		/// Called when the service is detached from the element
		/// </summary>
		/// <param name="associatedEnvoy"> The envoy that this service is attached to.</param>
		protected override void OnDetach(Envoy associatedEnvoy)
		{
			_interactiveSessionStateService.InteractiveSessionStateChanged -= OnInteractiveSessionStateChanged;
			base.OnDetach(associatedEnvoy);
		}

		/// <summary>
		/// Responds to the InteractiveSessionStateChanged event by aborting the run with debugging
		/// if the previous state was active and the new state is inactive.
		/// </summary>
		/// <param name="sender">The IInteractiveSessionStateService</param>
		/// <param name="e">The state change event args.</param>
		private void OnInteractiveSessionStateChanged(object sender, InteractiveSessionStateChangedEventArgs e)
		{
			// Aborts only on a transition into NoSession; repeated NoSession notifications are
			// ignored.
			if (e.OldState != InteractiveSessionState.NoSession && e.NewState == InteractiveSessionState.NoSession)
			{
				try
				{
					var debuggingEnvoy = AssociatedEnvoy.GetLinkedEnvoyInDebuggingGroup();
					// Without a linked debugging envoy there is no run with debugging to abort.
					if (debuggingEnvoy == null)
					{
						return;
					}

					var applicationExecutionService = debuggingEnvoy.QueryService<IApplicationExecutionService>().First();
					// Fire and forget so the event handler does not block on the abort.
					applicationExecutionService.AbortRunWithDebuggingAsync().IgnoreAwait();
				}
				catch (ShutdownException)
				{
					// an exception may occur during shutdown due to the envoy being in the middle of tearing down.
				}
			}
		}
	}
}

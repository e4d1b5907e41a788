using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Design
{
	/// <summary>
	/// Locks documents to prevent document editing while a built application is being debugged.
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(ILockDocument))]
	[BindOnTargeted]
	[BindsIfOwningTargetHasKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
	internal sealed class BuiltApplicationDebugTargetDocumentLockServiceInitialization : EnvoyServiceFactory
	{
		/// <summary>
		/// Creates the service for the <see cref="EnvoyServiceFactory"/>.
		/// </summary>
		/// <returns>The newly created service.</returns>
		protected override EnvoyService CreateService()
		{
			return new BuiltApplicationDebugTargetDocumentLockService();
		}

		/// <summary>
		/// Service that tells the document manager how to lock an Envoy to prevent editing while a built application is being debugged.
		/// </summary>
		private class BuiltApplicationDebugTargetDocumentLockService : EnvoyService, ILockDocument
		{
			private CannotEditApplicationDocumentAlertManager _cannotEditApplicationDocumentAlertManager;

			/// <inheritdoc/>
			public bool IsLocked => true;

			/// <inheritdoc/>
			public bool CanDeleteLockedDocument => true;

			/// <inheritdoc/>
			public bool CanRenameLockedDocument => false;

			/// <inheritdoc/>
			public bool CanMoveLockedDocument => false;

			/// <inheritdoc/>
			public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
			{
				// The lock state never changes, so no change notifications are kept or raised.
				add { }
				remove { }
			}

			protected override void OnAttached(Envoy associatedEnvoy)
			{
				base.OnAttached(associatedEnvoy);
				// The alert's stop command is routed to this service's abort logic.
				_cannotEditApplicationDocumentAlertManager = new CannotEditApplicationDocumentAlertManager(AssociatedEnvoy, AbortApplicationDebugging);
			}

			protected override void OnDetach(Envoy associatedEnvoy)
			{
				// Dispose removes the alert and unsubscribes from document events before
				// detaching.
				_cannotEditApplicationDocumentAlertManager.Dispose();
				base.OnDetach(associatedEnvoy);
			}

			private void AbortApplicationDebugging(object commandParameter)
			{
				AbortApplicationDebuggingAsync().IgnoreAwait();
			}

			private Task AbortApplicationDebuggingAsync()
			{
				var targetScopeService = AssociatedEnvoy.GetOwningTrueTargetScope();
				var targetEnvoy = targetScopeService.Envoy;

				// Launched sessions abort through the original application; attached sessions end
				// through the attach service.
				if (IsLaunchToDebugApplication())
				{
					var envoy = targetEnvoy.GetOriginalApplicationEnvoy();
					return envoy.QueryService<IApplicationExecutionService>()
						.First()
						.AbortRunWithDebuggingAsync();
				}

				return AssociatedEnvoy.Project.EnvoyManagerRootEnvoy
					.QueryService<IBuiltApplicationAttachService>()
					.First()
					.AbortDebugSessionAsync(targetScopeService);
			}

			// Checks if the application is being launched to be debugged instead of attached to.
			private bool IsLaunchToDebugApplication()
			{
				// A linked envoy in the debugging group means the application was launched rather
				// than attached.
				return GetAssociatedEnvoyIfAttached().GetLinkedEnvoyInDebuggingGroup() != null;
			}
		}
	}
}

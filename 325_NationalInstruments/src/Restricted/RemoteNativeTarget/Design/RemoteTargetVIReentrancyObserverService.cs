using System.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Design
{
	/// <summary>
	/// Overrides VI reentrancy features to behave in a manner consistent with RTOS targets.
	/// This disables breakpoints on VIs set to reentrant
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(IModelObserver))]
	[BindsIfOwningTargetHasKeyword("RemoteExecutionTarget", "")]
	[BindsIfOwningTargetHasKeyword(
		"BuiltApplicationDebugTarget",
		"NationalInstruments.RemoteNativeTarget.SourceModel")]
	[BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
	[BindOnTargeted]
	internal class RemoteTargetVIReentrancyObserverServiceInitialization : EnvoyServiceFactory
	{
		/// <summary>
		/// Creates the service for the <see cref="EnvoyServiceFactory"/>.
		/// </summary>
		/// <returns>The newly created service.</returns>
		protected override EnvoyService CreateService()
		{
			return new RemoteTargetVIReentrancyObserverService();
		}
	}

	internal class RemoteTargetVIReentrancyObserverService : EnvoyService, IModelObserver
	{
		/// <summary>
		/// Called after the model has been loaded.
		/// </summary>
		/// <param name="associatedEnvoy">The envoy that this service is attached to.</param>
		protected override void OnModelLoaded(Envoy associatedEnvoy)
		{
			base.OnModelLoaded(associatedEnvoy);

			// Observing the definition is what lets a later IsReentrant change reach
			// ModelPropertyChanged.
			AssociatedEnvoy.ReferenceDefinition.AddObserver(this);
		}

		/// <summary>
		/// Called when the model is unloaded.
		/// </summary>
		/// <param name="associatedEnvoy">The envoy that this service is attached to.</param>
		protected override void OnModelClosed(Envoy associatedEnvoy)
		{
			// The definition may already be gone when the model closes, so removal is skipped
			// rather than failing.
			if (AssociatedEnvoy.ReferenceDefinition != null)
			{
				AssociatedEnvoy.ReferenceDefinition.RemoveObserver(this);
			}

			base.OnModelClosed(associatedEnvoy);
		}

		#region IModelObserver implementation

		/// <inheritdoc/>
		public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
		}

		/// <inheritdoc/>
		public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
		}

		/// <inheritdoc/>
		public bool ModelDetached(Element modelElement)
		{
			// Returning true accepts detaching with nothing to clean up beyond OnModelClosed.
			return true;
		}

		/// <inheritdoc/>
		public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// Only a switch to reentrant acts; clearing reentrancy leaves breakpoints disabled.
			if (propertyName == "IsReentrant")
			{
				var vi = modelElement as VirtualInstrument;
				if (vi.IsReentrant)
				{
					DisableAllBreakpoints(vi);
				}
			}
		}

		#endregion IModelObserver implementation

		/// <summary>
		/// Disables all breakpoints for the specified VI
		/// </summary>
		/// <param name="vi">The VI whose breakpoints we want to disable</param>
		private void DisableAllBreakpoints(VirtualInstrument vi)
		{
			// Only breakpoints whose content belongs to this VI are disabled; those with no
			// content are skipped.
			foreach (var breakpoint in BreakpointManager.GetBreakpointManager(vi).Breakpoints.Where(item => item.Content != null && item.Content.Definition == vi))
			{
				breakpoint.Enabled = false;
			}
		}
	}
}

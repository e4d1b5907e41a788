using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Builders.SystemDiagram.Design
{
	/// <summary>
	/// Base process command for component commands
	/// </summary>
	/// <remarks>
	/// Unstable: this class can change between major versions of the product. The only
	/// compatibility guarantees relate to plugin assembly compatibility. The product
	/// does not guarantee compatibility of plugin components (XControls, Commands, etc.).
	/// </remarks>
	public abstract class ComponentProcessCommand : ShellSelectionRelayCommand
	{
		/// <summary>
		/// Constructor for component process commands
		/// </summary>
		/// <param name="uniqueId">command unique id</param>
		protected ComponentProcessCommand(string uniqueId) : base(executeHandler: null)
		{

			// An empty id is rejected as well as a null one.
			Verifier.VerifyArgumentIsNotNullOrEmpty(uniqueId, "uniqueId");
			UniqueId = uniqueId;
			// These defaults apply to every derived command unless its constructor overrides them
			// afterwards, as the Debug and Run commands do (acting on several selected items).
			SupportsEmptySelection = false;
			MultipleSelectionBehavior = MultipleSelectionSupport.Disabled;
		}

		/// <inheritdoc/>
		sealed protected override bool ShouldHideCommandCore(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Hidden when the selection resolves to no envoys, holds a null envoy, or holds any
			// envoy that is not a component definition.
			if (selection.ShouldHideCommand(envoy => !envoy.IsComponentDefinitionEnvoy()))
			{
				return true;
			}

			// A single view model that does not provide system document content hides the command,
			// even if every other item is a component.
			if (selection.NotOfType<IProvideSystemDocumentContent, IViewModel>().Any())
			{
				return true;
			}

			// Only reached for a nonempty selection made up of component definitions; derived
			// classes add their own per-operation rule here.
			return ShouldHideCommandForSelection(selection, site);
		}

		/// <summary>
		/// The resolved type is discarded; only whether it can be resolved matters.
		/// </summary>
		private bool IsComponentTypeKnown(Envoy selectedEnvoy)
		{
			return selectedEnvoy.TryGetComponentTypeUnsafe(out _);
		}

		/// <summary>
		/// Performs a logical test to see if the command can execute
		/// </summary>
		/// <param name="parameter">The command parameter</param>
		/// <param name="selection">The selection</param>
		/// <param name="host">The composition host</param>
		/// <param name="site">document edit site</param>
		/// <returns>true if command can execute</returns>
		public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// A hidden command is never executable, and the checks below can assume a nonempty
			// selection of components.
			if (ShouldHideCommandCore(parameter, selection, host, site))
			{
				return false;
			}

			// Visible but disabled when any selected component's type cannot be resolved.
			if (selection.ShouldHideCommand(envoy => !IsComponentTypeKnown(envoy)))
			{
				return false;
			}

			return base.CanExecute(parameter, selection, host, site);
		}

		/// <summary>
		/// Executes the command
		/// </summary>
		/// <param name="parameter">A command parameter</param>
		/// <param name="selection">The selection when the command began execution</param>
		/// <param name="host">The host when the command began execution</param>
		/// <param name="site">document edit site</param>
		public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			Verifier.VerifyArgumentIsNotNull(parameter, "parameter");
			Verifier.VerifyArgumentIsNotNull(selection, "selection");
			Verifier.VerifyArgumentIsNotNull(host, "host");
			Verifier.VerifyArgumentIsNotNull(site, "site");

			// Execute called without a passing CanExecute is logged and ignored rather than
			// thrown, so DoExecute only ever sees a selection that passed every check.
			if (CanExecute(parameter, selection, host, site) == false || ShouldHideCommandCore(parameter, selection, host, site))
			{
				Log.ReportErrorInternal(674869069, "Execute is being called when CanExecute is false.  It is expected Execute should never be called when CanExecute is false.");
				return;
			}

			DoExecute(parameter, selection, host, site);
		}

		/// <summary>
		/// Determine is the command should be hidden for a given nonempty selection.
		/// </summary>
		/// <param name="selection">The <see cref="IViewModel"/> selection for whom the predicate of being hidden has to be tested</param>
		/// <param name="site">The port information about a document and the service providers.</param>
		/// <returns>
		/// True if the command action should be not displayed; false otherwise
		/// </returns>
		protected abstract bool ShouldHideCommandForSelection(IEnumerable<IViewModel> selection, DocumentEditSite site);

		/// <summary>
		/// Actually perform the commands's operation.
		/// </summary>
		/// <param name="parameter">The command parameter</param>
		/// <param name="selection">The <see cref="IViewModel"/> selection for whom the operation needs to be performed</param>
		/// <param name="host">The composition host</param>
		/// <param name="site">The document edit site</param>
		protected abstract void DoExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);
	}
}

using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Builders.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Builders.SystemDiagram.Design
{
	/// <summary>
	/// Process command for run system commands
	/// </summary>
	/// <remarks>
	/// Unstable: this class can change between major versions of the product. The only
	/// compatibility guarantees relate to plugin assembly compatibility. The product
	/// does not guarantee compatibility of plugin components (XControls, Commands, etc.).
	/// </remarks>
	public class RunApplicationProcessCommand : ComponentProcessCommand
	{
		/// <summary>
		/// Constructor for run commands
		/// </summary>
		/// <param name="uniqueId">command unique id</param>
		protected RunApplicationProcessCommand(string uniqueId) : base(uniqueId)
		{
			LabelTitle = LocalizedStrings.Commands_Run;
			// Reading DeployCommand forces the Deploy and Build commands to be created first: 0.11
			// + 0.01 = 0.12.
			Weight = DeployApplicationProcessCommand.DeployCommand.Weight + .01;
			// Overrides the base default (disabled while several items are selected).
			MultipleSelectionBehavior = MultipleSelectionSupport.Enabled;
		}

		/// <summary>
		/// Command to start running a component
		/// </summary>
		public static readonly RunApplicationProcessCommand RunCommand = new RunApplicationProcessCommand(LocalizationHelpers.NotLocalized("NI.AppBuilder:RunApplicationProcessCommand"));

		/// <inheritdoc />
		protected override bool ShouldHideCommandForSelection(IEnumerable<IViewModel> selection, DocumentEditSite site)
		{
			return selection.ShouldHideCommand(envoy =>
				{
					// No operation service means run support is unknown, so the command is hidden.
					var action = ComponentOperationCommandService.GetService(envoy)?.ShouldHideRun(site);
					return action ?? true;
				}
			);
		}

		/// <inheritdoc />
		protected override void DoExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var envoys = selection.ToList().GetSystemModelContentEnvoys();
			foreach (var envoy in envoys)
			{
				// Each run is started without being awaited and cannot be cancelled.
				ComponentOperationCommandService.GetService(envoy).RunApplicationAsync(site, CompileCancellationToken.NonCancellableToken).IgnoreAwait();
			}
		}
	}
}

using System.Collections.Generic;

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
	/// Process command for build component commands
	/// </summary>
	/// <remarks>
	/// Unstable: this class can change between major versions of the product. The only
	/// compatibility guarantees relate to plugin assembly compatibility. The product
	/// does not guarantee compatibility of plugin components (XControls, Commands, etc.).
	/// </remarks>
	public class BuildComponentProcessCommand : ComponentProcessCommand
	{
		/// <summary>
		/// Gets a command to build all components.
		/// </summary>
		/// <returns>Component process build command</returns>
		public static readonly BuildComponentProcessCommand BuildCommand = new BuildComponentProcessCommand(LocalizationHelpers.NotLocalized("NI.AppBuilder:BuildComponentProcessCommand"));

		/// <summary>
		/// Constructor for build commands
		/// </summary>
		/// <param name="uniqueId">command unique id</param>
		protected BuildComponentProcessCommand(string uniqueId) : base(uniqueId)
		{
			LabelTitle = LocalizedStrings.Commands_Build;

			// Start of the menu ordering chain: Deploy is 0.11, Run 0.12 and Debug 0.13.
			Weight = 0.1;
		}

		/// <inheritdoc />
		protected override bool ShouldHideCommandForSelection(IEnumerable<IViewModel> selection, DocumentEditSite site)
		{
			// A component with no operation service has unknown build support and hides the
			// command.
			return selection.ShouldHideCommand(envoy =>
				{
					var action = ComponentOperationCommandService.GetService(envoy)?.ShouldHideBuild(site);
					return action ?? true;
				}
			);
		}

		/// <inheritdoc />
		protected override void DoExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			foreach (var envoy in selection.GetSystemModelContentEnvoys())
			{
				// Each build is started without being awaited, so several components build at
				// once. Each gets its own progress token, and the command returns before any build
				// finishes.
				ComponentOperationCommandService.GetService(envoy).BuildComponentAsync(new ProgressToken(), site).IgnoreAwait();
			}
		}
	}
}

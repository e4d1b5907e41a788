/*
 * Puts a Show/Hide DevSystem checkbox in the collapsed troubleshooting group of the configuration
 * pane for system diagram documents. Before the checkbox is used, the command's can-execute
 * callback looks up the DevSystem row in the SCT table view model. It copies the row's visibility
 * into the checkbox and enables the command only when the row exists. When the command runs, a
 * checked box switches to the table software view and then shows and selects the row; an unchecked
 * box hides the row.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Desktop.Resources;

namespace NationalInstruments.Desktop.SystemDiagram.Design
{
	/// <summary>
	/// Adds command(s) to show or hide the DevSystem when the user switches between the SCT and SD in the design window.
	/// </summary>
	[ExportPushCommandContent]
	[BindsToKeyword(SystemDiagramDefinition.KeywordName)]
	public class DevSystemPushCommandContent : PushCommandContent
	{
		/// <inheritdoc/>
		public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
		{
			base.CreateCommandContentForDocument(context, document);
			// The nested using blocks place the group inside the configuration pane content and
			// the checkbox inside that group.
			using (context.AddConfigurationPaneContent())
			{
				using (context.AddGroup(TroubleshootingCommands.Group, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
				{
					context.Add(DevSystemCommands.ShowHideDevSystem, CheckBoxFactory.ForConfigurationPane);
				}
			}
		}
	}
	
	/// <summary>
	/// Commands for use in the Dev System.
	/// </summary>
	public static class DevSystemCommands
	{
		/// <summary>
		/// The command declares this keyword as its only required keyword.
		/// </summary>
		private static readonly BindingKeyword SystemDesignModelDefinitionTypeKeyword = new BindingKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition");

		/// <summary>
		/// This command toggles the visibility of the DevSystem.
		/// </summary>
		public static readonly ICommandEx ShowHideDevSystem = new ShellRelayCommand(OnShowHideDevSystem, CanShowHideDevSystem)
		{
			UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(DevSystemCommands), nameof(ShowHideDevSystem)),
			RequiredKeywords = SystemDesignModelDefinitionTypeKeyword.ToEnumerable(),
			LabelTitle = LocalizedStrings.DevSystemCommands_ShowDevSystem,
		};

		private static void OnShowHideDevSystem(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			// The cast assumes a checkable parameter; any other parameter type throws
			// InvalidCastException.
			var checkParameter = (CheckableCommandParameter)parameter;
			var viewModel = SystemDiagramCommandHelpers.GetSctTableViewModel(site);
			var dataSource = viewModel.SystemDocumentSctDataSource; // dataSource exists for all SystemDiagrams
			// Only an explicit true shows the row; false, or null if the value is nullable, takes
			// the hide branch.
			if (checkParameter.IsChecked == true)
			{
				// The view is switched first, and ShowDevSystemRow then shows the row and selects
				// it by index.
				SystemDiagramCommandHelpers.SwitchToTableSoftwareView(site);
				DevSystemSctUtilities.ShowDevSystemRow(viewModel);
			}
			else
			{
				DevSystemSctUtilities.HideDevSystemRow(viewModel);
			}
		}

		private static bool CanShowHideDevSystem(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var checkParameter = (CheckableCommandParameter) parameter;
			// A null view model, missing data source or absent DevSystem row yields false for both
			// values, so the command is disabled and unchecked; more than one DevSystem row makes
			// SingleOrDefault throw.
			DevSystemSctUtilities.GetDevSystemRowStatus(SystemDiagramCommandHelpers.GetSctTableViewModel(site), out var exists, out var visible);
			// Writing IsChecked here keeps the checkbox in step with the row's real visibility.
			checkParameter.IsChecked = visible;
			return exists;
		}
	}
}

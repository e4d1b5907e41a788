/*
 * Exposes a shell command for changing tab order, which is enabled only when the active document
 * maps to a project item that is not locked.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// Holds commands associated with the Tab Order Editor.
	/// </summary>
	public static class TabOrderCommands
	{
		/// <summary>
		/// Change the tab order command.
		/// </summary>
		public static readonly ICommandEx TabOrderChangeCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, CanChangeTabOrder)
		{
			LabelTitle = Resources.LocalizedStrings.TabOrderCommands_TabOrderChangeCommandName,
			UniqueId = "NI.ShellCommands.TabOrderChangeCommand"
		};

		private static bool CanChangeTabOrder(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var activeDocument = site.ActiveDocument;
			// The null-conditional check also covers a missing active document, so both cases fall
			// through to false.
			if (activeDocument?.Envoy != null)
			{
				var projectItemViewModel = ProjectExplorerViewModelUtilities.GetProjectItemViewModel(activeDocument.Envoy, site);
				if (projectItemViewModel != null)
				{
					return !projectItemViewModel.IsLocked;
				}
			}

			// Any missing link (no document, envoy, or project item view model) leaves the command
			// disabled.
			return false;
		}
	}
}

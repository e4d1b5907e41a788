using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.ProjectExplorer.Design
{
    // Written new (declared in no part of this generation): the confirmation asked before a rename that updates what
    // refers to the renamed item, from its callers (the component editor's item rows, the entry point rows, the type
    // definition members).

    /// <summary>Asks the user before a rename that updates the items referring to the renamed one.</summary>
    public static class RenameHelpers
    {
        /// <summary>Asks the user whether to rename an item and update the items that refer to it.</summary>
        /// <param name="host">The composition host of the item (the prompt is the shell's message box).</param>
        /// <param name="newName">The new name.</param>
        /// <param name="oldName">The name it has.</param>
        /// <returns>Whether the user agreed.</returns>
        public static bool AskUserToConfirmRenameOperation(ICompositionHost host, string newName, string oldName)
        {
            return NIMessageBox.Show(
                string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Rename_ConfirmPrompt, newName, oldName),
                LocalizedStrings.ProjectExplorerCommands_RenameItemCommand,
                MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }

        /// <summary>Asks the user whether to rename a project item, and renames it when agreed.</summary>
        /// <param name="projectItemViewModel">The item, or null (nothing to rename).</param>
        /// <param name="newName">The new name.</param>
        /// <returns>The rename.</returns>
        public static Task AskUserToConfirmAndPerformRenameOperationAsync(ProjectItemViewModel projectItemViewModel, string newName)
        {
            return projectItemViewModel?.AskUserToConfirmAndPerformRenameOperationAsync(newName) ?? Task.CompletedTask;
        }
    }
}

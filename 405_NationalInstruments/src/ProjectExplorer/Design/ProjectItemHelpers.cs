using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// The name checks of a drop of project items onto another item (an editor's table that lists an item's members):
    /// a dragged item whose file name is taken in the target's folder, or whose name a child of the target already has,
    /// can't be dropped there.
    /// </summary>
    public static class ProjectItemHelpers
    {
        /// <summary>Gets the file names of dragged items that a file of the target's folder already has (a file of the
        /// folder other than the dragged item's own).</summary>
        /// <param name="target">The item dropped onto (a folder, or an item kept in its item folder).</param>
        /// <param name="draggedItems">The dragged items.</param>
        /// <returns>The conflicting file names.</returns>
        public static IEnumerable<string> CheckFileNameConflict(ProjectItemViewModel target, IEnumerable<ProjectItemViewModel> draggedItems)
        {
            var storageManager = target?.StorageManager;
            var folder = target == null ? null
                : target is ProjectFolderItemViewModel ? target.FullPath
                : string.IsNullOrEmpty(target.FullPath) ? null : storageManager?.GetDirectory(target.FullPath);
            if (storageManager == null || string.IsNullOrEmpty(folder))
            {
                return Enumerable.Empty<string>();
            }
            return (draggedItems ?? Enumerable.Empty<ProjectItemViewModel>())
                .Where(item => !string.IsNullOrEmpty(item.FileName))
                .Where(item =>
                {
                    var destination = storageManager.Combine(folder, item.FileName);
                    return storageManager.FileExists(destination) && !string.Equals(destination, item.FullPath, StringComparison.OrdinalIgnoreCase);
                })
                .Select(item => item.FileName)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        /// <summary>Gets the names of dragged items that another child of the target already has.</summary>
        /// <param name="target">The item dropped onto.</param>
        /// <param name="draggedItems">The dragged items.</param>
        /// <returns>The conflicting names.</returns>
        public static IEnumerable<string> FindChildrenWithConflictingName(ProjectItemViewModel target, IEnumerable<ProjectItemViewModel> draggedItems)
        {
            if (target == null)
            {
                return Enumerable.Empty<string>();
            }
            var dragged = (draggedItems ?? Enumerable.Empty<ProjectItemViewModel>()).ToList();
            return dragged
                .Where(item => target.ProjectItemChildren.Any(child => !dragged.Contains(child)
                    && string.Equals(child.DisplayName, item.DisplayName, StringComparison.OrdinalIgnoreCase)))
                .Select(item => item.DisplayName)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        /// <summary>Tells the user that items can't be dropped because of the names listed.</summary>
        /// <param name="conflictingNames">The conflicting names.</param>
        public static void DisplayFileNameConflictErrorMessageBox(IEnumerable<string> conflictingNames)
        {
            var message = string.Format(
                CultureInfo.CurrentCulture,
                "An item of the same name already exists at the destination:\n\n{0}",
                string.Join("\n", conflictingNames ?? Enumerable.Empty<string>()));
            NIMessageBox.Show(message, ProjectExplorerStrings.DialogTitle_EditError, MessageBoxButton.OK);
        }
    }
}

using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;

namespace NationalInstruments.ProjectExplorer
{
    // Written new (this generation's project explorer contracts; 090 holds the older generation's namesakes, with
    // ImageSource icons and a parameterless EditDocument): what an envoy's project item services tell the explorer.

    /// <summary>
    /// The service of an envoy that tells the project explorer how to show its item: the name and icon, whether it can
    /// be renamed, deleted or hold children, and what editing it does.
    /// </summary>
    public interface IProjectItemInfo
    {
        /// <summary>Gets the icon of the item, or <see cref="PlatformImage.NullImage"/>.</summary>
        PlatformImage Icon { get; }

        /// <summary>Gets the name shown for the item.</summary>
        string DisplayName { get; }

        /// <summary>Gets whether the item is kept out of sight (it stays in the project).</summary>
        bool Hidden { get; }

        /// <summary>Gets whether the item can be renamed.</summary>
        bool CanRename { get; }

        /// <summary>Gets whether the item can be deleted (from the project and from its storage).</summary>
        bool CanDelete { get; }

        /// <summary>Gets whether the item can be removed from the project.</summary>
        bool CanRemoveFromProject { get; }

        /// <summary>Gets whether the item can be marked as a favorite.</summary>
        bool CanMarkFavorite { get; }

        /// <summary>Gets whether the item can be duplicated.</summary>
        bool CanDuplicate { get; }

        /// <summary>Gets whether the item can hold children.</summary>
        bool CanHaveChildren { get; }

        /// <summary>Gets whether children can be added to the item.</summary>
        bool CanAddChildren { get; }

        /// <summary>Opens the item for editing.</summary>
        /// <param name="info">Why it is edited.</param>
        void EditDocument(EditInfo info);

        /// <summary>Renames the item; <paramref name="renameComplete"/> is called once the name changed.</summary>
        /// <param name="name">The new name.</param>
        /// <param name="renameComplete">Called when done.</param>
        void OnRename(string name, Action renameComplete);
    }

    /// <summary>
    /// The service of an envoy that gives the commands of its item's context menu in the project explorer.
    /// </summary>
    public interface IProjectItemProvideContextMenuItems
    {
        /// <summary>Gets the commands, or null for none.</summary>
        IEnumerable<ShellCommandInstance> ContextMenuItems { get; }
    }

    /// <summary>
    /// Exported by the parts that take part in each project explorer: they are told when one is created and when its
    /// items were validated, and name the files and folders it keeps out of sight.
    /// </summary>
    public interface IProjectExplorerInitialization
    {
        /// <summary>Called when a project explorer was created over a project.</summary>
        /// <param name="projectExplorerViewModel">The explorer.</param>
        void OnProjectExplorerCreated(ProjectExplorerViewModel projectExplorerViewModel);

        /// <summary>Gets the names, or extensions (starting with a dot), of the files and folders kept out of sight.</summary>
        IList<string> HiddenFilesAndFolders { get; }

        /// <summary>Called when the explorer's items were validated against their storage.</summary>
        /// <param name="projectExplorerViewModel">The explorer.</param>
        void OnValidateStateChanged(ProjectExplorerViewModel projectExplorerViewModel);
    }

    /// <summary>The state of a project item's storage.</summary>
    public enum ProjectItemState
    {
        /// <summary>The item's file is where the project expects it.</summary>
        Good,

        /// <summary>The item's file is missing.</summary>
        Missing,

        /// <summary>The item no longer stands for what it showed (its rename was refused): the explorer makes it again.</summary>
        Refresh,
    }

    /// <summary>Which items the project explorer shows.</summary>
    public enum FilterOption
    {
        /// <summary>All items.</summary>
        None,

        /// <summary>The items of one document type (and the folders that hold them).</summary>
        DocumentType,

        /// <summary>The files in the project's folders that the project does not hold.</summary>
        FilesNotInProject,
    }

    /// <summary>What the callers ask of a project item's state.</summary>
    public static class ProjectItemStateExtensions
    {
        /// <summary>Gets whether the state is valid: the item is good (neither missing nor waiting for a refresh).</summary>
        /// <param name="state">The state.</param>
        /// <returns>Whether it is valid.</returns>
        public static bool IsValid(this ProjectItemState state)
        {
            return state == ProjectItemState.Good;
        }
    }
}

/*
 * Holds the ribbon commands and their display labels that the project explorer shares, each built
 * once by DocumentCommands.CreateRibbonCommand from a resource label, the owning type and two
 * image slots. Field initializers run in the order they are written and all finish before the
 * static constructor body runs. Because an explicit static constructor exists, all of this runs
 * the first time any member of the class is used.
 */
using NationalInstruments.Core;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.ProjectExplorer
{
    /// <summary>
    /// Static class containing all of the commands in the ProjectExplorer
    /// </summary>
    public static class ProjectExplorerCommands
    {
        #region New folder command

        /// <summary>
        /// Each label must be declared above the command that uses it, because initializers run top
        /// to bottom; moving a command above its label would create it with a null label.
        /// </summary>
        public static readonly string NewFolderCommandLabel = Resources.ProjectExplorerCommands.NewFolderCommand;
        public static readonly RibbonCommand NewFolderCommand = DocumentCommands.CreateRibbonCommand(NewFolderCommandLabel, typeof(ProjectExplorerCommands), null, "Images/Folder.png");
        #endregion

        #region Rename item command
        public static readonly string RenameItemCommandLabel;
        public static readonly RibbonCommand RenameItemCommand;

        /// <summary>
        /// Runs after every field initializer above and below, so the rename label and command are
        /// assigned last and stay null while the other initializers run.
        /// </summary>
        static ProjectExplorerCommands()
        {
            RenameItemCommandLabel = Resources.ProjectExplorerCommands.RenameItemCommand;
            RenameItemCommand = DocumentCommands.CreateRibbonCommand(RenameItemCommandLabel, typeof(ProjectExplorerCommands), null, "Images/RenameItem.png");
        }
        #endregion

        #region Add existing item command

        public static readonly string AddExistingCommandLabel = Resources.ProjectExplorerCommands.AddExistingItemCommand;
        public static readonly RibbonCommand AddExistingItemCommand = DocumentCommands.CreateRibbonCommand(AddExistingCommandLabel, typeof(ProjectExplorerCommands), null, "Images/AddExistingItem.png");
        #endregion

        #region Remove item command

        public static readonly string RemoveCommandLabel = Resources.ProjectExplorerCommands.RemoveFromProject;
        /// <summary>
        /// Both image slots use the same 32x32 image, while the delete command below uses a 16x16
        /// image and a 32x32 image.
        /// </summary>
        public static readonly RibbonCommand RemoveCommand = DocumentCommands.CreateRibbonCommand(RemoveCommandLabel, typeof(ProjectExplorerCommands), "Images/RemoveFromProject_32x32.png", "Images/RemoveFromProject_32x32.png");
        #endregion

        #region Delete item command

        public static readonly string DeleteCommandLabel = Resources.ProjectExplorerCommands.Delete;
        public static readonly RibbonCommand DeleteCommand = DocumentCommands.CreateRibbonCommand(DeleteCommandLabel, typeof(ProjectExplorerCommands), "Images/DeleteDocument_16x16.png", "Images/DeleteDocument_32x32.png");
        #endregion

        #region Edit item command

        public static readonly string EditCommandLabel = Resources.ProjectExplorerCommands.Edit;
        public static readonly RibbonCommand EditCommand = DocumentCommands.CreateRibbonCommand(EditCommandLabel, typeof(ProjectExplorerCommands), "Images/OpenDocument_32x32.png", "Images/OpenDocument_32x32.png");
        #endregion

        #region Copy item

        public static readonly string CopyCommandLabel = Resources.ProjectExplorerCommands.Copy;
        /// <summary>
        /// Copy, cut and paste pass null for both image slots, so they are created with a label
        /// only.
        /// </summary>
        public static readonly RibbonCommand Copy = DocumentCommands.CreateRibbonCommand(CopyCommandLabel, typeof(ProjectExplorerCommands), null, null);
        #endregion

        #region Cut item

        public static readonly string CutCommandLabel = Resources.ProjectExplorerCommands.Cut;
        public static readonly RibbonCommand Cut = DocumentCommands.CreateRibbonCommand(CutCommandLabel, typeof(ProjectExplorerCommands), null, null);
        #endregion

        #region Paste item

        public static readonly string PasteCommandLabel = Resources.ProjectExplorerCommands.Paste;
        public static readonly RibbonCommand Paste = DocumentCommands.CreateRibbonCommand(PasteCommandLabel, typeof(ProjectExplorerCommands), null, null);
        #endregion
    }
}

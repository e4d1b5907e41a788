using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.ProjectExplorer
{
    // Written new (declared in no part): the project explorer's commands, with the members 288's data pane uses (the
    // label of its expand command; the type locates the assembly of the explorer's command images).

    /// <summary>
    /// The project explorer's commands.
    /// </summary>
    public static class ProjectExplorerCommands
    {
        /// <summary>Gets the label of the command that expands every item.</summary>
        public static string ExpandAllCommandLabel => LocalizedStrings.ProjectExplorerCommands_ExpandAll;

        /// <summary>Gets the label of the command that shows an item's file in the system's file browser.</summary>
        public static string ShowInFileExplorerCommandLabel => LocalizedStrings.ProjectExplorerCommands_ShowInFileExplorer;

        /// <summary>The weight (place in a context menu) of the commands that create new items.</summary>
        public const double CreateNewWeight = 0.1;

        /// <summary>The weight of the separator after the commands that create and add items.</summary>
        public const double AddItemSeparatorWeight = 0.4;

        private static Core.ICommandEx[] _separatorsForAddNewMenu;

        /// <summary>Gets the separators of an item's Add New menu (259's and 390's component menus set each one's popup
        /// parent to the menu they build): the one after the commands that create and add items
        /// (<see cref="AddItemSeparatorWeight"/>); made on first use.</summary>
        public static System.Collections.Generic.IEnumerable<Core.ICommandEx> SeparatorsForAddNewMenu => _separatorsForAddNewMenu ?? (_separatorsForAddNewMenu = new Core.ICommandEx[]
        {
            new Core.ShellCommandInstance(Core.CommandHelpers.SeparatorItem) { Weight = AddItemSeparatorWeight }
        });

        /// <summary>Shows the project's information (the File menu's item; its author, description, icon and tags); routed to
        /// the window that binds it, as the shell's file commands are.</summary>
        public static readonly Core.ICommandEx ProjectInformationFileMenuItem = new Controls.Shell.ShellRoutedCommand
        {
            UniqueId = "NI.ProjectExplorer:ProjectInformation",
            LabelTitle = LocalizedStrings.ProjectExplorerCommands_ProjectInformation
        };

        /// <summary>The group of the explorer tool bar's drop-down of the commands that add items (133's conversion command
        /// joins it).</summary>
        public static readonly Core.ICommandEx AddItemGroupCommand = new Controls.Shell.ShellRelayCommand { UniqueId = "NI.ProjectExplorer:AddItemGroup" };

        /// <summary>The weight of the command that adds an existing file.</summary>
        public const double AddFileWeight = 0.2;

        /// <summary>The weight of the command that adds a new folder.</summary>
        public const double AddFolderWeight = 0.3;

        private static Controls.Shell.ShellRelayCommand _newFolderCommand;

        /// <summary>Gets the command that adds a new folder under the item it is given (a project explorer item that takes
        /// children); made on first use.</summary>
        public static Controls.Shell.ShellRelayCommand NewFolderCommand => _newFolderCommand ?? (_newFolderCommand = new Controls.Shell.ShellRelayCommand(HandleNewFolder, CanNewFolder)
        {
            UniqueId = "NI.ProjectExplorer:NewFolder",
            LabelTitle = LocalizedStrings.ProjectExplorerCommands_NewFolder,
            Weight = AddFolderWeight
        });

        private static Design.ProjectItemViewModel GetItem(Core.ICommandParameter parameter)
        {
            return parameter?.Parameter as Design.ProjectItemViewModel ?? (parameter?.Parameter as Core.ICommandParameter)?.Parameter as Design.ProjectItemViewModel;
        }

        private static bool CanNewFolder(Core.ICommandParameter parameter, Composition.ICompositionHost host, Shell.DocumentEditSite site)
        {
            return GetItem(parameter)?.CanAddChildren ?? false;
        }

        private static void HandleNewFolder(Core.ICommandParameter parameter, Composition.ICompositionHost host, Shell.DocumentEditSite site)
        {
            GetItem(parameter)?.CreateNewFolder(LocalizedStrings.ProjectManager_NewFolderName);
        }
    }
}

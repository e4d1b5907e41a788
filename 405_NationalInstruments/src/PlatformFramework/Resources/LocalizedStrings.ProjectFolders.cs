// The strings of the project explorer's commands and prompts that the later parts read (written new, in the Designer's
// form): the new-folder command and the name a new folder is given, the move-and-refactor and rename prompts, the refactoring's titles, the
// add-item/remove/open labels, the save button and the invalid-location caption.
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string ProjectManager_NewFolderName { get { return ResourceManager.GetString("ProjectManager_NewFolderName", resourceCulture); } }
        public static string ProjectExplorerCommands_NewFolder { get { return ResourceManager.GetString("ProjectExplorerCommands_NewFolder", resourceCulture); } }
        public static string ReparentAndRefactor_Prompt { get { return ResourceManager.GetString("ReparentAndRefactor_Prompt", resourceCulture); } }
        public static string ReparentAndRefactor_Title { get { return ResourceManager.GetString("ReparentAndRefactor_Title", resourceCulture); } }
        public static string ReparentAndRefactor_Failed { get { return ResourceManager.GetString("ReparentAndRefactor_Failed", resourceCulture); } }
        public static string ProjectExplorerCommands_AddItem { get { return ResourceManager.GetString("ProjectExplorerCommands_AddItem", resourceCulture); } }
        public static string ProjectExplorerCommands_RemoveFromProject { get { return ResourceManager.GetString("ProjectExplorerCommands_RemoveFromProject", resourceCulture); } }
        public static string ProjectExplorerCommands_Open { get { return ResourceManager.GetString("ProjectExplorerCommands_Open", resourceCulture); } }
        public static string SaveDialog_Save { get { return ResourceManager.GetString("SaveDialog_Save", resourceCulture); } }
        public static string RefactorProgress_Title { get { return ResourceManager.GetString("RefactorProgress_Title", resourceCulture); } }
        public static string RefactorProgress_ErrorTitle { get { return ResourceManager.GetString("RefactorProgress_ErrorTitle", resourceCulture); } }
        public static string MultipleSaveAsDialog_Error_InvalidLocation { get { return ResourceManager.GetString("MultipleSaveAsDialog_Error_InvalidLocation", resourceCulture); } }
        public static string ProjectExplorerCommands_ShowInFileExplorer { get { return ResourceManager.GetString("ProjectExplorerCommands_ShowInFileExplorer", resourceCulture); } }
        public static string Rename_ConfirmPrompt { get { return ResourceManager.GetString("Rename_ConfirmPrompt", resourceCulture); } }
    }
}

// The shell commands' and the project information menu item's labels (written new, in the Designer's form; the texts are in LocalizedStrings.resx), and the method call node's find-all-instances label.
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        /// <summary>
        /// This key's prefix differs from that of the shell command keys below. The prefix is part
        /// of the key string, so it must match the table entry exactly.
        /// </summary>
        public static string MethodCallViewModelCommands_FindAllInstances { get { return ResourceManager.GetString("MethodCallViewModelCommands_FindAllInstances", resourceCulture); } }
        /// <summary>
        /// Each shell label is read fresh on every access. A caller that stores the returned string
        /// keeps that culture's text, and only a new read follows a change of resourceCulture.
        /// </summary>
        public static string ShellCommands_SaveAll { get { return ResourceManager.GetString("ShellCommands_SaveAll", resourceCulture); } }
        public static string ShellCommands_SaveProject { get { return ResourceManager.GetString("ShellCommands_SaveProject", resourceCulture); } }
        public static string ShellCommands_CloseProject { get { return ResourceManager.GetString("ShellCommands_CloseProject", resourceCulture); } }
        public static string ShellCommands_Close { get { return ResourceManager.GetString("ShellCommands_Close", resourceCulture); } }
        public static string ShellCommands_Print { get { return ResourceManager.GetString("ShellCommands_Print", resourceCulture); } }
        public static string ShellCommands_NewProject { get { return ResourceManager.GetString("ShellCommands_NewProject", resourceCulture); } }
        /// <summary>
        /// ShellCommands_New and ShellCommands_NewProject are separate entries. Each getter passes
        /// only its own key, so a missing entry yields null for that label alone.
        /// </summary>
        public static string ShellCommands_New { get { return ResourceManager.GetString("ShellCommands_New", resourceCulture); } }
        public static string ShellCommands_Open { get { return ResourceManager.GetString("ShellCommands_Open", resourceCulture); } }
        public static string ShellCommands_OpenProject { get { return ResourceManager.GetString("ShellCommands_OpenProject", resourceCulture); } }
        public static string ShellCommands_OpenRecent { get { return ResourceManager.GetString("ShellCommands_OpenRecent", resourceCulture); } }
        public static string ShellCommands_SaveProjectAs { get { return ResourceManager.GetString("ShellCommands_SaveProjectAs", resourceCulture); } }
        public static string ShellCommands_RenameProject { get { return ResourceManager.GetString("ShellCommands_RenameProject", resourceCulture); } }
        /// <summary>
        /// ShellCommands_Rename and ShellCommands_RenameProject are likewise looked up
        /// independently, and neither falls back to the other.
        /// </summary>
        public static string ShellCommands_Rename { get { return ResourceManager.GetString("ShellCommands_Rename", resourceCulture); } }
        public static string ShellCommands_AddFileToProject { get { return ResourceManager.GetString("ShellCommands_AddFileToProject", resourceCulture); } }
        public static string ShellCommands_ShowExamples { get { return ResourceManager.GetString("ShellCommands_ShowExamples", resourceCulture); } }
        public static string ShellCommands_ShowLessons { get { return ResourceManager.GetString("ShellCommands_ShowLessons", resourceCulture); } }
        public static string ShellCommands_Options { get { return ResourceManager.GetString("ShellCommands_Options", resourceCulture); } }
        public static string ShellCommands_Save { get { return ResourceManager.GetString("ShellCommands_Save", resourceCulture); } }
        /// <summary>
        /// This key carries the ProjectExplorerCommands prefix although it sits among the shell
        /// labels. Its place in this file has no effect on lookup, which uses only the key string.
        /// </summary>
        public static string ProjectExplorerCommands_ProjectInformation { get { return ResourceManager.GetString("ProjectExplorerCommands_ProjectInformation", resourceCulture); } }
    }
}

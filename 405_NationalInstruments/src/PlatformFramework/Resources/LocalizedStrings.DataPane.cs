// The strings 288's data pane reads that the Designer file's piece of LocalizedStrings does not declare (written new, in
// the Designer's form): the navigation pane's overlay help title and the project explorer's item command labels.
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string OverlayHelp_DefaultNavigationPaneTitle { get { return ResourceManager.GetString("OverlayHelp_DefaultNavigationPaneTitle", resourceCulture); } }
        public static string ProjectExplorerCommands_CollapseAll { get { return ResourceManager.GetString("ProjectExplorerCommands_CollapseAll", resourceCulture); } }
        public static string ProjectExplorerCommands_ExpandAll { get { return ResourceManager.GetString("ProjectExplorerCommands_ExpandAll", resourceCulture); } }
        public static string ProjectExplorerCommands_RenameItemCommand { get { return ResourceManager.GetString("ProjectExplorerCommands_RenameItemCommand", resourceCulture); } }
        public static string ProjectExplorerCommands_Delete { get { return ResourceManager.GetString("ProjectExplorerCommands_Delete", resourceCulture); } }
    }
}

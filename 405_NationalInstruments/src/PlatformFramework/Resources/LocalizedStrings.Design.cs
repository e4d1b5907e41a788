// The strings the Design group reads that the Designer file's piece of LocalizedStrings does not declare
// (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string DocumentCommands_MoveToFront { get { return ResourceManager.GetString("DocumentCommands_MoveToFront", resourceCulture); } }
        public static string DocumentCommands_BringForward { get { return ResourceManager.GetString("DocumentCommands_BringForward", resourceCulture); } }
        public static string DocumentCommands_MoveToBack { get { return ResourceManager.GetString("DocumentCommands_MoveToBack", resourceCulture); } }
        public static string ConfigurationPaneCommands_CustomTitleCommandLabel { get { return ResourceManager.GetString("ConfigurationPaneCommands_CustomTitleCommandLabel", resourceCulture); } }
        public static string DocumentCommands_SendBackwards { get { return ResourceManager.GetString("DocumentCommands_SendBackwards", resourceCulture); } }
    }
}

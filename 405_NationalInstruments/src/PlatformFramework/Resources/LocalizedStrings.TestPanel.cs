// The strings 205's test panel reads that the Designer file's piece of LocalizedStrings does not declare (written new, in
// the Designer's form): its container's buttons and preview label, its terminals group, its document header's name label, its node command.
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string TestPanelContainerViewModel_ApplyButtonText { get { return ResourceManager.GetString("TestPanelContainerViewModel_ApplyButtonText", resourceCulture); } }
        public static string TestPanelContainerViewModel_CopyButtonText { get { return ResourceManager.GetString("TestPanelContainerViewModel_CopyButtonText", resourceCulture); } }
        public static string TestPanelContainerViewModel_ConfiguredNodePreviewLabel { get { return ResourceManager.GetString("TestPanelContainerViewModel_ConfiguredNodePreviewLabel", resourceCulture); } }
        public static string ConfigurationPaneCommands_TerminalsGroupCommandLabel { get { return ResourceManager.GetString("ConfigurationPaneCommands_TerminalsGroupCommandLabel", resourceCulture); } }
        public static string DocumentCommands_DocumentNameLabel { get { return ResourceManager.GetString("DocumentCommands_DocumentNameLabel", resourceCulture); } }
        public static string DocumentCommands_TestPanel { get { return ResourceManager.GetString("DocumentCommands_TestPanel", resourceCulture); } }
    }
}

// The strings the Controls.Shell group (and 309's debugging commands: ProbePane, DebuggingCommands_RunInSimulation) reads that the Designer file's piece of LocalizedStrings does not declare
// (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string EnumEditor_Mixed { get { return ResourceManager.GetString("EnumEditor_Mixed", resourceCulture); } }
        public static string EnumEditor_EnumValueName { get { return ResourceManager.GetString("EnumEditor_EnumValueName", resourceCulture); } }
        public static string FilteredTreeView_ExpandAll { get { return ResourceManager.GetString("FilteredTreeView_ExpandAll", resourceCulture); } }
        public static string FilteredTreeView_CollapseAll { get { return ResourceManager.GetString("FilteredTreeView_CollapseAll", resourceCulture); } }
        public static string ProbePane { get { return ResourceManager.GetString("ProbePane", resourceCulture); } }
        public static string DebuggingCommands_RunInSimulation { get { return ResourceManager.GetString("DebuggingCommands_RunInSimulation", resourceCulture); } }
    }
}

// The strings 288's table probe control reads that the Designer file's piece of LocalizedStrings does not declare
// (written new, in the Designer's form): its copy command's label and the name of a probed value's data element (and of
// a captured one: 309's probe data element).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string DocumentCommands_Copy { get { return ResourceManager.GetString("DocumentCommands_Copy", resourceCulture); } }
        public static string ProbeItemName { get { return ResourceManager.GetString("ProbeItemName", resourceCulture); } }
        public static string ProbeName { get { return ResourceManager.GetString("ProbeName", resourceCulture); } }
        public static string CapturedProbeItemName { get { return ResourceManager.GetString("CapturedProbeItemName", resourceCulture); } }
    }
}

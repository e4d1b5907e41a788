// The strings the visual models' commands read that the Designer file's piece of LocalizedStrings does not declare
// (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string VisualModelCommands_ForegroundColorCommandName { get { return ResourceManager.GetString("VisualModelCommands_ForegroundColorCommandName", resourceCulture); } }
    }
}

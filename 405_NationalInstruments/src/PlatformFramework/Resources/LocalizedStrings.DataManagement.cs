// The strings the data management (288) reads that the Designer file's piece of LocalizedStrings does not declare
// (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string DocumentManager_Error_SaveErrorTitle { get { return ResourceManager.GetString("DocumentManager_Error_SaveErrorTitle", resourceCulture); } }
    }
}

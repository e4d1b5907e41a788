// The strings the data management (288) and 212's project compare read that the Designer file's piece of LocalizedStrings does not declare
// (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string DocumentManager_Error_NoProjectStorageTypes { get { return ResourceManager.GetString("DocumentManager_Error_NoProjectStorageTypes", resourceCulture); } }
        public static string ProjectStrings_DefaultProjectFileBaseName { get { return ResourceManager.GetString("ProjectStrings_DefaultProjectFileBaseName", resourceCulture); } }
        public static string DocumentManager_Error_SaveErrorTitle { get { return ResourceManager.GetString("DocumentManager_Error_SaveErrorTitle", resourceCulture); } }
    }
}

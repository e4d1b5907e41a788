// The strings the Shell group reads that the Designer file's piece of LocalizedStrings does not declare
// (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string LobbySearchCategoryNames_LobbyLearning { get { return ResourceManager.GetString("LobbySearchCategoryNames_LobbyLearning", resourceCulture); } }
        public static string LobbyControl_RecentProjectNotFound { get { return ResourceManager.GetString("LobbyControl_RecentProjectNotFound", resourceCulture); } }
        public static string LauncherControl_VideoGenericError { get { return ResourceManager.GetString("LauncherControl_VideoGenericError", resourceCulture); } }
        public static string CaptureScreenshotAdorner_CaptureScreenshotMessage { get { return ResourceManager.GetString("CaptureScreenshotAdorner_CaptureScreenshotMessage", resourceCulture); } }
    }
}

// The strings the ProjectExplorer group's files (and the screenshot item they bring in) read that the Designer file's
// piece of LocalizedStrings does not declare (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string ScreenshotImageItem_UnableToSaveScreenshotErrorFormat { get { return ResourceManager.GetString("ScreenshotImageItem_UnableToSaveScreenshotErrorFormat", resourceCulture); } }
    }
}

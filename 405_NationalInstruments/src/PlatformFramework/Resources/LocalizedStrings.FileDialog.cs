// The file dialog's catch-all filter label (written new, in the Designer's form; 362's path selector view model adds
// the filter to the browse dialog of every path control).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string NativeFileDialog_AllFilesPatternLabel { get { return ResourceManager.GetString("NativeFileDialog_AllFilesPatternLabel", resourceCulture); } }
    }
}

// The file dialog's catch-all filter label (written new, in the Designer's form; 362's path selector view model adds
// the filter to the browse dialog of every path control).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string NativeFileDialog_AllFilesPatternLabel { get { return ResourceManager.GetString("NativeFileDialog_AllFilesPatternLabel", resourceCulture); } }
        // A one-line sample text a control is measured with when its font changes (362's IO name control grows by the
        // height the font change alone gives, whatever resource is selected).
        public static string OneLineTextForControlResizing { get { return ResourceManager.GetString("OneLineTextForControlResizing", resourceCulture); } }
        // The label of the stretch mode menu of image buttons (362's boolean commands: the parent of the stretch entries).
        public static string ImageCommands_StretchCommandName { get { return ResourceManager.GetString("ImageCommands_StretchCommandName", resourceCulture); } }
    }
}

// The zoom commands' strings and the edit-icon label (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string DocumentCommands_ZoomIn { get { return ResourceManager.GetString("DocumentCommands_ZoomIn", resourceCulture); } }
        public static string DocumentCommands_ZoomOut { get { return ResourceManager.GetString("DocumentCommands_ZoomOut", resourceCulture); } }
        public static string PaletteEditorItemViewModel_EditIconLabel { get { return ResourceManager.GetString("PaletteEditorItemViewModel_EditIconLabel", resourceCulture); } }
    }
}

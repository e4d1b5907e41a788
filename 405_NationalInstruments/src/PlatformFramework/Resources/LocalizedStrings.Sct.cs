// The table selection commands' strings (written new, in the Designer's form; the texts are in LocalizedStrings.resx).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string SctClearSelection { get { return ResourceManager.GetString("SctClearSelection", resourceCulture); } }
        public static string SctInvertSelection { get { return ResourceManager.GetString("SctInvertSelection", resourceCulture); } }
        public static string SctSelectAll { get { return ResourceManager.GetString("SctSelectAll", resourceCulture); } }
        public static string SctSelectAllInGroup { get { return ResourceManager.GetString("SctSelectAllInGroup", resourceCulture); } }
    }
}

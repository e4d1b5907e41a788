// The language selection's strings (written new, in the Designer's form; 133's conversion settings show them).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        /// <summary>
        /// Like every getter in this class, it returns the text for resourceCulture at the time of
        /// the read. It falls back through parent cultures to the neutral resources when a
        /// localized entry is missing.
        /// </summary>
        public static string LanguageSelectionDisplay_Format { get { return ResourceManager.GetString("LanguageSelectionDisplay_Format", resourceCulture); } }
        public static string LanguageSelectionDisplay_AutomaticallySelect { get { return ResourceManager.GetString("LanguageSelectionDisplay_AutomaticallySelect", resourceCulture); } }
        public static string LanguageSelectionDisplay_None { get { return ResourceManager.GetString("LanguageSelectionDisplay_None", resourceCulture); } }
        /// <summary>
        /// This key is separate from LanguageSelectionDisplay_Format, and each is looked up on its
        /// own.
        /// </summary>
        public static string LanguageSelectionDisplay_AutomaticFormat { get { return ResourceManager.GetString("LanguageSelectionDisplay_AutomaticFormat", resourceCulture); } }
    }
}

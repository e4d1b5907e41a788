// The export commands' strings: the export group, the external file's export command and its dialog's filter and
// prompt (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string DocumentCommands_ExportDocumentFormat { get { return ResourceManager.GetString("DocumentCommands_ExportDocumentFormat", resourceCulture); } }
        public static string ShellCommands_ExportGroupCommandLabel { get { return ResourceManager.GetString("ShellCommands_ExportGroupCommandLabel", resourceCulture); } }
        public static string DocumentManager_AllDocumentsFilterDescription { get { return ResourceManager.GetString("DocumentManager_AllDocumentsFilterDescription", resourceCulture); } }
        public static string DocumentManager_AllFilesFilterDescription { get { return ResourceManager.GetString("DocumentManager_AllFilesFilterDescription", resourceCulture); } }
        public static string Document_ExportReplaceExistingFileFormat { get { return ResourceManager.GetString("Document_ExportReplaceExistingFileFormat", resourceCulture); } }
    }
}

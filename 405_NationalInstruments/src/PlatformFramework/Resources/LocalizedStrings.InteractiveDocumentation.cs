// The strings the workbook (guided help) reader and its project service read that the Designer file's piece of
// LocalizedStrings does not declare (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        /// <summary>
        /// Each getter below looks its key up again on every read, through the shared
        /// ResourceManager and resourceCulture. Nothing is cached here, so a change to
        /// resourceCulture shows on the next read. When resourceCulture is null, ResourceManager
        /// uses the current UI culture.
        /// </summary>
        public static string HtmlGuidedHelpProjectItemInfoService_ErrorRenameTargetFileExistsFormat { get { return ResourceManager.GetString("HtmlGuidedHelpProjectItemInfoService_ErrorRenameTargetFileExistsFormat", resourceCulture); } }
        public static string HtmlGuidedHelpProjectItemInfoService_ErrorTitleRenameError_NameConflict { get { return ResourceManager.GetString("HtmlGuidedHelpProjectItemInfoService_ErrorTitleRenameError_NameConflict", resourceCulture); } }
        /// <summary>
        /// The key must match the entry name in the resource table exactly. GetString gives null
        /// when the table is found but no culture in its fallback chain holds the key, so a renamed
        /// key yields null rather than an exception.
        /// </summary>
        public static string HtmlGuidedHelpProjectItemInfoService_RenameErrorFormat { get { return ResourceManager.GetString("HtmlGuidedHelpProjectItemInfoService_RenameErrorFormat", resourceCulture); } }
        public static string HtmlGuidedHelpProjectItemInfoService_RenameError_Title { get { return ResourceManager.GetString("HtmlGuidedHelpProjectItemInfoService_RenameError_Title", resourceCulture); } }
        public static string HtmlGuidedHelpProjectItemInfoService_ErrorTitle_OpenError { get { return ResourceManager.GetString("HtmlGuidedHelpProjectItemInfoService_ErrorTitle_OpenError", resourceCulture); } }
        public static string HtmlGuidedHelpProjectItemInfoService_ErrorUnableToShowWorkbookReaderFormat { get { return ResourceManager.GetString("HtmlGuidedHelpProjectItemInfoService_ErrorUnableToShowWorkbookReaderFormat", resourceCulture); } }
        /// <summary>
        /// The getter only returns the stored text and fills in nothing, so any formatting is left
        /// to the caller.
        /// </summary>
        public static string HtmlGuidedHelpViewModelBase_Error_FailedToLoadWorkbookFormat { get { return ResourceManager.GetString("HtmlGuidedHelpViewModelBase_Error_FailedToLoadWorkbookFormat", resourceCulture); } }
    }
}

// The strings the Shell group reads that the Designer file's piece of LocalizedStrings does not declare
// (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        /// <summary>
        /// Each property looks up the resource whose key is the property's own name, through
        /// ResourceManager with resourceCulture, so renaming a property or its key string without
        /// the other breaks the lookup only at run time.
        /// </summary>
        public static string LobbySearchCategoryNames_LobbyLearning { get { return ResourceManager.GetString("LobbySearchCategoryNames_LobbyLearning", resourceCulture); } }
        /// <summary>
        /// ResourceManager.GetString returns null rather than throwing when a key is absent, so a
        /// missing entry reaches callers as a null string.
        /// </summary>
        public static string LobbyControl_RecentProjectNotFound { get { return ResourceManager.GetString("LobbyControl_RecentProjectNotFound", resourceCulture); } }
        public static string LauncherControl_VideoGenericError { get { return ResourceManager.GetString("LauncherControl_VideoGenericError", resourceCulture); } }
        public static string CaptureScreenshotAdorner_CaptureScreenshotMessage { get { return ResourceManager.GetString("CaptureScreenshotAdorner_CaptureScreenshotMessage", resourceCulture); } }
        public static string SourceFileMessageControl_Compile { get { return ResourceManager.GetString("SourceFileMessageControl_Compile", resourceCulture); } }
        /// <summary>
        /// Error/Errors, Warning/Warnings and Message/Messages form singular and plural key pairs,
        /// so add or rename both keys of a pair together.
        /// </summary>
        public static string SourceFileMessageControl_Error { get { return ResourceManager.GetString("SourceFileMessageControl_Error", resourceCulture); } }
        public static string SourceFileMessageControl_Errors { get { return ResourceManager.GetString("SourceFileMessageControl_Errors", resourceCulture); } }
        public static string SourceFileMessageControl_Warning { get { return ResourceManager.GetString("SourceFileMessageControl_Warning", resourceCulture); } }
        public static string SourceFileMessageControl_Warnings { get { return ResourceManager.GetString("SourceFileMessageControl_Warnings", resourceCulture); } }
        public static string SourceFileMessageControl_Message { get { return ResourceManager.GetString("SourceFileMessageControl_Message", resourceCulture); } }
        public static string SourceFileMessageControl_Messages { get { return ResourceManager.GetString("SourceFileMessageControl_Messages", resourceCulture); } }
        /// <summary>
        /// The getter asks ResourceManager again on every read and keeps no copy, so a change to
        /// resourceCulture applies at the next read.
        /// </summary>
        public static string LobbyControl_RecentProjectFinding { get { return ResourceManager.GetString("LobbyControl_RecentProjectFinding", resourceCulture); } }
    }
}

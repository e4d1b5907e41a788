// Written new: the string table the code names (Resources.DocumentManager) was not in the tree; its texts are in DocumentManager.resx.
namespace NationalInstruments.Shell.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class DocumentManager {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.Shell.Resources.DocumentManager", typeof(DocumentManager).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string DeletePromptMultipleFormat {
            get {
                return ResourceManager.GetString("DeletePromptMultipleFormat", resourceCulture);
            }
        }

        internal static string DeletePromptOneFormat {
            get {
                return ResourceManager.GetString("DeletePromptOneFormat", resourceCulture);
            }
        }

        internal static string DeletePromptTitle {
            get {
                return ResourceManager.GetString("DeletePromptTitle", resourceCulture);
            }
        }

        internal static string Error_CannotLoadFromZIP {
            get {
                return ResourceManager.GetString("Error_CannotLoadFromZIP", resourceCulture);
            }
        }

        internal static string Error_DeleteFailedMessage {
            get {
                return ResourceManager.GetString("Error_DeleteFailedMessage", resourceCulture);
            }
        }

        internal static string Error_DeleteFailedTitle {
            get {
                return ResourceManager.GetString("Error_DeleteFailedTitle", resourceCulture);
            }
        }

        internal static string Error_FileAlreadyInProject {
            get {
                return ResourceManager.GetString("Error_FileAlreadyInProject", resourceCulture);
            }
        }

        internal static string Error_ImportProjectFailedTitle {
            get {
                return ResourceManager.GetString("Error_ImportProjectFailedTitle", resourceCulture);
            }
        }

        internal static string Error_InvalidProjectZIP {
            get {
                return ResourceManager.GetString("Error_InvalidProjectZIP", resourceCulture);
            }
        }

        internal static string Error_LoadErrorTitle {
            get {
                return ResourceManager.GetString("Error_LoadErrorTitle", resourceCulture);
            }
        }

        internal static string Error_NoDocumentMatchesName {
            get {
                return ResourceManager.GetString("Error_NoDocumentMatchesName", resourceCulture);
            }
        }

        internal static string Error_NoProjectStorageTypes {
            get {
                return ResourceManager.GetString("Error_NoProjectStorageTypes", resourceCulture);
            }
        }

        internal static string Error_OpenFailedTitle {
            get {
                return ResourceManager.GetString("Error_OpenFailedTitle", resourceCulture);
            }
        }

        internal static string Error_SaveErrorTitle {
            get {
                return ResourceManager.GetString("Error_SaveErrorTitle", resourceCulture);
            }
        }

        internal static string Error_UnknownProblem {
            get {
                return ResourceManager.GetString("Error_UnknownProblem", resourceCulture);
            }
        }

        internal static string Error_UnknownProblemLoadingFormat {
            get {
                return ResourceManager.GetString("Error_UnknownProblemLoadingFormat", resourceCulture);
            }
        }

        internal static string NewDocumentFormat {
            get {
                return ResourceManager.GetString("NewDocumentFormat", resourceCulture);
            }
        }

        internal static string OpenPrompt {
            get {
                return ResourceManager.GetString("OpenPrompt", resourceCulture);
            }
        }

        internal static string ProjectOpenPrompt {
            get {
                return ResourceManager.GetString("ProjectOpenPrompt", resourceCulture);
            }
        }

        internal static string SavePrompMessagetFormat {
            get {
                return ResourceManager.GetString("SavePrompMessagetFormat", resourceCulture);
            }
        }
    }
}

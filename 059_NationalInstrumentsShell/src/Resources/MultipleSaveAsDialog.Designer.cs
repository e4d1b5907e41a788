// Written new: the string table the code names (Resources.MultipleSaveAsDialog) was not in the tree; its texts are in MultipleSaveAsDialog.resx.
namespace NationalInstruments.Shell.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class MultipleSaveAsDialog {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.Shell.Resources.MultipleSaveAsDialog", typeof(MultipleSaveAsDialog).Assembly);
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

        internal static string ConfirmOverwriteMessage {
            get {
                return ResourceManager.GetString("ConfirmOverwriteMessage", resourceCulture);
            }
        }

        internal static string ConfirmSaveAsTitle {
            get {
                return ResourceManager.GetString("ConfirmSaveAsTitle", resourceCulture);
            }
        }

        internal static string Error_CannotChangeStorageTypes {
            get {
                return ResourceManager.GetString("Error_CannotChangeStorageTypes", resourceCulture);
            }
        }

        internal static string Error_DuplicateName {
            get {
                return ResourceManager.GetString("Error_DuplicateName", resourceCulture);
            }
        }

        internal static string Error_InvalidName {
            get {
                return ResourceManager.GetString("Error_InvalidName", resourceCulture);
            }
        }

        internal static string Error_MustSaveInMyDocuments {
            get {
                return ResourceManager.GetString("Error_MustSaveInMyDocuments", resourceCulture);
            }
        }

        internal static string Error_NameTooLong {
            get {
                return ResourceManager.GetString("Error_NameTooLong", resourceCulture);
            }
        }

        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
    }
}

// Written new: the string table the code names (Resources.ShellCommands) was not in the tree; its texts are in ShellCommands.resx.
namespace NationalInstruments.Shell.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ShellCommands {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.Shell.Resources.ShellCommands", typeof(ShellCommands).Assembly);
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

        internal static string AddProjectReference {
            get {
                return ResourceManager.GetString("AddProjectReference", resourceCulture);
            }
        }

        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }

        internal static string CloseAll {
            get {
                return ResourceManager.GetString("CloseAll", resourceCulture);
            }
        }

        internal static string CloseAllButCurrent {
            get {
                return ResourceManager.GetString("CloseAllButCurrent", resourceCulture);
            }
        }

        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }

        internal static string Float {
            get {
                return ResourceManager.GetString("Float", resourceCulture);
            }
        }

        internal static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }

        internal static string ImportDocument {
            get {
                return ResourceManager.GetString("ImportDocument", resourceCulture);
            }
        }

        internal static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }

        internal static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }

        internal static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }

        internal static string ProjectClose {
            get {
                return ResourceManager.GetString("ProjectClose", resourceCulture);
            }
        }

        internal static string ProjectExport {
            get {
                return ResourceManager.GetString("ProjectExport", resourceCulture);
            }
        }

        internal static string ProjectImportFromZip {
            get {
                return ResourceManager.GetString("ProjectImportFromZip", resourceCulture);
            }
        }

        internal static string ProjectNew {
            get {
                return ResourceManager.GetString("ProjectNew", resourceCulture);
            }
        }

        internal static string ProjectOpen {
            get {
                return ResourceManager.GetString("ProjectOpen", resourceCulture);
            }
        }

        internal static string ProjectSave {
            get {
                return ResourceManager.GetString("ProjectSave", resourceCulture);
            }
        }

        internal static string ProjectSaveAs {
            get {
                return ResourceManager.GetString("ProjectSaveAs", resourceCulture);
            }
        }

        internal static string ProjectSaveItems {
            get {
                return ResourceManager.GetString("ProjectSaveItems", resourceCulture);
            }
        }

        internal static string ProjectsManage {
            get {
                return ResourceManager.GetString("ProjectsManage", resourceCulture);
            }
        }

        internal static string ResetWorkspace {
            get {
                return ResourceManager.GetString("ResetWorkspace", resourceCulture);
            }
        }

        internal static string SaveAll {
            get {
                return ResourceManager.GetString("SaveAll", resourceCulture);
            }
        }

        internal static string Split {
            get {
                return ResourceManager.GetString("Split", resourceCulture);
            }
        }

        internal static string SwitchTo {
            get {
                return ResourceManager.GetString("SwitchTo", resourceCulture);
            }
        }
    }
}

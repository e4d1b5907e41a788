// Written new: the string table the code names (Resources.AppErrorReportDialog) was not in the tree; its texts are in AppErrorReportDialog.resx.
namespace NationalInstruments.Shell.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class AppErrorReportDialog {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.Shell.Resources.AppErrorReportDialog", typeof(AppErrorReportDialog).Assembly);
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

        internal static string _showDetails_HideDetails {
            get {
                return ResourceManager.GetString("_showDetails_HideDetails", resourceCulture);
            }
        }

        internal static string _showDetails_ShowDetails {
            get {
                return ResourceManager.GetString("_showDetails_ShowDetails", resourceCulture);
            }
        }
    }
}

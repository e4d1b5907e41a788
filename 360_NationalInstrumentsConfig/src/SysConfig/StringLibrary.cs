namespace NationalInstruments.Config.SysConfig {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   Written new: the page's string table (StringLibrary.resx) was not in the tree.
    /// </summary>
    public class StringLibrary {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringLibrary() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.Config.SysConfig.StringLibrary", typeof(StringLibrary).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking permissions for system settings..
        /// </summary>
        public static string CheckingPermissionsMessage {
            get {
                return ResourceManager.GetString("CheckingPermissionsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Empty/Unknown&gt;.
        /// </summary>
        public static string EmptyOrUnknown {
            get {
                return ResourceManager.GetString("EmptyOrUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ethernet.
        /// </summary>
        public static string IPAddressEthernet {
            get {
                return ResourceManager.GetString("IPAddressEthernet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wireless.
        /// </summary>
        public static string IPAddressWireless {
            get {
                return ResourceManager.GetString("IPAddressWireless", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save could not be completed, incomplete or invalid input. Please correct invalid input and resubmit..
        /// </summary>
        public static string InvalidSettingsMessage {
            get {
                return ResourceManager.GetString("InvalidSettingsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target is locked. Enter its password to modify system settings..
        /// </summary>
        public static string LockedMessage {
            get {
                return ResourceManager.GetString("LockedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No permissions to view system settings..
        /// </summary>
        public static string NoReadPermissionsMessage {
            get {
                return ResourceManager.GetString("NoReadPermissionsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No permissions to modify system settings..
        /// </summary>
        public static string NoWritePermissionsMessage {
            get {
                return ResourceManager.GetString("NoWritePermissionsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading....
        /// </summary>
        public static string PropertyLoading {
            get {
                return ResourceManager.GetString("PropertyLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not applicable.
        /// </summary>
        public static string PropertyNotApplicable {
            get {
                return ResourceManager.GetString("PropertyNotApplicable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unavailable.
        /// </summary>
        public static string PropertyUnavailable {
            get {
                return ResourceManager.GetString("PropertyUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string RefreshButtonText {
            get {
                return ResourceManager.GetString("RefreshButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revert.
        /// </summary>
        public static string RevertButtonText {
            get {
                return ResourceManager.GetString("RevertButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error reverting settings: the target sent an invalid response..
        /// </summary>
        public static string RevertFailedMessageInvalidResponse {
            get {
                return ResourceManager.GetString("RevertFailedMessageInvalidResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error reverting settings.
        /// </summary>
        public static string RevertFailedMessageSvrUnknownError {
            get {
                return ResourceManager.GetString("RevertFailedMessageSvrUnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error reverting settings.
        /// </summary>
        public static string RevertFailedMessageWIF {
            get {
                return ResourceManager.GetString("RevertFailedMessageWIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save denied. User does not have permissions to write settings. See User Permissions in file help for information on how to view and modify user permissions..
        /// </summary>
        public static string SaveAccessDeniedMessage {
            get {
                return ResourceManager.GetString("SaveAccessDeniedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error saving settings.
        /// </summary>
        public static string SaveFailedMessage {
            get {
                return ResourceManager.GetString("SaveFailedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target has no network address yet. Configure its network settings first..
        /// </summary>
        public static string UnconfiguredMessage {
            get {
                return ResourceManager.GetString("UnconfiguredMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Details: {0}.
        /// </summary>
        public static string ValidationErrorDetails {
            get {
                return ResourceManager.GetString("ValidationErrorDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Out of range or invalid characters have been entered..
        /// </summary>
        public static string ValidationErrorGeneral {
            get {
                return ResourceManager.GetString("ValidationErrorGeneral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name may only contain alphabetical characters, numbers, the underscore character ('_'), space character (' ') and hyphen character ('-')..
        /// </summary>
        public static string ValidationErrorNameSyntax {
            get {
                return ResourceManager.GetString("ValidationErrorNameSyntax", resourceCulture);
            }
        }
    }
}

namespace NationalInstruments.Config.NetworkConfig {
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
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.Config.NetworkConfig.StringLibrary", typeof(StringLibrary).Assembly);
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
        ///   Looks up a localized string similar to Certificate files (*.crt;*.cer;*.pem)|*.crt;*.cer;*.pem|All files (*.*)|*.*.
        /// </summary>
        public static string CertMgmtCertFileFilter {
            get {
                return ResourceManager.GetString("CertMgmtCertFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client certificate.
        /// </summary>
        public static string CertMgmtClientCertificate {
            get {
                return ResourceManager.GetString("CertMgmtClientCertificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target reported status {0}..
        /// </summary>
        public static string CertMgmtDetailsFailureStatusFmt {
            get {
                return ResourceManager.GetString("CertMgmtDetailsFailureStatusFmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target reported no status..
        /// </summary>
        public static string CertMgmtDetailsNoStatus {
            get {
                return ResourceManager.GetString("CertMgmtDetailsNoStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expires {0}.
        /// </summary>
        public static string CertMgmtExpiresFmt {
            get {
                return ResourceManager.GetString("CertMgmtExpiresFmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intermediate certificate authority.
        /// </summary>
        public static string CertMgmtIntermediateCA {
            get {
                return ResourceManager.GetString("CertMgmtIntermediateCA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Issued by {0}.
        /// </summary>
        public static string CertMgmtIssuedByFmt {
            get {
                return ResourceManager.GetString("CertMgmtIssuedByFmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Private key files (*.key;*.pem)|*.key;*.pem|All files (*.*)|*.*.
        /// </summary>
        public static string CertMgmtKeyFileFilter {
            get {
                return ResourceManager.GetString("CertMgmtKeyFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The certificates could not be read from the target: {0}.
        /// </summary>
        public static string CertMgmtQueryException {
            get {
                return ResourceManager.GetString("CertMgmtQueryException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The certificates could not be read from the target: {0} ({1})..
        /// </summary>
        public static string CertMgmtQueryFailureFmt {
            get {
                return ResourceManager.GetString("CertMgmtQueryFailureFmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The certificate could not be removed: {0}.
        /// </summary>
        public static string CertMgmtRemoveExceptionFmt {
            get {
                return ResourceManager.GetString("CertMgmtRemoveExceptionFmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The certificate could not be removed: {0} ({1})..
        /// </summary>
        public static string CertMgmtRemoveFailureFmt {
            get {
                return ResourceManager.GetString("CertMgmtRemoveFailureFmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove this certificate from the target?.
        /// </summary>
        public static string CertMgmtRemovePrompt {
            get {
                return ResourceManager.GetString("CertMgmtRemovePrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Certificate.
        /// </summary>
        public static string CertMgmtRemovePromptCaption {
            get {
                return ResourceManager.GetString("CertMgmtRemovePromptCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trusted root certificate.
        /// </summary>
        public static string CertMgmtTrustedRootCert {
            get {
                return ResourceManager.GetString("CertMgmtTrustedRootCert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload Certificate.
        /// </summary>
        public static string CertMgmtUploadCommand {
            get {
                return ResourceManager.GetString("CertMgmtUploadCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The certificate file could not be found..
        /// </summary>
        public static string CertMgmtUploadErrorCertFile {
            get {
                return ResourceManager.GetString("CertMgmtUploadErrorCertFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The certificate file is not a valid certificate..
        /// </summary>
        public static string CertMgmtUploadErrorInvalidCert {
            get {
                return ResourceManager.GetString("CertMgmtUploadErrorInvalidCert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The private key file is not a valid private key..
        /// </summary>
        public static string CertMgmtUploadErrorInvalidKey {
            get {
                return ResourceManager.GetString("CertMgmtUploadErrorInvalidKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The private key does not match the certificate..
        /// </summary>
        public static string CertMgmtUploadErrorKeyMismatch {
            get {
                return ResourceManager.GetString("CertMgmtUploadErrorKeyMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target has no space left for certificates..
        /// </summary>
        public static string CertMgmtUploadErrorOutOfSpace {
            get {
                return ResourceManager.GetString("CertMgmtUploadErrorOutOfSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The password of the private key is incorrect..
        /// </summary>
        public static string CertMgmtUploadErrorPasswordMismatch {
            get {
                return ResourceManager.GetString("CertMgmtUploadErrorPasswordMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The certificate could not be uploaded: {0}.
        /// </summary>
        public static string CertMgmtUploadExceptionFmt {
            get {
                return ResourceManager.GetString("CertMgmtUploadExceptionFmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The certificate could not be uploaded: {0} ({1})..
        /// </summary>
        public static string CertMgmtUploadFailureFmt {
            get {
                return ResourceManager.GetString("CertMgmtUploadFailureFmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking permissions for network settings..
        /// </summary>
        public static string CheckingPermissionsMessage {
            get {
                return ResourceManager.GetString("CheckingPermissionsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The value of {0} of {1} is not valid..
        /// </summary>
        public static string InvalidKnownPropertyMessage {
            get {
                return ResourceManager.GetString("InvalidKnownPropertyMessage", resourceCulture);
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
        ///   Looks up a localized string similar to The target is locked. Enter its password to modify network settings..
        /// </summary>
        public static string LockedMessage {
            get {
                return ResourceManager.GetString("LockedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make Primary.
        /// </summary>
        public static string MakePrimaryCaption {
            get {
                return ResourceManager.GetString("MakePrimaryCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save or revert your changes before you make another adapter primary..
        /// </summary>
        public static string MakePrimaryDirtyMessage {
            get {
                return ResourceManager.GetString("MakePrimaryDirtyMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Making this adapter primary restarts the target. Continue?.
        /// </summary>
        public static string MakePrimaryWarningMessage {
            get {
                return ResourceManager.GetString("MakePrimaryWarningMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No permissions to view network settings..
        /// </summary>
        public static string NoReadPermissionsMessage {
            get {
                return ResourceManager.GetString("NoReadPermissionsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No permissions to modify network settings..
        /// </summary>
        public static string NoWritePermissionsMessage {
            get {
                return ResourceManager.GetString("NoWritePermissionsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No network adapters found..
        /// </summary>
        public static string NoneFoundStatus {
            get {
                return ResourceManager.GetString("NoneFoundStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network Settings.
        /// </summary>
        public static string PageTitleText {
            get {
                return ResourceManager.GetString("PageTitleText", resourceCulture);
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
        ///   Looks up a localized string similar to Save completed successfully. The target will now be restarted for the updated settings to take effect. This may take a few moments..
        /// </summary>
        public static string RestartRequiredMessage {
            get {
                return ResourceManager.GetString("RestartRequiredMessage", resourceCulture);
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
        ///   Looks up a localized string similar to Network settings are not available for a simulated target..
        /// </summary>
        public static string SimulatedStatus {
            get {
                return ResourceManager.GetString("SimulatedStatus", resourceCulture);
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
        ///   Looks up a localized string similar to The settings of {0} are not valid..
        /// </summary>
        public static string ValidationErrorGeneral {
            get {
                return ResourceManager.GetString("ValidationErrorGeneral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The settings are inconsistent with each other..
        /// </summary>
        public static string ValidationErrorInconsistent {
            get {
                return ResourceManager.GetString("ValidationErrorInconsistent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The DNS server of {0} is not valid..
        /// </summary>
        public static string ValidationErrorInvalidDns {
            get {
                return ResourceManager.GetString("ValidationErrorInvalidDns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The gateway of {0} is not valid..
        /// </summary>
        public static string ValidationErrorInvalidGateway {
            get {
                return ResourceManager.GetString("ValidationErrorInvalidGateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The IP address of {0} is not valid..
        /// </summary>
        public static string ValidationErrorInvalidIP {
            get {
                return ResourceManager.GetString("ValidationErrorInvalidIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The subnet mask of {0} is not valid..
        /// </summary>
        public static string ValidationErrorInvalidSubnet {
            get {
                return ResourceManager.GetString("ValidationErrorInvalidSubnet", resourceCulture);
            }
        }
    }
}

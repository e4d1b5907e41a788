namespace NationalInstruments.Config.Hardware {
    
    
    /// <summary>
    /// Generated strongly typed accessor class; each property below reads one named entry from the
    /// embedded string resources, so a renamed resource key must be renamed in both places or the
    /// getter returns null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class StringLibrary {
        
        /// <summary>
        /// Created lazily on first access to ResourceManager and reused for every lookup after
        /// that.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null unless Culture is set; GetString treats a null culture as the calling thread's
        /// CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringLibrary() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Two threads can both see null and each build a manager; whichever assignment
                // lands last is kept, and both managers read the same resources, so either result
                // works.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name in this assembly, or
                    // every lookup fails with MissingManifestResourceException at the first
                    // GetString call.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.Config.Hardware.StringLibrary", typeof(StringLibrary).Assembly);
                    resourceMan = temp;
                }
                // Returns the cached manager so resources are located only once per process in the
                // common case.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Null means lookups follow each thread's current UI culture.
                return resourceCulture;
            }
            set {
                // Affects every later lookup through this class, on all threads, because the field
                // is static.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto-Refresh.
        /// </summary>
        public static string AutoRefreshText {
            get {
                // Every getter below repeats this pattern: the key is the property name and the
                // culture is the shared override, so a key missing for that culture falls back to
                // the neutral resources.
                return ResourceManager.GetString("AutoRefreshText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have chosen a firmware image , which does not match the identified operential state of the device &apos;{0}&apos;. Please, recommission the device manually..
        /// </summary>
        public static string AutoRestartBeginning {
            get {
                // Placeholder {0} is filled by String.Format, so the caller must pass at least one
                // argument, for example the device name.
                return ResourceManager.GetString("AutoRestartBeginning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware image is invalid..
        /// </summary>
        public static string BadFirmwareImage {
            get {
                return ResourceManager.GetString("BadFirmwareImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware version is invalid..
        /// </summary>
        public static string BadFirmwareVersion {
            get {
                return ResourceManager.GetString("BadFirmwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected chassis is associated with the remote system &apos;{0}&apos;.  In order to perform this operation, the chassis must be unassociated from the remote system..
        /// </summary>
        public static string BlockedRemoteMessage {
            get {
                // Placeholder {0} requires one format argument; a literal brace in a translation
                // must be doubled or formatting throws FormatException.
                return ResourceManager.GetString("BlockedRemoteMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse....
        /// </summary>
        public static string BrowseButtonText {
            get {
                return ResourceManager.GetString("BrowseButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DAQmx for remote targets does not support file browsing of the device. Please enter the file name manually using the network name of the target..
        /// </summary>
        public static string BrowseNotAvailable {
            get {
                return ResourceManager.GetString("BrowseNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string CancelButtonText {
            get {
                return ResourceManager.GetString("CancelButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot connect to the web server. If you are offline then you may no longer be authorized to access this web page. Please click Refresh to try the request again, and if this fails then connect to a network and restart MAX..
        /// </summary>
        public static string CannotContactWebServer {
            get {
                return ResourceManager.GetString("CannotContactWebServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The resource associated with the selected System Appliance is unauthorized. Please click Refresh to perform authentication, or select a different System Appliance..
        /// </summary>
        public static string UriUnauthorized {
            get {
                return ResourceManager.GetString("UriUnauthorized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to update one or more properties..
        /// </summary>
        public static string ChangePropertiesError {
            get {
                return ResourceManager.GetString("ChangePropertiesError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data currently unavailable, please refresh.
        /// </summary>
        public static string DataUnavailableMessage {
            get {
                return ResourceManager.GetString("DataUnavailableMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The following items depend on this item.  Would you like to also delete these item(s)?{0}
        ///{1}.
        /// </summary>
        public static string DeleteAssociated {
            get {
                // Takes two arguments; {0} sits right before the line break and {1} starts the
                // next line, so the caller supplies the separator and the item list.
                return ResourceManager.GetString("DeleteAssociated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while deleting {0}&apos;{1}&apos;:
        ///{2}.
        /// </summary>
        public static string DeleteFailed {
            get {
                // Three arguments: {0} is inserted directly before the quoted {1} with no space,
                // so any separator must be part of {0}; {2} goes on its own line.
                return ResourceManager.GetString("DeleteFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting {0}&apos;{1}&apos;....
        /// </summary>
        public static string DeleteInProgress {
            get {
                // Same {0}'{1}' shape as the delete error text, so both can be formatted with the
                // same first two arguments.
                return ResourceManager.GetString("DeleteInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string DeleteItemText {
            get {
                return ResourceManager.GetString("DeleteItemText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Present - The device is not physically connected or an expected software component (e.g., device driver) is missing or incorrectly configured..
        /// </summary>
        public static string DetailStatusNotPresent {
            get {
                return ResourceManager.GetString("DetailStatusNotPresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Present - The hardware is present and recognized by the system..
        /// </summary>
        public static string DetailStatusPresent {
            get {
                return ResourceManager.GetString("DetailStatusPresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initializing - The device is in the process of initializing..
        /// </summary>
        public static string DetailStatusInitializing {
            get {
                return ResourceManager.GetString("DetailStatusInitializing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simulated - This device is in simulated state for development and testing purposes..
        /// </summary>
        public static string DetailStatusSimulated {
            get {
                return ResourceManager.GetString("DetailStatusSimulated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string DetailStatusUnknown {
            get {
                return ResourceManager.GetString("DetailStatusUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while resetting the item..
        /// </summary>
        public static string DiagnosticResetFailed {
            get {
                return ResourceManager.GetString("DiagnosticResetFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The item was successfully reset..
        /// </summary>
        public static string DiagnosticResetSuccess {
            get {
                return ResourceManager.GetString("DiagnosticResetSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while self-calibrating the item..
        /// </summary>
        public static string DiagnosticSelfCalibrationFailed {
            get {
                return ResourceManager.GetString("DiagnosticSelfCalibrationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The item was successfully self-calibrated..
        /// </summary>
        public static string DiagnosticSelfCalibrationSuccess {
            get {
                return ResourceManager.GetString("DiagnosticSelfCalibrationSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while performing self-test on the item..
        /// </summary>
        public static string DiagnosticSelfTestFailed {
            get {
                return ResourceManager.GetString("DiagnosticSelfTestFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Self-test passed successfully..
        /// </summary>
        public static string DiagnosticSelfTestSuccess {
            get {
                return ResourceManager.GetString("DiagnosticSelfTestSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Empty/Unknown&gt;.
        /// </summary>
        public static string EmptyOrUnknown {
            get {
                // The angle brackets are stored as XML entities in the resource file and arrive
                // here as literal < and > characters.
                return ResourceManager.GetString("EmptyOrUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erase Firmware.
        /// </summary>
        public static string EraseFirmware {
            get {
                return ResourceManager.GetString("EraseFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error Code: 0x{0,8:X8}.
        /// </summary>
        public static string ErrorCodeFmt {
            get {
                // {0,8:X8} formats an integer as eight uppercase hex digits padded to width eight;
                // for example 255 becomes 0x000000FF and -1 becomes 0xFFFFFFFF.
                return ResourceManager.GetString("ErrorCodeFmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next &gt;.
        /// </summary>
        public static string FirmwareBeginButtonText {
            get {
                return ResourceManager.GetString("FirmwareBeginButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning: Your firmware is corrupt and your device cannot run.  You must install a firmware image..
        /// </summary>
        public static string FirmwareCorruptCannotRun {
            get {
                return ResourceManager.GetString("FirmwareCorruptCannotRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;unknown&gt;.
        /// </summary>
        public static string FirmwareCurrentVersionEmpty {
            get {
                // Shown in place of a version number when none is known; separate from the version
                // format text, which needs an argument.
                return ResourceManager.GetString("FirmwareCurrentVersionEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Firmware Version: {0}.
        /// </summary>
        public static string FirmwareCurrentVersionFmt {
            get {
                // {0} takes the version text.
                return ResourceManager.GetString("FirmwareCurrentVersionFmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to erase the firmware?.
        /// </summary>
        public static string FirmwareEraseConfirmation {
            get {
                return ResourceManager.GetString("FirmwareEraseConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was an error erasing the firmware..
        /// </summary>
        public static string FirmwareEraseFailed {
            get {
                return ResourceManager.GetString("FirmwareEraseFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erasing firmware....
        /// </summary>
        public static string FirmwareEraseInProgress {
            get {
                return ResourceManager.GetString("FirmwareEraseInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware was successfully erased..
        /// </summary>
        public static string FirmwareEraseSuccess {
            get {
                return ResourceManager.GetString("FirmwareEraseSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected file does not appear to be a firmware image..
        /// </summary>
        public static string FirmwareFileTypeWarning {
            get {
                return ResourceManager.GetString("FirmwareFileTypeWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A .{0} file.
        /// </summary>
        public static string FirmwareImageExtensionFilterFmt {
            get {
                // {0} takes the extension without a leading dot, because the dot is already part
                // of the text; passing "bin" yields "A .bin file".
                return ResourceManager.GetString("FirmwareImageExtensionFilterFmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This device does not support firmware updates..
        /// </summary>
        public static string FirmwareNotSupported {
            get {
                return ResourceManager.GetString("FirmwareNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected firmware image is older than the current firmware on the device..
        /// </summary>
        public static string FirmwareOlderVersion {
            get {
                return ResourceManager.GetString("FirmwareOlderVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This firmware version is supported by DAQmx only..
        /// </summary>
        public static string FirmwareExpertVersion {
            get {
                return ResourceManager.GetString("FirmwareExpertVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reinstall firmware (Version {0}).
        /// </summary>
        public static string FirmwareReinstallOptionFmt {
            get {
                // {0} takes the version of the firmware being reinstalled.
                return ResourceManager.GetString("FirmwareReinstallOptionFmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected firmware image is the same as the current firmware on the device..
        /// </summary>
        public static string FirmwareSameVersion {
            get {
                return ResourceManager.GetString("FirmwareSameVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click Browse... to select a firmware image file. The current firmware version is {1}..
        /// </summary>
        public static string FirmwareSelectFileInstructions {
            get {
                // The text uses only {1}, but String.Format throws FormatException unless at least
                // two arguments are passed; {0} is ignored.
                return ResourceManager.GetString("FirmwareSelectFileInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click Browse... to select a firmware image file..
        /// </summary>
        public static string FirmwareSelectFileInstructionsNoVersion {
            get {
                // Used when the current version is unknown, so it takes no format arguments.
                return ResourceManager.GetString("FirmwareSelectFileInstructionsNoVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware was not updated..
        /// </summary>
        public static string FirmwareUpdateFailed {
            get {
                return ResourceManager.GetString("FirmwareUpdateFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating firmware....
        /// </summary>
        public static string FirmwareUpdateInProgress {
            get {
                return ResourceManager.GetString("FirmwareUpdateInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware update successful..
        /// </summary>
        public static string FirmwareUpdateSuccess {
            get {
                return ResourceManager.GetString("FirmwareUpdateSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware update failed. The device is currently unauthorized for this operation..
        /// </summary>
        public static string FirmwareUpdateUnauthorizedError {
            get {
                return ResourceManager.GetString("FirmwareUpdateUnauthorizedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware is expected to match the version shown in MAX..
        /// </summary>
        public static string FirmwareVersionInstructionText {
            get {
                return ResourceManager.GetString("FirmwareVersionInstructionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flash Firmware Image.
        /// </summary>
        public static string FlashFirmwareImage {
            get {
                return ResourceManager.GetString("FlashFirmwareImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This configuration is invalid. {0}.
        /// </summary>
        public static string InvalidPropertyMessage {
            get {
                // {0} takes the detailed reason appended after the sentence.
                return ResourceManager.GetString("InvalidPropertyMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP Address.
        /// </summary>
        public static string IPAddressLabel {
            get {
                return ResourceManager.GetString("IPAddressLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The item definition is not complete to configure this item..
        /// </summary>
        public static string ItemDefinitionIncompleteData {
            get {
                return ResourceManager.GetString("ItemDefinitionIncompleteData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was an error parsing the item definition..
        /// </summary>
        public static string ItemDefinitionParseError {
            get {
                return ResourceManager.GetString("ItemDefinitionParseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The item definition could not be read from the server..
        /// </summary>
        public static string ItemDefinitionRequestFailed {
            get {
                return ResourceManager.GetString("ItemDefinitionRequestFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MAX could not launch &apos;{0}&apos;.  {1}.
        /// </summary>
        public static string LaunchFailure {
            get {
                // Two arguments: {0} is the item that could not be launched, quoted, and {1} is
                // the reason text.
                return ResourceManager.GetString("LaunchFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The following items depend on this item.  What do you want to do with these dependent item(s)?{0}
        ///{1}.
        /// </summary>
        public static string LeaveAssociated {
            get {
                // Same two-argument shape as the delete prompt: {0} ends the first line and {1}
                // follows on the next.
                return ResourceManager.GetString("LeaveAssociated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login required..
        /// </summary>
        public static string LoginRequiredMessage {
            get {
                return ResourceManager.GetString("LoginRequiredMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model.
        /// </summary>
        public static string ModelLabel {
            get {
                return ResourceManager.GetString("ModelLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to That Device or Virtual Channel name is already in use..
        /// </summary>
        public static string NameCollision {
            get {
                return ResourceManager.GetString("NameCollision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string NameLabel {
            get {
                return ResourceManager.GetString("NameLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name may only contain alphabetical characters, numbers, the underscore character (&apos;_&apos;), space character (&apos; &apos;) and hyphen character (&apos;-&apos;)..
        /// </summary>
        public static string NameSyntaxError {
            get {
                return ResourceManager.GetString("NameSyntaxError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string NoButtonText {
            get {
                return ResourceManager.GetString("NoButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View is unauthorized..
        /// </summary>
        public static string NoReadPermissionsMessage {
            get {
                return ResourceManager.GetString("NoReadPermissionsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device configuration is unauthorized..
        /// </summary>
        public static string NoWritePermissionsMessage {
            get {
                return ResourceManager.GetString("NoWritePermissionsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Slots.
        /// </summary>
        public static string NumberOfSlotsLabel {
            get {
                return ResourceManager.GetString("NumberOfSlotsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string OKButtonText {
            get {
                return ResourceManager.GetString("OKButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}/Device.
        /// </summary>
        public static string OperationDeviceFmt {
            get {
                // {0} is prefixed to the literal suffix, for example a name of "Reset" gives
                // "Reset/Device".
                return ResourceManager.GetString("OperationDeviceFmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The operation timed out..
        /// </summary>
        public static string OperationTimeout {
            get {
                return ResourceManager.GetString("OperationTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} {1} is present in the system.  Click {2} to see the properties of this {0}..
        /// </summary>
        public static string PageDescriptionText {
            get {
                // {0} appears twice, so the same value is used in both positions; three arguments
                // are needed in total.
                return ResourceManager.GetString("PageDescriptionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QuickStart.
        /// </summary>
        public static string PageTitleText {
            get {
                return ResourceManager.GetString("PageTitleText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are pending actions that apply to this device. Please check the Devices and Interfaces tree and the recommissioning interface for any pending changes..
        /// </summary>
        public static string PendingUserAction {
            get {
                return ResourceManager.GetString("PendingUserAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Unknown Property&gt;.
        /// </summary>
        public static string PropertyUnknown {
            get {
                return ResourceManager.GetString("PropertyUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to - {0}.
        /// </summary>
        public static string RangeDisplay {
            get {
                // {0} is appended after a leading dash and space, for example 10 gives "- 10".
                return ResourceManager.GetString("RangeDisplay", resourceCulture);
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
        ///   Looks up a localized string similar to Refreshing....
        /// </summary>
        public static string Refreshing {
            get {
                return ResourceManager.GetString("Refreshing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename.
        /// </summary>
        public static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;{0}&apos; is in use by another item. Please choose a different name..
        /// </summary>
        public static string RenameCollisionPrompt {
            get {
                // {0} takes the name that collided.
                return ResourceManager.GetString("RenameCollisionPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The following item(s) depend on this item.  Renaming this item may cause errors to these item(s)..
        /// </summary>
        public static string RenameDependenciesPrompt {
            get {
                return ResourceManager.GetString("RenameDependenciesPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while renaming {0}&apos;{1}&apos; to &apos;{2}&apos;:
        ///{3}.
        /// </summary>
        public static string RenameError {
            get {
                // Four arguments: {0} directly precedes the quoted old name {1}, {2} is the new
                // name, and {3} goes on the next line.
                return ResourceManager.GetString("RenameError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset.
        /// </summary>
        public static string ResetButtonText {
            get {
                return ResourceManager.GetString("ResetButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resetting the device....
        /// </summary>
        public static string ResetInProgress {
            get {
                return ResourceManager.GetString("ResetInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A restart is required before these changes take effect..
        /// </summary>
        public static string RestartRequired {
            get {
                return ResourceManager.GetString("RestartRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revert Changes.
        /// </summary>
        public static string RevertButtonText {
            get {
                return ResourceManager.GetString("RevertButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to revert changes{0}{1}.
        /// </summary>
        public static string RevertError {
            get {
                // {0} and {1} follow the text with nothing between them, so the caller supplies
                // any separator in {0}.
                return ResourceManager.GetString("RevertError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Changes.
        /// </summary>
        public static string SaveButtonText {
            get {
                return ResourceManager.GetString("SaveButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are unsaved changes.  Additional operations on this item will result in discarding these unsaved changes..
        /// </summary>
        public static string SaveRevertNeeded {
            get {
                return ResourceManager.GetString("SaveRevertNeeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving....
        /// </summary>
        public static string Saving {
            get {
                return ResourceManager.GetString("Saving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Devices and Interfaces.
        /// </summary>
        public static string SearchText {
            get {
                return ResourceManager.GetString("SearchText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Self-Calibrate.
        /// </summary>
        public static string SelfCalibrate {
            get {
                return ResourceManager.GetString("SelfCalibrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Performing self-calibration....
        /// </summary>
        public static string SelfCalibrateInProgress {
            get {
                return ResourceManager.GetString("SelfCalibrateInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Self-Test.
        /// </summary>
        public static string SelfTestButtonText {
            get {
                return ResourceManager.GetString("SelfTestButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Performing self-test....
        /// </summary>
        public static string SelfTestInProgress {
            get {
                return ResourceManager.GetString("SelfTestInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Number.
        /// </summary>
        public static string SerialNumberLabel {
            get {
                return ResourceManager.GetString("SerialNumberLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Empty Slots.
        /// </summary>
        public static string ShowEmptySlots {
            get {
                return ResourceManager.GetString("ShowEmptySlots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to zh-cn.
        /// </summary>
        public static string SimplifiedChineseLocale {
            get {
                // Holds a culture name rather than display text; callers that compare it against a
                // CultureInfo name depend on this entry staying unchanged across translations.
                return ResourceManager.GetString("SimplifiedChineseLocale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slot Details.
        /// </summary>
        public static string SlotDetailsTitle {
            get {
                return ResourceManager.GetString("SlotDetailsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slot.
        /// </summary>
        public static string SlotLabel {
            get {
                return ResourceManager.GetString("SlotLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target is offline..
        /// </summary>
        public static string TargetOffline {
            get {
                return ResourceManager.GetString("TargetOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string TreeItemNameLabel {
            get {
                return ResourceManager.GetString("TreeItemNameLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing.
        /// </summary>
        public static string TreeStatusNotPresent {
            get {
                return ResourceManager.GetString("TreeStatusNotPresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simulated.
        /// </summary>
        public static string TreeStatusSimulated {
            get {
                return ResourceManager.GetString("TreeStatusSimulated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot load the item page..
        /// </summary>
        public static string UixmlLoadError {
            get {
                return ResourceManager.GetString("UixmlLoadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was an error when executing an operation: {0} - {1}.
        /// </summary>
        public static string UnauthorizedMessage {
            get {
                // Two arguments, joined by " - " in the output.
                return ResourceManager.GetString("UnauthorizedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to * Changes have been made..
        /// </summary>
        public static string UnsavedChanges {
            get {
                return ResourceManager.GetString("UnsavedChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Update Firmware.
        /// </summary>
        public static string UpdateFirmware {
            get {
                return ResourceManager.GetString("UpdateFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vendor.
        /// </summary>
        public static string VendorLabel {
            get {
                return ResourceManager.GetString("VendorLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you wish to continue?.
        /// </summary>
        public static string VerifyContinue {
            get {
                return ResourceManager.GetString("VerifyContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you wish to delete the {0} named &apos;{1}&apos;?.
        /// </summary>
        public static string VerifyDelete {
            get {
                // {0} is the kind of item and {1} its quoted name.
                return ResourceManager.GetString("VerifyDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dependencies.
        /// </summary>
        public static string VerifyDeleteDependencies {
            get {
                return ResourceManager.GetString("VerifyDeleteDependencies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This item is being used by other items. Deleting this item may cause errors to these items..
        /// </summary>
        public static string VerifyDeleteDependenciesQuestion {
            get {
                return ResourceManager.GetString("VerifyDeleteDependenciesQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verify the firmware image is for this device.  Updating the firmware to an image for a different device may cause damage to the device..
        /// </summary>
        public static string VerifyFirmwareImage {
            get {
                return ResourceManager.GetString("VerifyFirmwareImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait while the device &apos;{0}&apos; is recommissioning..
        /// </summary>
        public static string WaitForFirmware {
            get {
                // {0} is the device name, shown in quotes.
                return ResourceManager.GetString("WaitForFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The wrong firmware image was selected for the device &apos;{0}&apos;..
        /// </summary>
        public static string WrongFirmwareItem {
            get {
                // {0} is the device name, shown in quotes.
                return ResourceManager.GetString("WrongFirmwareItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string YesButtonText {
            get {
                return ResourceManager.GetString("YesButtonText", resourceCulture);
            }
        }
    }
}

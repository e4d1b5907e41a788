namespace NationalInstruments.X3.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class MessagesWarningsErrors {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal MessagesWarningsErrors() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.X3.Localization.MessagesWarningsErrors", typeof(MessagesWarningsErrors).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        public static string AboutLEGOTextEdu {
            get {
                return ResourceManager.GetString("AboutLEGOTextEdu", resourceCulture);
            }
        }
        public static string AboutLEGOTextRetail {
            get {
                return ResourceManager.GetString("AboutLEGOTextRetail", resourceCulture);
            }
        }
        public static string AboutNIText {
            get {
                return ResourceManager.GetString("AboutNIText", resourceCulture);
            }
        }
        public static string AboutVersionText {
            get {
                return ResourceManager.GetString("AboutVersionText", resourceCulture);
            }
        }
        public static string ActivityActionPopupOpenError {
            get {
                return ResourceManager.GetString("ActivityActionPopupOpenError", resourceCulture);
            }
        }
        public static string ActivityEditorCloseMediaTooltip {
            get {
                return ResourceManager.GetString("ActivityEditorCloseMediaTooltip", resourceCulture);
            }
        }
        public static string ActivityImageNotFoundInProjectError {
            get {
                return ResourceManager.GetString("ActivityImageNotFoundInProjectError", resourceCulture);
            }
        }
        public static string ActivityNoControlFound {
            get {
                return ResourceManager.GetString("ActivityNoControlFound", resourceCulture);
            }
        }
        public static string ActivityNoWebcamDetected {
            get {
                return ResourceManager.GetString("ActivityNoWebcamDetected", resourceCulture);
            }
        }
        public static string AppCrashedShutdownMessage {
            get {
                return ResourceManager.GetString("AppCrashedShutdownMessage", resourceCulture);
            }
        }
        public static string AppDownloadAppNamePrompt {
            get {
                return ResourceManager.GetString("AppDownloadAppNamePrompt", resourceCulture);
            }
        }
        public static string AppDownloadAppNameTitle {
            get {
                return ResourceManager.GetString("AppDownloadAppNameTitle", resourceCulture);
            }
        }
        public static string AppDownloadFailedError {
            get {
                return ResourceManager.GetString("AppDownloadFailedError", resourceCulture);
            }
        }
        public static string AppDownloadNameConflictError {
            get {
                return ResourceManager.GetString("AppDownloadNameConflictError", resourceCulture);
            }
        }
        public static string AppDownloadNameConflictWarning {
            get {
                return ResourceManager.GetString("AppDownloadNameConflictWarning", resourceCulture);
            }
        }
        public static string AppDownloadSuccessfulMessage {
            get {
                return ResourceManager.GetString("AppDownloadSuccessfulMessage", resourceCulture);
            }
        }
        public static string BadImageFileError {
            get {
                return ResourceManager.GetString("BadImageFileError", resourceCulture);
            }
        }
        public static string BadSoundFileError {
            get {
                return ResourceManager.GetString("BadSoundFileError", resourceCulture);
            }
        }
        public static string BadVideoFileError {
            get {
                return ResourceManager.GetString("BadVideoFileError", resourceCulture);
            }
        }
        public static string BlockImportErrorOverwrite2 {
            get {
                return ResourceManager.GetString("BlockImportErrorOverwrite2", resourceCulture);
            }
        }
        public static string BlockImportFailedError {
            get {
                return ResourceManager.GetString("BlockImportFailedError", resourceCulture);
            }
        }
        public static string BlockImportRemoveCompletedWithErrors {
            get {
                return ResourceManager.GetString("BlockImportRemoveCompletedWithErrors", resourceCulture);
            }
        }
        public static string BlockImportRemoveSuccessful {
            get {
                return ResourceManager.GetString("BlockImportRemoveSuccessful", resourceCulture);
            }
        }
        public static string BlockImportWarnDelete {
            get {
                return ResourceManager.GetString("BlockImportWarnDelete", resourceCulture);
            }
        }
        public static string BlockImportWarnOverwrite {
            get {
                return ResourceManager.GetString("BlockImportWarnOverwrite", resourceCulture);
            }
        }
        public static string BlockImportWarnOverwrite1 {
            get {
                return ResourceManager.GetString("BlockImportWarnOverwrite1", resourceCulture);
            }
        }
        public static string BlockMissingError {
            get {
                return ResourceManager.GetString("BlockMissingError", resourceCulture);
            }
        }
        public static string Blocks_BlockMissingContextHelp {
            get {
                return ResourceManager.GetString("Blocks_BlockMissingContextHelp", resourceCulture);
            }
        }
        public static string Blocks_BlockMissingTooltipAndContextHelpTitle {
            get {
                return ResourceManager.GetString("Blocks_BlockMissingTooltipAndContextHelpTitle", resourceCulture);
            }
        }
        public static string BluetoothConnectingMessage {
            get {
                return ResourceManager.GetString("BluetoothConnectingMessage", resourceCulture);
            }
        }
        public static string BluetoothIncorrectPasskey {
            get {
                return ResourceManager.GetString("BluetoothIncorrectPasskey", resourceCulture);
            }
        }
        public static string BluetoothSearchingMessage {
            get {
                return ResourceManager.GetString("BluetoothSearchingMessage", resourceCulture);
            }
        }
        public static string BrickOutOfMemoryError {
            get {
                return ResourceManager.GetString("BrickOutOfMemoryError", resourceCulture);
            }
        }
        public static string CannotRunDueToChangesMadeDuringDeployment {
            get {
                return ResourceManager.GetString("CannotRunDueToChangesMadeDuringDeployment", resourceCulture);
            }
        }
        public static string CaseHasInvalidValueError {
            get {
                return ResourceManager.GetString("CaseHasInvalidValueError", resourceCulture);
            }
        }
        public static string CaseStructureDeleteWarning {
            get {
                return ResourceManager.GetString("CaseStructureDeleteWarning", resourceCulture);
            }
        }
        public static string CaseTypeSwitchWillDeleteTunnelsWarning {
            get {
                return ResourceManager.GetString("CaseTypeSwitchWillDeleteTunnelsWarning", resourceCulture);
            }
        }
        public static string CrashLogMessage {
            get {
                return ResourceManager.GetString("CrashLogMessage", resourceCulture);
            }
        }
        public static string CultureNotSupportedByOperatingSystemFallbackFound {
            get {
                return ResourceManager.GetString("CultureNotSupportedByOperatingSystemFallbackFound", resourceCulture);
            }
        }
        public static string CultureNotSupportedByOperatingSystemFallbackNotFound {
            get {
                return ResourceManager.GetString("CultureNotSupportedByOperatingSystemFallbackNotFound", resourceCulture);
            }
        }
        public static string DatalogBlockInMyBlock {
            get {
                return ResourceManager.GetString("DatalogBlockInMyBlock", resourceCulture);
            }
        }
        public static string DatalogDataTableStartTimeLabel {
            get {
                return ResourceManager.GetString("DatalogDataTableStartTimeLabel", resourceCulture);
            }
        }
        public static string DatalogExperimentRunningTooltip {
            get {
                return ResourceManager.GetString("DatalogExperimentRunningTooltip", resourceCulture);
            }
        }
        public static string DataLogHighRateMessage {
            get {
                return ResourceManager.GetString("DataLogHighRateMessage", resourceCulture);
            }
        }
        public static string DataLogImportGraphError {
            get {
                return ResourceManager.GetString("DataLogImportGraphError", resourceCulture);
            }
        }
        public static string DataLogImportGraphLoadFailedError {
            get {
                return ResourceManager.GetString("DataLogImportGraphLoadFailedError", resourceCulture);
            }
        }
        public static string DataLogImportGraphLoadingMessage {
            get {
                return ResourceManager.GetString("DataLogImportGraphLoadingMessage", resourceCulture);
            }
        }
        public static string DatalogImportLargeFileWarning {
            get {
                return ResourceManager.GetString("DatalogImportLargeFileWarning", resourceCulture);
            }
        }
        public static string DataLogLargeAmountOfDataMessage {
            get {
                return ResourceManager.GetString("DataLogLargeAmountOfDataMessage", resourceCulture);
            }
        }
        public static string DatalogPlotStyleEditorColorsLabel {
            get {
                return ResourceManager.GetString("DatalogPlotStyleEditorColorsLabel", resourceCulture);
            }
        }
        public static string DatalogPlotStyleEditorPlotStylesLabel {
            get {
                return ResourceManager.GetString("DatalogPlotStyleEditorPlotStylesLabel", resourceCulture);
            }
        }
        public static string DatalogPlotStyleEditorPreviewPlotStyleLabel {
            get {
                return ResourceManager.GetString("DatalogPlotStyleEditorPreviewPlotStyleLabel", resourceCulture);
            }
        }
        public static string DatalogVMLogNameError {
            get {
                return ResourceManager.GetString("DatalogVMLogNameError", resourceCulture);
            }
        }
        public static string DataSetExportNoDataSetsError {
            get {
                return ResourceManager.GetString("DataSetExportNoDataSetsError", resourceCulture);
            }
        }
        public static string DataTableLoadingMessage {
            get {
                return ResourceManager.GetString("DataTableLoadingMessage", resourceCulture);
            }
        }
        public static string DeployFileError {
            get {
                return ResourceManager.GetString("DeployFileError", resourceCulture);
            }
        }
        public static string DeploymentDuplicateNameError1 {
            get {
                return ResourceManager.GetString("DeploymentDuplicateNameError1", resourceCulture);
            }
        }
        public static string DeploymentDuplicateNameError2 {
            get {
                return ResourceManager.GetString("DeploymentDuplicateNameError2", resourceCulture);
            }
        }
        public static string DeploymentRecursiveMyBlock {
            get {
                return ResourceManager.GetString("DeploymentRecursiveMyBlock", resourceCulture);
            }
        }
        public static string DeploymentUnableToCompileError {
            get {
                return ResourceManager.GetString("DeploymentUnableToCompileError", resourceCulture);
            }
        }
        public static string DeploymentUnableToLoadDocumentError {
            get {
                return ResourceManager.GetString("DeploymentUnableToLoadDocumentError", resourceCulture);
            }
        }
        public static string DeviceManagerBrickConnFailedError {
            get {
                return ResourceManager.GetString("DeviceManagerBrickConnFailedError", resourceCulture);
            }
        }
        public static string DeviceManagerBrickProtocolError {
            get {
                return ResourceManager.GetString("DeviceManagerBrickProtocolError", resourceCulture);
            }
        }
        public static string DocumentLoadError {
            get {
                return ResourceManager.GetString("DocumentLoadError", resourceCulture);
            }
        }
        public static string DownloadAppBrickCommunicationsError {
            get {
                return ResourceManager.GetString("DownloadAppBrickCommunicationsError", resourceCulture);
            }
        }
        public static string DuplicateCaseError {
            get {
                return ResourceManager.GetString("DuplicateCaseError", resourceCulture);
            }
        }
        public static string ErrorCodeLabel {
            get {
                return ResourceManager.GetString("ErrorCodeLabel", resourceCulture);
            }
        }
        public static string ErrorSavingFileFailed {
            get {
                return ResourceManager.GetString("ErrorSavingFileFailed", resourceCulture);
            }
        }
        public static string FirmwareNoUSBError {
            get {
                return ResourceManager.GetString("FirmwareNoUSBError", resourceCulture);
            }
        }
        public static string FirmwarePleaseUpdateMessage {
            get {
                return ResourceManager.GetString("FirmwarePleaseUpdateMessage", resourceCulture);
            }
        }
        public static string FirmwareRestartErrorPhase1 {
            get {
                return ResourceManager.GetString("FirmwareRestartErrorPhase1", resourceCulture);
            }
        }
        public static string FirmwareRestartErrorPhase2 {
            get {
                return ResourceManager.GetString("FirmwareRestartErrorPhase2", resourceCulture);
            }
        }
        public static string FirmwareRestartErrorPhase3 {
            get {
                return ResourceManager.GetString("FirmwareRestartErrorPhase3", resourceCulture);
            }
        }
        public static string FirmwareRestartingBrickMessage {
            get {
                return ResourceManager.GetString("FirmwareRestartingBrickMessage", resourceCulture);
            }
        }
        public static string FirmwareUpdateFailed {
            get {
                return ResourceManager.GetString("FirmwareUpdateFailed", resourceCulture);
            }
        }
        public static string FirmwareUpdateSuccessMessage {
            get {
                return ResourceManager.GetString("FirmwareUpdateSuccessMessage", resourceCulture);
            }
        }
        public static string GeneralDialogs_ChooseOnDiskFile {
            get {
                return ResourceManager.GetString("GeneralDialogs_ChooseOnDiskFile", resourceCulture);
            }
        }
        public static string GeneralDialogs_EditPrediction {
            get {
                return ResourceManager.GetString("GeneralDialogs_EditPrediction", resourceCulture);
            }
        }
        public static string GeneralDialogs_NewPrediction {
            get {
                return ResourceManager.GetString("GeneralDialogs_NewPrediction", resourceCulture);
            }
        }
        public static string GeneralEditor_PNGFilesFilter {
            get {
                return ResourceManager.GetString("GeneralEditor_PNGFilesFilter", resourceCulture);
            }
        }
        public static string GenericError {
            get {
                return ResourceManager.GetString("GenericError", resourceCulture);
            }
        }
        public static string GraphProgrammingDocumentEditError {
            get {
                return ResourceManager.GetString("GraphProgrammingDocumentEditError", resourceCulture);
            }
        }
        public static string ImageEditorWarningOpeningClears {
            get {
                return ResourceManager.GetString("ImageEditorWarningOpeningClears", resourceCulture);
            }
        }
        public static string ImportBrickProgramProgramNameLabel {
            get {
                return ResourceManager.GetString("ImportBrickProgramProgramNameLabel", resourceCulture);
            }
        }
        public static string ImportBrickProgramSelectLabel {
            get {
                return ResourceManager.GetString("ImportBrickProgramSelectLabel", resourceCulture);
            }
        }
        public static string ImportBrickProgramTitle {
            get {
                return ResourceManager.GetString("ImportBrickProgramTitle", resourceCulture);
            }
        }
        public static string IncorrectProjectLocationToCreateLinks {
            get {
                return ResourceManager.GetString("IncorrectProjectLocationToCreateLinks", resourceCulture);
            }
        }
        public static string InstalledProjectTemplatesCannotBeOpenedDirectly {
            get {
                return ResourceManager.GetString("InstalledProjectTemplatesCannotBeOpenedDirectly", resourceCulture);
            }
        }
        public static string InvalidSlideNumberValidationError {
            get {
                return ResourceManager.GetString("InvalidSlideNumberValidationError", resourceCulture);
            }
        }
        public static string LanguageNotInstalledFallbackFound {
            get {
                return ResourceManager.GetString("LanguageNotInstalledFallbackFound", resourceCulture);
            }
        }
        public static string LanguageNotInstalledFallbackNotFound {
            get {
                return ResourceManager.GetString("LanguageNotInstalledFallbackNotFound", resourceCulture);
            }
        }
        public static string MemoryBrowserDeleteFileFailed {
            get {
                return ResourceManager.GetString("MemoryBrowserDeleteFileFailed", resourceCulture);
            }
        }
        public static string MemoryBrowserDeleting {
            get {
                return ResourceManager.GetString("MemoryBrowserDeleting", resourceCulture);
            }
        }
        public static string MemoryBrowserDeletingAll {
            get {
                return ResourceManager.GetString("MemoryBrowserDeletingAll", resourceCulture);
            }
        }
        public static string MemoryBrowserDownloadFileFailed {
            get {
                return ResourceManager.GetString("MemoryBrowserDownloadFileFailed", resourceCulture);
            }
        }
        public static string MemoryBrowserDownloadFileReadFromDiskFailed {
            get {
                return ResourceManager.GetString("MemoryBrowserDownloadFileReadFromDiskFailed", resourceCulture);
            }
        }
        public static string MemoryBrowserDownloadingFile {
            get {
                return ResourceManager.GetString("MemoryBrowserDownloadingFile", resourceCulture);
            }
        }
        public static string MemoryBrowserFailedToRefresh {
            get {
                return ResourceManager.GetString("MemoryBrowserFailedToRefresh", resourceCulture);
            }
        }
        public static string MemoryBrowserFileExistsOnBrickOverwrite {
            get {
                return ResourceManager.GetString("MemoryBrowserFileExistsOnBrickOverwrite", resourceCulture);
            }
        }
        public static string MemoryBrowserImportingFile {
            get {
                return ResourceManager.GetString("MemoryBrowserImportingFile", resourceCulture);
            }
        }
        public static string MemoryBrowserImportingFileFailed {
            get {
                return ResourceManager.GetString("MemoryBrowserImportingFileFailed", resourceCulture);
            }
        }
        public static string MemoryBrowserImportingFileSoftwareFailed {
            get {
                return ResourceManager.GetString("MemoryBrowserImportingFileSoftwareFailed", resourceCulture);
            }
        }
        public static string MemoryBrowserPasteFailed {
            get {
                return ResourceManager.GetString("MemoryBrowserPasteFailed", resourceCulture);
            }
        }
        public static string MemoryBrowserPastingFile {
            get {
                return ResourceManager.GetString("MemoryBrowserPastingFile", resourceCulture);
            }
        }
        public static string MemoryBrowserPastingFolder {
            get {
                return ResourceManager.GetString("MemoryBrowserPastingFolder", resourceCulture);
            }
        }
        public static string MemoryBrowserRefreshingMessage {
            get {
                return ResourceManager.GetString("MemoryBrowserRefreshingMessage", resourceCulture);
            }
        }
        public static string MemoryBrowserUploadBrickFailed {
            get {
                return ResourceManager.GetString("MemoryBrowserUploadBrickFailed", resourceCulture);
            }
        }
        public static string MemoryBrowserUploadFileIOFailed {
            get {
                return ResourceManager.GetString("MemoryBrowserUploadFileIOFailed", resourceCulture);
            }
        }
        public static string MemoryBrowserUploadingFile {
            get {
                return ResourceManager.GetString("MemoryBrowserUploadingFile", resourceCulture);
            }
        }
        public static string MenuStrings_ApplicationHideOthers {
            get {
                return ResourceManager.GetString("MenuStrings_ApplicationHideOthers", resourceCulture);
            }
        }
        public static string MenuStrings_ApplicationHideSelf {
            get {
                return ResourceManager.GetString("MenuStrings_ApplicationHideSelf", resourceCulture);
            }
        }
        public static string MenuStrings_ApplicationShowAll {
            get {
                return ResourceManager.GetString("MenuStrings_ApplicationShowAll", resourceCulture);
            }
        }
        public static string MyBlockBuilderTitle {
            get {
                return ResourceManager.GetString("MyBlockBuilderTitle", resourceCulture);
            }
        }
        public static string MyBlockEmptySelectionError {
            get {
                return ResourceManager.GetString("MyBlockEmptySelectionError", resourceCulture);
            }
        }
        public static string MyBlockInvalidBooleanArrayValidationWarning {
            get {
                return ResourceManager.GetString("MyBlockInvalidBooleanArrayValidationWarning", resourceCulture);
            }
        }
        public static string MyBlockInvalidMaxValidationWarning {
            get {
                return ResourceManager.GetString("MyBlockInvalidMaxValidationWarning", resourceCulture);
            }
        }
        public static string MyBlockInvalidMinValidationWarning {
            get {
                return ResourceManager.GetString("MyBlockInvalidMinValidationWarning", resourceCulture);
            }
        }
        public static string MyBlockInvalidNumericArrayValidationWarning {
            get {
                return ResourceManager.GetString("MyBlockInvalidNumericArrayValidationWarning", resourceCulture);
            }
        }
        public static string MyBlockInvalidNumericRangeValidationWarning {
            get {
                return ResourceManager.GetString("MyBlockInvalidNumericRangeValidationWarning", resourceCulture);
            }
        }
        public static string MyBlockInvalidNumericValidationWarning {
            get {
                return ResourceManager.GetString("MyBlockInvalidNumericValidationWarning", resourceCulture);
            }
        }
        public static string MyBlockInvalidSelectionError1 {
            get {
                return ResourceManager.GetString("MyBlockInvalidSelectionError1", resourceCulture);
            }
        }
        public static string MyBlockInvalidSelectionError3 {
            get {
                return ResourceManager.GetString("MyBlockInvalidSelectionError3", resourceCulture);
            }
        }
        public static string MyBlockInvalidSelectionError4 {
            get {
                return ResourceManager.GetString("MyBlockInvalidSelectionError4", resourceCulture);
            }
        }
        public static string MyBlockInvalidSelectionErrorMyBlockTerminalBlock {
            get {
                return ResourceManager.GetString("MyBlockInvalidSelectionErrorMyBlockTerminalBlock", resourceCulture);
            }
        }
        public static string MyBlockMissingError {
            get {
                return ResourceManager.GetString("MyBlockMissingError", resourceCulture);
            }
        }
        public static string MyBlockNameConflictWarning {
            get {
                return ResourceManager.GetString("MyBlockNameConflictWarning", resourceCulture);
            }
        }
        public static string MyBlockNameEmptyWarning {
            get {
                return ResourceManager.GetString("MyBlockNameEmptyWarning", resourceCulture);
            }
        }
        public static string MyBlockNotOnDiagramError {
            get {
                return ResourceManager.GetString("MyBlockNotOnDiagramError", resourceCulture);
            }
        }
        public static string MyBlockTerminalValidationErrorTooltip {
            get {
                return ResourceManager.GetString("MyBlockTerminalValidationErrorTooltip", resourceCulture);
            }
        }
        public static string NoBrickDetected {
            get {
                return ResourceManager.GetString("NoBrickDetected", resourceCulture);
            }
        }
        public static string NoLanguagesInstalled {
            get {
                return ResourceManager.GetString("NoLanguagesInstalled", resourceCulture);
            }
        }
        public static string NoSoundError {
            get {
                return ResourceManager.GetString("NoSoundError", resourceCulture);
            }
        }
        public static string NoVideoError {
            get {
                return ResourceManager.GetString("NoVideoError", resourceCulture);
            }
        }
        public static string NXTDataloggingMaxSamplesError {
            get {
                return ResourceManager.GetString("NXTDataloggingMaxSamplesError", resourceCulture);
            }
        }
        public static string NXTDataloggingMaxSamplesMessage {
            get {
                return ResourceManager.GetString("NXTDataloggingMaxSamplesMessage", resourceCulture);
            }
        }
        public static string NXTMaxRateError {
            get {
                return ResourceManager.GetString("NXTMaxRateError", resourceCulture);
            }
        }
        public static string OnBrickInvalidFile {
            get {
                return ResourceManager.GetString("OnBrickInvalidFile", resourceCulture);
            }
        }
        public static string OpenProjectWithDialogOpenError {
            get {
                return ResourceManager.GetString("OpenProjectWithDialogOpenError", resourceCulture);
            }
        }
        public static string PaletteNameAction {
            get {
                return ResourceManager.GetString("PaletteNameAction", resourceCulture);
            }
        }
        public static string PaletteNameAdvanced {
            get {
                return ResourceManager.GetString("PaletteNameAdvanced", resourceCulture);
            }
        }
        public static string PaletteNameData {
            get {
                return ResourceManager.GetString("PaletteNameData", resourceCulture);
            }
        }
        public static string PaletteNameFlow {
            get {
                return ResourceManager.GetString("PaletteNameFlow", resourceCulture);
            }
        }
        public static string PaletteNameMyBlocks {
            get {
                return ResourceManager.GetString("PaletteNameMyBlocks", resourceCulture);
            }
        }
        public static string PaletteNameSensor {
            get {
                return ResourceManager.GetString("PaletteNameSensor", resourceCulture);
            }
        }
        public static string PatentButton {
            get {
                return ResourceManager.GetString("PatentButton", resourceCulture);
            }
        }
        public static string PatentText {
            get {
                return ResourceManager.GetString("PatentText", resourceCulture);
            }
        }
        public static string PatentTitle {
            get {
                return ResourceManager.GetString("PatentTitle", resourceCulture);
            }
        }
        public static string ProgramNameWarning {
            get {
                return ResourceManager.GetString("ProgramNameWarning", resourceCulture);
            }
        }
        public static string ProgramNameWarning2 {
            get {
                return ResourceManager.GetString("ProgramNameWarning2", resourceCulture);
            }
        }
        public static string ProjectLoading {
            get {
                return ResourceManager.GetString("ProjectLoading", resourceCulture);
            }
        }
        public static string ProjectNameWatermark {
            get {
                return ResourceManager.GetString("ProjectNameWatermark", resourceCulture);
            }
        }
        public static string ProjectNotSavedDeployNameError {
            get {
                return ResourceManager.GetString("ProjectNotSavedDeployNameError", resourceCulture);
            }
        }
        public static string ProjectRenameButton {
            get {
                return ResourceManager.GetString("ProjectRenameButton", resourceCulture);
            }
        }
        public static string ProjectSavedDeployNameError {
            get {
                return ResourceManager.GetString("ProjectSavedDeployNameError", resourceCulture);
            }
        }
        public static string ProjectSizeError {
            get {
                return ResourceManager.GetString("ProjectSizeError", resourceCulture);
            }
        }
        public static string RemoveValuesFromDatasetTitle {
            get {
                return ResourceManager.GetString("RemoveValuesFromDatasetTitle", resourceCulture);
            }
        }
        public static string RenameAppButton {
            get {
                return ResourceManager.GetString("RenameAppButton", resourceCulture);
            }
        }
        public static string RichTextInvalidInsertionError {
            get {
                return ResourceManager.GetString("RichTextInvalidInsertionError", resourceCulture);
            }
        }
        public static string RunSelectedInvalidSelectionError1 {
            get {
                return ResourceManager.GetString("RunSelectedInvalidSelectionError1", resourceCulture);
            }
        }
        public static string RunSelectedNotOnDiagramError {
            get {
                return ResourceManager.GetString("RunSelectedNotOnDiagramError", resourceCulture);
            }
        }
        public static string SaveProjectAsButton {
            get {
                return ResourceManager.GetString("SaveProjectAsButton", resourceCulture);
            }
        }
        public static string SemanticAnalysisError {
            get {
                return ResourceManager.GetString("SemanticAnalysisError", resourceCulture);
            }
        }
        public static string SilverlightNotInstalledError {
            get {
                return ResourceManager.GetString("SilverlightNotInstalledError", resourceCulture);
            }
        }
        public static string StringValidationAppName {
            get {
                return ResourceManager.GetString("StringValidationAppName", resourceCulture);
            }
        }
        public static string StringValidationBrickName {
            get {
                return ResourceManager.GetString("StringValidationBrickName", resourceCulture);
            }
        }
        public static string StringValidationExperimentName {
            get {
                return ResourceManager.GetString("StringValidationExperimentName", resourceCulture);
            }
        }
        public static string StringValidationImageName {
            get {
                return ResourceManager.GetString("StringValidationImageName", resourceCulture);
            }
        }
        public static string StringValidationMyBlockName {
            get {
                return ResourceManager.GetString("StringValidationMyBlockName", resourceCulture);
            }
        }
        public static string StringValidationProgramName {
            get {
                return ResourceManager.GetString("StringValidationProgramName", resourceCulture);
            }
        }
        public static string StringValidationProjectName {
            get {
                return ResourceManager.GetString("StringValidationProjectName", resourceCulture);
            }
        }
        public static string StringValidationSoundName {
            get {
                return ResourceManager.GetString("StringValidationSoundName", resourceCulture);
            }
        }
        public static string StringValidationVariableName {
            get {
                return ResourceManager.GetString("StringValidationVariableName", resourceCulture);
            }
        }
        public static string TargetTypeWarning {
            get {
                return ResourceManager.GetString("TargetTypeWarning", resourceCulture);
            }
        }
        public static string ToolNotSupportedOnNXT {
            get {
                return ResourceManager.GetString("ToolNotSupportedOnNXT", resourceCulture);
            }
        }
        public static string TooltipDeviceManagerEV3Brick {
            get {
                return ResourceManager.GetString("TooltipDeviceManagerEV3Brick", resourceCulture);
            }
        }
        public static string TooltipDeviceManagerNoBrick {
            get {
                return ResourceManager.GetString("TooltipDeviceManagerNoBrick", resourceCulture);
            }
        }
        public static string TooltipDeviceManagerNXTBrick {
            get {
                return ResourceManager.GetString("TooltipDeviceManagerNXTBrick", resourceCulture);
            }
        }
        public static string UnavailableNXT {
            get {
                return ResourceManager.GetString("UnavailableNXT", resourceCulture);
            }
        }
        public static string UnexpectedLoadError {
            get {
                return ResourceManager.GetString("UnexpectedLoadError", resourceCulture);
            }
        }
        public static string UnexpectedSaveError {
            get {
                return ResourceManager.GetString("UnexpectedSaveError", resourceCulture);
            }
        }
        public static string UnsavedChangesPrompt {
            get {
                return ResourceManager.GetString("UnsavedChangesPrompt", resourceCulture);
            }
        }
        public static string UpdateCheckAutoCheckForUpdates {
            get {
                return ResourceManager.GetString("UpdateCheckAutoCheckForUpdates", resourceCulture);
            }
        }
        public static string UpdateCheckError {
            get {
                return ResourceManager.GetString("UpdateCheckError", resourceCulture);
            }
        }
        public static string UpdateCheckNoUpdatesAvailable {
            get {
                return ResourceManager.GetString("UpdateCheckNoUpdatesAvailable", resourceCulture);
            }
        }
        public static string UpdateCheckUpdatesAvailable {
            get {
                return ResourceManager.GetString("UpdateCheckUpdatesAvailable", resourceCulture);
            }
        }
        public static string UpdateCheckUpdatesAvailableLinkText {
            get {
                return ResourceManager.GetString("UpdateCheckUpdatesAvailableLinkText", resourceCulture);
            }
        }
        public static string USBHighSpeedError {
            get {
                return ResourceManager.GetString("USBHighSpeedError", resourceCulture);
            }
        }
        public static string VariableNameInUseError {
            get {
                return ResourceManager.GetString("VariableNameInUseError", resourceCulture);
            }
        }
        public static string WebcamInUseError {
            get {
                return ResourceManager.GetString("WebcamInUseError", resourceCulture);
            }
        }
        public static string WebcamStartingUpMessage {
            get {
                return ResourceManager.GetString("WebcamStartingUpMessage", resourceCulture);
            }
        }
        public static string WirelessCantReachBrick {
            get {
                return ResourceManager.GetString("WirelessCantReachBrick", resourceCulture);
            }
        }
        public static string WirelessConnectingToMesage {
            get {
                return ResourceManager.GetString("WirelessConnectingToMesage", resourceCulture);
            }
        }
        public static string WirelessDisconnectingMesage {
            get {
                return ResourceManager.GetString("WirelessDisconnectingMesage", resourceCulture);
            }
        }
        public static string WirelessEnterNetworkPinMessage {
            get {
                return ResourceManager.GetString("WirelessEnterNetworkPinMessage", resourceCulture);
            }
        }
        public static string WirelessErrorConnectingToNetwork {
            get {
                return ResourceManager.GetString("WirelessErrorConnectingToNetwork", resourceCulture);
            }
        }
        public static string WirelessErrorTurningWifiOn {
            get {
                return ResourceManager.GetString("WirelessErrorTurningWifiOn", resourceCulture);
            }
        }
        public static string WirelessNoBrickDetected {
            get {
                return ResourceManager.GetString("WirelessNoBrickDetected", resourceCulture);
            }
        }
        public static string WirelessNoWifiAdapterDetected {
            get {
                return ResourceManager.GetString("WirelessNoWifiAdapterDetected", resourceCulture);
            }
        }
        public static string WirelessRefreshingAccessPointList {
            get {
                return ResourceManager.GetString("WirelessRefreshingAccessPointList", resourceCulture);
            }
        }
        public static string WirelessSearchFailed {
            get {
                return ResourceManager.GetString("WirelessSearchFailed", resourceCulture);
            }
        }
    }
}

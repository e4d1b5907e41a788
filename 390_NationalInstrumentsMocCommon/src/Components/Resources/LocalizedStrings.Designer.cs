namespace NationalInstruments.MocCommon.Components.Resources {
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal class LocalizedStrings {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal LocalizedStrings() {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.MocCommon.Components.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture {
        get {
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }

#region Generated Resource Accessors

    internal static string AddDependenciesDialog_Title {
        get {
            return ResourceManager.GetString("AddDependenciesDialog_Title", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_AdditionallyCreatedItemsHeader {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_AdditionallyCreatedItemsHeader", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_ComponentTypeRadioButtonLabel {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_ComponentTypeRadioButtonLabel", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_ConfigurationNameFieldLabel {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_ConfigurationNameFieldLabel", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_DefaultApplicationComponentName {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_DefaultApplicationComponentName", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_DefaultConfigurationName {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_DefaultConfigurationName", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_DefaultLibraryComponentName {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_DefaultLibraryComponentName", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_DependenciesCheckBoxLabel {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_DependenciesCheckBoxLabel", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_DependenciesCheckBoxText {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_DependenciesCheckBoxText", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_InvalidDefaultConfigurationNameTooltip {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_InvalidDefaultConfigurationNameTooltip", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_InvalidNameTooltip {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_InvalidNameTooltip", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_InvalidRootNamespaceTooltip {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_InvalidRootNamespaceTooltip", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_NameFieldLabel {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_NameFieldLabel", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_NamespaceFieldLabel {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_NamespaceFieldLabel", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_NoComponentSubtypesAvailable {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_NoComponentSubtypesAvailable", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_SubTypeSelectorLabel {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_SubTypeSelectorLabel", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_TargetSelectorLabel {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_TargetSelectorLabel", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_TitleCreateApplication {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_TitleCreateApplication", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_TitleCreateApplicationOrLibrary {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_TitleCreateApplicationOrLibrary", resourceCulture);
        }
    }

    internal static string AddNewComponentDialog_TitleCreateLibrary {
        get {
            return ResourceManager.GetString("AddNewComponentDialog_TitleCreateLibrary", resourceCulture);
        }
    }

    internal static string AddonComponentDistributionMemberContentType_DisplayName {
        get {
            return ResourceManager.GetString("AddonComponentDistributionMemberContentType_DisplayName", resourceCulture);
        }
    }

    internal static string Application_ContextHelp_Header {
        get {
            return ResourceManager.GetString("Application_ContextHelp_Header", resourceCulture);
        }
    }

    internal static string AttachFailedMultipleConnections {
        get {
            return ResourceManager.GetString("AttachFailedMultipleConnections", resourceCulture);
        }
    }

    internal static string BuildCannotAutoIncrementVersionMessage {
        get {
            return ResourceManager.GetString("BuildCannotAutoIncrementVersionMessage", resourceCulture);
        }
    }

    internal static string BuildCannotAutoIncrementVersionTitle {
        get {
            return ResourceManager.GetString("BuildCannotAutoIncrementVersionTitle", resourceCulture);
        }
    }

    internal static string BuildCannotIncludeDependencyWithEvaluationLicense {
        get {
            return ResourceManager.GetString("BuildCannotIncludeDependencyWithEvaluationLicense", resourceCulture);
        }
    }

    internal static string BuildOutputDirectoryDoesNotExist {
        get {
            return ResourceManager.GetString("BuildOutputDirectoryDoesNotExist", resourceCulture);
        }
    }

    internal static string BuildResultsCategoryLabel {
        get {
            return ResourceManager.GetString("BuildResultsCategoryLabel", resourceCulture);
        }
    }

    internal static string BuildTimeErrorExternalFileNameAttribute {
        get {
            return ResourceManager.GetString("BuildTimeErrorExternalFileNameAttribute", resourceCulture);
        }
    }

    internal static string BuiltAppLaunchingDebugging_Cancellation {
        get {
            return ResourceManager.GetString("BuiltAppLaunchingDebugging_Cancellation", resourceCulture);
        }
    }

    internal static string BuiltAppLaunchingDebugging_Message {
        get {
            return ResourceManager.GetString("BuiltAppLaunchingDebugging_Message", resourceCulture);
        }
    }

    internal static string CannotHaveCycleDependenciesAmongComponents {
        get {
            return ResourceManager.GetString("CannotHaveCycleDependenciesAmongComponents", resourceCulture);
        }
    }

    internal static string CannotReadUpgradeFile {
        get {
            return ResourceManager.GetString("CannotReadUpgradeFile", resourceCulture);
        }
    }

    internal static string Commands_AddNewApplicationMenuDisplayName {
        get {
            return ResourceManager.GetString("Commands_AddNewApplicationMenuDisplayName", resourceCulture);
        }
    }

    internal static string Commands_AddNewConfiguration {
        get {
            return ResourceManager.GetString("Commands_AddNewConfiguration", resourceCulture);
        }
    }

    internal static string Commands_AddNewLibraryMenuDisplayName {
        get {
            return ResourceManager.GetString("Commands_AddNewLibraryMenuDisplayName", resourceCulture);
        }
    }

    internal static string Commands_AddNewMenuTitle {
        get {
            return ResourceManager.GetString("Commands_AddNewMenuTitle", resourceCulture);
        }
    }

    internal static string Commands_AddNewNamespace {
        get {
            return ResourceManager.GetString("Commands_AddNewNamespace", resourceCulture);
        }
    }

    internal static string Commands_AlwaysInclude {
        get {
            return ResourceManager.GetString("Commands_AlwaysInclude", resourceCulture);
        }
    }

    internal static string Commands_ApplyFilter {
        get {
            return ResourceManager.GetString("Commands_ApplyFilter", resourceCulture);
        }
    }

    internal static string Commands_Build {
        get {
            return ResourceManager.GetString("Commands_Build", resourceCulture);
        }
    }

    internal static string Commands_BuildGroupName {
        get {
            return ResourceManager.GetString("Commands_BuildGroupName", resourceCulture);
        }
    }

    internal static string Commands_BuildHelperCommand {
        get {
            return ResourceManager.GetString("Commands_BuildHelperCommand", resourceCulture);
        }
    }

    internal static string Commands_BuildInformationGroup {
        get {
            return ResourceManager.GetString("Commands_BuildInformationGroup", resourceCulture);
        }
    }

    internal static string Commands_BuildOptionsGroup {
        get {
            return ResourceManager.GetString("Commands_BuildOptionsGroup", resourceCulture);
        }
    }

    internal static string Commands_BuildOutputDoesNotExist {
        get {
            return ResourceManager.GetString("Commands_BuildOutputDoesNotExist", resourceCulture);
        }
    }

    internal static string Commands_BuildOutputGroupCommand {
        get {
            return ResourceManager.GetString("Commands_BuildOutputGroupCommand", resourceCulture);
        }
    }

    internal static string Commands_BuildPath {
        get {
            return ResourceManager.GetString("Commands_BuildPath", resourceCulture);
        }
    }

    internal static string Commands_ComponentCompany {
        get {
            return ResourceManager.GetString("Commands_ComponentCompany", resourceCulture);
        }
    }

    internal static string Commands_ComponentDescriptionCommand {
        get {
            return ResourceManager.GetString("Commands_ComponentDescriptionCommand", resourceCulture);
        }
    }

    internal static string Commands_ComponentProduct {
        get {
            return ResourceManager.GetString("Commands_ComponentProduct", resourceCulture);
        }
    }

    internal static string Commands_ComponentProtection {
        get {
            return ResourceManager.GetString("Commands_ComponentProtection", resourceCulture);
        }
    }

    internal static string Commands_ComponentProtectionGroup {
        get {
            return ResourceManager.GetString("Commands_ComponentProtectionGroup", resourceCulture);
        }
    }

    internal static string Commands_ComponentSubtypeCommandName {
        get {
            return ResourceManager.GetString("Commands_ComponentSubtypeCommandName", resourceCulture);
        }
    }

    internal static string Commands_ComponentToolsGroup {
        get {
            return ResourceManager.GetString("Commands_ComponentToolsGroup", resourceCulture);
        }
    }

    internal static string Commands_ConditionalDisableSymbolsGroupName {
        get {
            return ResourceManager.GetString("Commands_ConditionalDisableSymbolsGroupName", resourceCulture);
        }
    }

    internal static string Commands_CreateComponentFromItem {
        get {
            return ResourceManager.GetString("Commands_CreateComponentFromItem", resourceCulture);
        }
    }

    internal static string Commands_Debug {
        get {
            return ResourceManager.GetString("Commands_Debug", resourceCulture);
        }
    }

    internal static string Commands_DeleteComponentContent {
        get {
            return ResourceManager.GetString("Commands_DeleteComponentContent", resourceCulture);
        }
    }

    internal static string Commands_DetailsGroup {
        get {
            return ResourceManager.GetString("Commands_DetailsGroup", resourceCulture);
        }
    }

    internal static string Commands_DisplayFullyQualifiedName {
        get {
            return ResourceManager.GetString("Commands_DisplayFullyQualifiedName", resourceCulture);
        }
    }

    internal static string Commands_DuplicateComponentRow {
        get {
            return ResourceManager.GetString("Commands_DuplicateComponentRow", resourceCulture);
        }
    }

    internal static string Commands_DuplicateConfig {
        get {
            return ResourceManager.GetString("Commands_DuplicateConfig", resourceCulture);
        }
    }

    internal static string Commands_EnableComponentDebugging {
        get {
            return ResourceManager.GetString("Commands_EnableComponentDebugging", resourceCulture);
        }
    }

    internal static string Commands_Export {
        get {
            return ResourceManager.GetString("Commands_Export", resourceCulture);
        }
    }

    internal static string Commands_FailedToSetVersionMessage {
        get {
            return ResourceManager.GetString("Commands_FailedToSetVersionMessage", resourceCulture);
        }
    }

    internal static string Commands_IconFileSelectorCommandName {
        get {
            return ResourceManager.GetString("Commands_IconFileSelectorCommandName", resourceCulture);
        }
    }

    internal static string Commands_IconGroup {
        get {
            return ResourceManager.GetString("Commands_IconGroup", resourceCulture);
        }
    }

    internal static string Commands_ImportFile {
        get {
            return ResourceManager.GetString("Commands_ImportFile", resourceCulture);
        }
    }

    internal static string Commands_IsPluginLibrary {
        get {
            return ResourceManager.GetString("Commands_IsPluginLibrary", resourceCulture);
        }
    }

    internal static string Commands_LocateBuildDirectoryCommand {
        get {
            return ResourceManager.GetString("Commands_LocateBuildDirectoryCommand", resourceCulture);
        }
    }

    internal static string Commands_MajorHelperCommand {
        get {
            return ResourceManager.GetString("Commands_MajorHelperCommand", resourceCulture);
        }
    }

    internal static string Commands_MinorHelperCommand {
        get {
            return ResourceManager.GetString("Commands_MinorHelperCommand", resourceCulture);
        }
    }

    internal static string Commands_NamespacePropertiesGroupName {
        get {
            return ResourceManager.GetString("Commands_NamespacePropertiesGroupName", resourceCulture);
        }
    }

    internal static string Commands_NewFileGroup {
        get {
            return ResourceManager.GetString("Commands_NewFileGroup", resourceCulture);
        }
    }

    internal static string Commands_PaletteFileEdit {
        get {
            return ResourceManager.GetString("Commands_PaletteFileEdit", resourceCulture);
        }
    }

    internal static string Commands_PaletteFileName {
        get {
            return ResourceManager.GetString("Commands_PaletteFileName", resourceCulture);
        }
    }

    internal static string Commands_PaletteFileOperation {
        get {
            return ResourceManager.GetString("Commands_PaletteFileOperation", resourceCulture);
        }
    }

    internal static string Commands_PaletteFileRemove {
        get {
            return ResourceManager.GetString("Commands_PaletteFileRemove", resourceCulture);
        }
    }

    internal static string Commands_PaletteGroup {
        get {
            return ResourceManager.GetString("Commands_PaletteGroup", resourceCulture);
        }
    }

    internal static string Commands_RemoveDistributionContent {
        get {
            return ResourceManager.GetString("Commands_RemoveDistributionContent", resourceCulture);
        }
    }

    internal static string Commands_RenameComponentRow {
        get {
            return ResourceManager.GetString("Commands_RenameComponentRow", resourceCulture);
        }
    }

    internal static string Commands_RevisionHelperCommand {
        get {
            return ResourceManager.GetString("Commands_RevisionHelperCommand", resourceCulture);
        }
    }

    internal static string Commands_Run {
        get {
            return ResourceManager.GetString("Commands_Run", resourceCulture);
        }
    }

    internal static string Commands_SelectIconFileFromDiskCommandName {
        get {
            return ResourceManager.GetString("Commands_SelectIconFileFromDiskCommandName", resourceCulture);
        }
    }

    internal static string Commands_TopLevel {
        get {
            return ResourceManager.GetString("Commands_TopLevel", resourceCulture);
        }
    }

    internal static string Commands_VersionDetailsGroup {
        get {
            return ResourceManager.GetString("Commands_VersionDetailsGroup", resourceCulture);
        }
    }

    internal static string CompileResultsCategoryLabel {
        get {
            return ResourceManager.GetString("CompileResultsCategoryLabel", resourceCulture);
        }
    }

    internal static string CompilerSymbolTable_DuplicateFixedSymbolNameNotAllowed {
        get {
            return ResourceManager.GetString("CompilerSymbolTable_DuplicateFixedSymbolNameNotAllowed", resourceCulture);
        }
    }

    internal static string CompilerSymbolTable_DuplicateUserDefinedSymbolNameNotAllowed {
        get {
            return ResourceManager.GetString("CompilerSymbolTable_DuplicateUserDefinedSymbolNameNotAllowed", resourceCulture);
        }
    }

    internal static string CompilerSymbolTable_InvalidCharsInSymbolName {
        get {
            return ResourceManager.GetString("CompilerSymbolTable_InvalidCharsInSymbolName", resourceCulture);
        }
    }

    internal static string CompilerSymbolTable_InvalidCharsInSymbolValue {
        get {
            return ResourceManager.GetString("CompilerSymbolTable_InvalidCharsInSymbolValue", resourceCulture);
        }
    }

    internal static string CompilerSymbolTable_InvalidSymbolCaption {
        get {
            return ResourceManager.GetString("CompilerSymbolTable_InvalidSymbolCaption", resourceCulture);
        }
    }

    internal static string ComponentBaseType_Application {
        get {
            return ResourceManager.GetString("ComponentBaseType_Application", resourceCulture);
        }
    }

    internal static string ComponentBaseType_Library {
        get {
            return ResourceManager.GetString("ComponentBaseType_Library", resourceCulture);
        }
    }

    internal static string ComponentBuild_ProjectMustBeSaved {
        get {
            return ResourceManager.GetString("ComponentBuild_ProjectMustBeSaved", resourceCulture);
        }
    }

    internal static string ComponentCommands_RemoveComponentConfiguration {
        get {
            return ResourceManager.GetString("ComponentCommands_RemoveComponentConfiguration", resourceCulture);
        }
    }

        internal static string ComponentCompileFile_InvalidPathName {
            get {
                return ResourceManager.GetString("ComponentCompileFile_InvalidPathName", resourceCulture);
            }
        }
        
        internal static string ComponentCompileFile_PathNameTooLong {
            get {
                return ResourceManager.GetString("ComponentCompileFile_PathNameTooLong", resourceCulture);
            }
        }
        
        internal static string ComponentCompileFile_ReadOnlyError {
            get {
                return ResourceManager.GetString("ComponentCompileFile_ReadOnlyError", resourceCulture);
            }
        }

        internal static string ComponentConfiguration_AssociatedPaletteConfigurationGroup {
            get {
                return ResourceManager.GetString("ComponentConfiguration_AssociatedPaletteConfigurationGroup", resourceCulture);
            }
        }

    internal static string ComponentDefinition_DefaultDocumentName {
        get {
            return ResourceManager.GetString("ComponentDefinition_DefaultDocumentName", resourceCulture);
        }
    }

    internal static string ComponentDefinition_InitialConfigurationName {
        get {
            return ResourceManager.GetString("ComponentDefinition_InitialConfigurationName", resourceCulture);
        }
    }

    internal static string ComponentDependencyNameAttribute {
        get {
            return ResourceManager.GetString("ComponentDependencyNameAttribute", resourceCulture);
        }
    }

    internal static string ComponentDocument_AddExistingPaletteFile {
        get {
            return ResourceManager.GetString("ComponentDocument_AddExistingPaletteFile", resourceCulture);
        }
    }

    internal static string ComponentDocumentCannotDebugMultipleTimes {
        get {
            return ResourceManager.GetString("ComponentDocumentCannotDebugMultipleTimes", resourceCulture);
        }
    }

    internal static string ComponentDocument_CannotDragFolder {
        get {
            return ResourceManager.GetString("ComponentDocument_CannotDragFolder", resourceCulture);
        }
    }

    internal static string ComponentDocument_CannotDragFromWindowsExplorer {
        get {
            return ResourceManager.GetString("ComponentDocument_CannotDragFromWindowsExplorer", resourceCulture);
        }
    }

    internal static string ComponentDocument_CannotDragNamespace {
        get {
            return ResourceManager.GetString("ComponentDocument_CannotDragNamespace", resourceCulture);
        }
    }

    internal static string ComponentDocument_CannotDragParentToChild {
        get {
            return ResourceManager.GetString("ComponentDocument_CannotDragParentToChild", resourceCulture);
        }
    }

    internal static string ComponentDocument_CannotImportToNewUnsavedComponentProject {
        get {
            return ResourceManager.GetString("ComponentDocument_CannotImportToNewUnsavedComponentProject", resourceCulture);
        }
    }

    internal static string ComponentDocument_CantRefactorDeletedFiles {
        get {
            return ResourceManager.GetString("ComponentDocument_CantRefactorDeletedFiles", resourceCulture);
        }
    }

    internal static string ComponentDocument_CantRefactorWhenDependencyIsRunningPrompt {
        get {
            return ResourceManager.GetString("ComponentDocument_CantRefactorWhenDependencyIsRunningPrompt", resourceCulture);
        }
    }

    internal static string ComponentDocument_CantRefactorWhenDependencyIsRunningPromptTitle {
        get {
            return ResourceManager.GetString("ComponentDocument_CantRefactorWhenDependencyIsRunningPromptTitle", resourceCulture);
        }
    }

    internal static string ComponentDocument_ComponentDiagram {
        get {
            return ResourceManager.GetString("ComponentDocument_ComponentDiagram", resourceCulture);
        }
    }

    internal static string ComponentDocument_CreatePaletteLabel {
        get {
            return ResourceManager.GetString("ComponentDocument_CreatePaletteLabel", resourceCulture);
        }
    }

    internal static string ComponentDocument_DefaultNamespaceName {
        get {
            return ResourceManager.GetString("ComponentDocument_DefaultNamespaceName", resourceCulture);
        }
    }

    internal static string ComponentDocument_DeletePalettePrompt {
        get {
            return ResourceManager.GetString("ComponentDocument_DeletePalettePrompt", resourceCulture);
        }
    }

    internal static string ComponentDocument_DeletePalettePromptTitle {
        get {
            return ResourceManager.GetString("ComponentDocument_DeletePalettePromptTitle", resourceCulture);
        }
    }

    internal static string ComponentDocument_DraggingIntraComponentEditor {
        get {
            return ResourceManager.GetString("ComponentDocument_DraggingIntraComponentEditor", resourceCulture);
        }
    }

    internal static string ComponentDocument_DraggingLinkedFileToComponent {
        get {
            return ResourceManager.GetString("ComponentDocument_DraggingLinkedFileToComponent", resourceCulture);
        }
    }

    internal static string ComponentDocument_DraggingUnsavedFileToComponent {
        get {
            return ResourceManager.GetString("ComponentDocument_DraggingUnsavedFileToComponent", resourceCulture);
        }
    }

    internal static string ComponentDocument_ErrorDialogTitleImportError {
        get {
            return ResourceManager.GetString("ComponentDocument_ErrorDialogTitleImportError", resourceCulture);
        }
    }

    internal static string ComponentDocument_ErrorMessageFileNotFound {
        get {
            return ResourceManager.GetString("ComponentDocument_ErrorMessageFileNotFound", resourceCulture);
        }
    }

    internal static string ComponentDocument_InvalidCharsInConfiguration {
        get {
            return ResourceManager.GetString("ComponentDocument_InvalidCharsInConfiguration", resourceCulture);
        }
    }

    internal static string ComponentDocument_ItemCannotBePlaced {
        get {
            return ResourceManager.GetString("ComponentDocument_ItemCannotBePlaced", resourceCulture);
        }
    }

    internal static string ComponentDocument_RefactoringPrompt {
        get {
            return ResourceManager.GetString("ComponentDocument_RefactoringPrompt", resourceCulture);
        }
    }

    internal static string ComponentDocument_RefactoringPrompt_NoButtonLabel {
        get {
            return ResourceManager.GetString("ComponentDocument_RefactoringPrompt_NoButtonLabel", resourceCulture);
        }
    }

    internal static string ComponentDocument_RefactoringPrompt_YesButtonLabel {
        get {
            return ResourceManager.GetString("ComponentDocument_RefactoringPrompt_YesButtonLabel", resourceCulture);
        }
    }

    internal static string ComponentDocument_RefactoringPromptTitle {
        get {
            return ResourceManager.GetString("ComponentDocument_RefactoringPromptTitle", resourceCulture);
        }
    }

    internal static string ComponentDocument_RenameNamespaceAndUpdateReferencesPrompt {
        get {
            return ResourceManager.GetString("ComponentDocument_RenameNamespaceAndUpdateReferencesPrompt", resourceCulture);
        }
    }

    internal static string ComponentDocument_RenameNamespaceAndUpdateReferencesTitle {
        get {
            return ResourceManager.GetString("ComponentDocument_RenameNamespaceAndUpdateReferencesTitle", resourceCulture);
        }
    }

    internal static string ComponentDocumentEditControl_ComponentClipboardFormatDisplayName {
        get {
            return ResourceManager.GetString("ComponentDocumentEditControl_ComponentClipboardFormatDisplayName", resourceCulture);
        }
    }

    internal static string ComponentEditor_ComponentDependencyMustBeInLibraryOrSameComponentAsCaller {
        get {
            return ResourceManager.GetString("ComponentEditor_ComponentDependencyMustBeInLibraryOrSameComponentAsCaller", resourceCulture);
        }
    }

    internal static string ComponentEditor_ComponentDependencyNotExported {
        get {
            return ResourceManager.GetString("ComponentEditor_ComponentDependencyNotExported", resourceCulture);
        }
    }

    internal static string ComponentEditor_ConfigurationSectinonExpandCollapaseDetailText {
        get {
            return ResourceManager.GetString("ComponentEditor_ConfigurationSectinonExpandCollapaseDetailText", resourceCulture);
        }
    }

    internal static string ComponentEditor_ContentsHeaderLabel_Application {
        get {
            return ResourceManager.GetString("ComponentEditor_ContentsHeaderLabel_Application", resourceCulture);
        }
    }

    internal static string ComponentEditor_ContentsHeaderLabel_Library {
        get {
            return ResourceManager.GetString("ComponentEditor_ContentsHeaderLabel_Library", resourceCulture);
        }
    }

    internal static string ComponentEditor_DeleteFiles {
        get {
            return ResourceManager.GetString("ComponentEditor_DeleteFiles", resourceCulture);
        }
    }

    internal static string ComponentEditor_GlobalNamespaceDisplayName {
        get {
            return ResourceManager.GetString("ComponentEditor_GlobalNamespaceDisplayName", resourceCulture);
        }
    }

    internal static string ComponentEditorOptionsControl_DisplayName {
        get {
            return ResourceManager.GetString("ComponentEditorOptionsControl_DisplayName", resourceCulture);
        }
    }

    internal static string ComponentItem_ConfigurationHeader_Name {
        get {
            return ResourceManager.GetString("ComponentItem_ConfigurationHeader_Name", resourceCulture);
        }
    }

    internal static string ComponentItem_ConfigurationHeader_NamespaceType {
        get {
            return ResourceManager.GetString("ComponentItem_ConfigurationHeader_NamespaceType", resourceCulture);
        }
    }

    internal static string ComponentItem_ConfigurationHeader_SupportFileType {
        get {
            return ResourceManager.GetString("ComponentItem_ConfigurationHeader_SupportFileType", resourceCulture);
        }
    }

    internal static string ComponentItem_ConfigurationHeader_Type {
        get {
            return ResourceManager.GetString("ComponentItem_ConfigurationHeader_Type", resourceCulture);
        }
    }

    internal static string ComponentItem_UnknownSubtype {
        get {
            return ResourceManager.GetString("ComponentItem_UnknownSubtype", resourceCulture);
        }
    }

    internal static string ComponentMemberUnsupportedErrorAnnotation {
        get {
            return ResourceManager.GetString("ComponentMemberUnsupportedErrorAnnotation", resourceCulture);
        }
    }

    internal static string ComponentSctToolBar_AlwaysIncludeFilterButtonLabelTitle {
        get {
            return ResourceManager.GetString("ComponentSctToolBar_AlwaysIncludeFilterButtonLabelTitle", resourceCulture);
        }
    }

    internal static string ComponentSctToolBar_ClearAllFilterOptions {
        get {
            return ResourceManager.GetString("ComponentSctToolBar_ClearAllFilterOptions", resourceCulture);
        }
    }

    internal static string ComponentSctToolBar_ClearFilter {
        get {
            return ResourceManager.GetString("ComponentSctToolBar_ClearFilter", resourceCulture);
        }
    }

    internal static string ComponentSctToolBar_ExportFilterButtonLabelTitle {
        get {
            return ResourceManager.GetString("ComponentSctToolBar_ExportFilterButtonLabelTitle", resourceCulture);
        }
    }

    internal static string ComponentSctToolBar_FilterButtonLabelFormat {
        get {
            return ResourceManager.GetString("ComponentSctToolBar_FilterButtonLabelFormat", resourceCulture);
        }
    }

    internal static string ComponentSctToolBar_ShowAlwaysIncluded {
        get {
            return ResourceManager.GetString("ComponentSctToolBar_ShowAlwaysIncluded", resourceCulture);
        }
    }

    internal static string ComponentSctToolBar_ShowDoesNotExport {
        get {
            return ResourceManager.GetString("ComponentSctToolBar_ShowDoesNotExport", resourceCulture);
        }
    }

    internal static string ComponentSctToolBar_ShowExports {
        get {
            return ResourceManager.GetString("ComponentSctToolBar_ShowExports", resourceCulture);
        }
    }

    internal static string ComponentSctToolBar_ShowNotAlwaysIncluded {
        get {
            return ResourceManager.GetString("ComponentSctToolBar_ShowNotAlwaysIncluded", resourceCulture);
        }
    }

    internal static string ComponentSctToolBar_ShowNotApplicable {
        get {
            return ResourceManager.GetString("ComponentSctToolBar_ShowNotApplicable", resourceCulture);
        }
    }

    internal static string ComponentSctToolBar_ShowNotTopLevelVI {
        get {
            return ResourceManager.GetString("ComponentSctToolBar_ShowNotTopLevelVI", resourceCulture);
        }
    }

    internal static string ComponentSctToolBar_ShowTopLevelVI {
        get {
            return ResourceManager.GetString("ComponentSctToolBar_ShowTopLevelVI", resourceCulture);
        }
    }

    internal static string ComponentSctToolBar_TopLevelFilterButtonLabelTitle {
        get {
            return ResourceManager.GetString("ComponentSctToolBar_TopLevelFilterButtonLabelTitle", resourceCulture);
        }
    }

    internal static string ComponentSourceTable_AlwaysIncludeColumnHeader {
        get {
            return ResourceManager.GetString("ComponentSourceTable_AlwaysIncludeColumnHeader", resourceCulture);
        }
    }

    internal static string ComponentSourceTable_ExportColumnHeader {
        get {
            return ResourceManager.GetString("ComponentSourceTable_ExportColumnHeader", resourceCulture);
        }
    }

    internal static string ComponentSourceTable_FilesColumnHeader {
        get {
            return ResourceManager.GetString("ComponentSourceTable_FilesColumnHeader", resourceCulture);
        }
    }

    internal static string ComponentSourceTable_TopLevelColumnHeader {
        get {
            return ResourceManager.GetString("ComponentSourceTable_TopLevelColumnHeader", resourceCulture);
        }
    }

    internal static string CreateDistributionLabel {
        get {
            return ResourceManager.GetString("CreateDistributionLabel", resourceCulture);
        }
    }

    internal static string CreatePaletteFileOptionsDialog_PaletteTypeSelector {
        get {
            return ResourceManager.GetString("CreatePaletteFileOptionsDialog_PaletteTypeSelector", resourceCulture);
        }
    }

    internal static string CreatePaletteFileOptionsDialog_Title {
        get {
            return ResourceManager.GetString("CreatePaletteFileOptionsDialog_Title", resourceCulture);
        }
    }

    internal static string DebugCommandExceptionDialogCaption {
        get {
            return ResourceManager.GetString("DebugCommandExceptionDialogCaption", resourceCulture);
        }
    }

    internal static string DebugFailedApplicationFailedToLoad {
        get {
            return ResourceManager.GetString("DebugFailedApplicationFailedToLoad", resourceCulture);
        }
    }

    internal static string DebugFailedApplicationNotFound {
        get {
            return ResourceManager.GetString("DebugFailedApplicationNotFound", resourceCulture);
        }
    }

    internal static string DefaultIconFile {
        get {
            return ResourceManager.GetString("DefaultIconFile", resourceCulture);
        }
    }

    internal static string Dependee {
        get {
            return ResourceManager.GetString("Dependee", resourceCulture);
        }
    }

    internal static string Depender {
        get {
            return ResourceManager.GetString("Depender", resourceCulture);
        }
    }

    internal static string DirectoryDistributionOutputType_DisplayName {
        get {
            return ResourceManager.GetString("DirectoryDistributionOutputType_DisplayName", resourceCulture);
        }
    }

    internal static string DistributionBuildCommand_BrokenBuild_InfoTipTitle {
        get {
            return ResourceManager.GetString("DistributionBuildCommand_BrokenBuild_InfoTipTitle", resourceCulture);
        }
    }

    internal static string DistributionBuildCommand_Build_InfoTipTitle {
        get {
            return ResourceManager.GetString("DistributionBuildCommand_Build_InfoTipTitle", resourceCulture);
        }
    }

    internal static string DistributionBuildCommand_BuildInProgress_InfoTipTitle {
        get {
            return ResourceManager.GetString("DistributionBuildCommand_BuildInProgress_InfoTipTitle", resourceCulture);
        }
    }

    internal static string DistributionBuildHelpers_Prefix {
        get {
            return ResourceManager.GetString("DistributionBuildHelpers_Prefix", resourceCulture);
        }
    }

    internal static string DistributionCommands_BuildTargetSelectorLabel {
        get {
            return ResourceManager.GetString("DistributionCommands_BuildTargetSelectorLabel", resourceCulture);
        }
    }

    internal static string DistributionCommands_BuildTargetSelectorSelectATargetChoiceLabel {
        get {
            return ResourceManager.GetString("DistributionCommands_BuildTargetSelectorSelectATargetChoiceLabel", resourceCulture);
        }
    }

    internal static string DistributionCommands_GetPromptForStorageNameOptions_EULADocuments {
        get {
            return ResourceManager.GetString("DistributionCommands_GetPromptForStorageNameOptions_EULADocuments", resourceCulture);
        }
    }

    internal static string DistributionDependency_Maintainer {
        get {
            return ResourceManager.GetString("DistributionDependency_Maintainer", resourceCulture);
        }
    }

    internal static string DistributionDependency_PackageName {
        get {
            return ResourceManager.GetString("DistributionDependency_PackageName", resourceCulture);
        }
    }

    internal static string DistributionDocument_AddButtonNoTargetSelectedMessageBoxText {
        get {
            return ResourceManager.GetString("DistributionDocument_AddButtonNoTargetSelectedMessageBoxText", resourceCulture);
        }
    }

    internal static string DistributionDocument_AddDependenciesCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_AddDependenciesCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_AddDialogBrowseButton {
        get {
            return ResourceManager.GetString("DistributionDocument_AddDialogBrowseButton", resourceCulture);
        }
    }

    internal static string DistributionDocument_AddEulas {
        get {
            return ResourceManager.GetString("DistributionDocument_AddEulas", resourceCulture);
        }
    }

    internal static string DistributionDocument_AddEulas_AttemptToAddExistingMemberErrorMessage {
        get {
            return ResourceManager.GetString("DistributionDocument_AddEulas_AttemptToAddExistingMemberErrorMessage", resourceCulture);
        }
    }

    internal static string DistributionDocument_AddFileCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_AddFileCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_AddFilesDialogTitle {
        get {
            return ResourceManager.GetString("DistributionDocument_AddFilesDialogTitle", resourceCulture);
        }
    }

    internal static string DistributionDocument_AddNewDistributionItemToolTip {
        get {
            return ResourceManager.GetString("DistributionDocument_AddNewDistributionItemToolTip", resourceCulture);
        }
    }

    internal static string DistributionDocument_AllHardwareIdWarning {
        get {
            return ResourceManager.GetString("DistributionDocument_AllHardwareIdWarning", resourceCulture);
        }
    }

    internal static string DistributionDocument_AllHardwareNameWarning {
        get {
            return ResourceManager.GetString("DistributionDocument_AllHardwareNameWarning", resourceCulture);
        }
    }

    internal static string DistributionDocument_ApplicationInDistributionAsLibrary {
        get {
            return ResourceManager.GetString("DistributionDocument_ApplicationInDistributionAsLibrary", resourceCulture);
        }
    }

    internal static string DistributionDocument_BadUNCPath {
        get {
            return ResourceManager.GetString("DistributionDocument_BadUNCPath", resourceCulture);
        }
    }

    internal static string DistributionDocument_BinaryDistributionsRequireAtLeastOneBuildableComponent {
        get {
            return ResourceManager.GetString("DistributionDocument_BinaryDistributionsRequireAtLeastOneBuildableComponent", resourceCulture);
        }
    }

    internal static string DistributionDocument_BinaryDistributionsRequireOnlyOneBuildableComponent {
        get {
            return ResourceManager.GetString("DistributionDocument_BinaryDistributionsRequireOnlyOneBuildableComponent", resourceCulture);
        }
    }

    internal static string DistributionDocument_BuildDistribution {
        get {
            return ResourceManager.GetString("DistributionDocument_BuildDistribution", resourceCulture);
        }
    }

    internal static string DistributionDocument_BuildError_EmptyCompany {
        get {
            return ResourceManager.GetString("DistributionDocument_BuildError_EmptyCompany", resourceCulture);
        }
    }

    internal static string DistributionDocument_BuildError_EmptyProduct {
        get {
            return ResourceManager.GetString("DistributionDocument_BuildError_EmptyProduct", resourceCulture);
        }
    }

    internal static string DistributionDocument_BuildError_OutputDirectoryEmpty {
        get {
            return ResourceManager.GetString("DistributionDocument_BuildError_OutputDirectoryEmpty", resourceCulture);
        }
    }

    internal static string DistributionDocument_BuildNoTargetSelectedMessageBoxText {
        get {
            return ResourceManager.GetString("DistributionDocument_BuildNoTargetSelectedMessageBoxText", resourceCulture);
        }
    }

    internal static string DistributionDocument_BuildProjectMustBeSavedWarning {
        get {
            return ResourceManager.GetString("DistributionDocument_BuildProjectMustBeSavedWarning", resourceCulture);
        }
    }

    internal static string DistributionDocument_BuildTargetNotSupported {
        get {
            return ResourceManager.GetString("DistributionDocument_BuildTargetNotSupported", resourceCulture);
        }
    }

    internal static string DistributionDocument_BuildTargetRequired_Title {
        get {
            return ResourceManager.GetString("DistributionDocument_BuildTargetRequired_Title", resourceCulture);
        }
    }

    internal static string DistributionDocument_BusIdCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_BusIdCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_CannotAddFileType {
        get {
            return ResourceManager.GetString("DistributionDocument_CannotAddFileType", resourceCulture);
        }
    }

    internal static string DistributionDocument_CannotBuildMemberIntoAddonError {
        get {
            return ResourceManager.GetString("DistributionDocument_CannotBuildMemberIntoAddonError", resourceCulture);
        }
    }

    internal static string DistributionDocument_CaptureDependenciesCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_CaptureDependenciesCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_CategoryCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_CategoryCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_ContentsTitle {
        get {
            return ResourceManager.GetString("DistributionDocument_ContentsTitle", resourceCulture);
        }
    }

    internal static string DistributionDocument_DefaultFileName {
        get {
            return ResourceManager.GetString("DistributionDocument_DefaultFileName", resourceCulture);
        }
    }

    internal static string DistributionDocument_DependenciesTitle {
        get {
            return ResourceManager.GetString("DistributionDocument_DependenciesTitle", resourceCulture);
        }
    }

    internal static string DistributionDocument_DependencyRequirementType {
        get {
            return ResourceManager.GetString("DistributionDocument_DependencyRequirementType", resourceCulture);
        }
    }

    internal static string DistributionDocument_DescriptionCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DescriptionCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DisplayName {
        get {
            return ResourceManager.GetString("DistributionDocument_DisplayName", resourceCulture);
        }
    }

    internal static string DistributionDocument_DisplayNameCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DisplayNameCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionAddFeedCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionAddFeedCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionAddonDetailsGroupCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionAddonDetailsGroupCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionAutoIncrementOnBuildCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionAutoIncrementOnBuildCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionBuildGroupCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionBuildGroupCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionBuildPathCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionBuildPathCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionBuildTypeCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionBuildTypeCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionClipboardFormatDisplayName {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionClipboardFormatDisplayName", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionCompanyCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionCompanyCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionContentTypeCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionContentTypeCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionDependencyIncluded {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionDependencyIncluded", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionDependencyInfoGroupCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionDependencyInfoGroupCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionDiagram {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionDiagram", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionFeedLocationCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionFeedLocationCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionFeedsGroupCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionFeedsGroupCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionItemExportedToLabVIEW {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionItemExportedToLabVIEW", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionItemNotExportedToLabVIEW {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionItemNotExportedToLabVIEW", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionMemberInfoGroupCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionMemberInfoGroupCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionNameCannotStartWithDash {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionNameCannotStartWithDash", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionProductCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionProductCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionSetIsStoreProductCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionSetIsStoreProductCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DistributionVersionCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_DistributionVersionCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_DragTargetSuggestion {
        get {
            return ResourceManager.GetString("DistributionDocument_DragTargetSuggestion", resourceCulture);
        }
    }

    internal static string DistributionDocument_EmptyFeedLocation {
        get {
            return ResourceManager.GetString("DistributionDocument_EmptyFeedLocation", resourceCulture);
        }
    }

    internal static string DistributionDocument_ErrorAddonInstallDestinationNotAddons_Build {
        get {
            return ResourceManager.GetString("DistributionDocument_ErrorAddonInstallDestinationNotAddons_Build", resourceCulture);
        }
    }

    internal static string DistributionDocument_ErrorAddonInstallDestinationNotAddons_FilesTable {
        get {
            return ResourceManager.GetString("DistributionDocument_ErrorAddonInstallDestinationNotAddons_FilesTable", resourceCulture);
        }
    }

    internal static string DistributionDocument_ErrorBuildingComponent {
        get {
            return ResourceManager.GetString("DistributionDocument_ErrorBuildingComponent", resourceCulture);
        }
    }

    internal static string DistributionDocument_ErrorBuildingMember {
        get {
            return ResourceManager.GetString("DistributionDocument_ErrorBuildingMember", resourceCulture);
        }
    }

    internal static string DistributionDocument_ErrorBuildingMember_UnsupportedTargetPlatform {
        get {
            return ResourceManager.GetString("DistributionDocument_ErrorBuildingMember_UnsupportedTargetPlatform", resourceCulture);
        }
    }

    internal static string DistributionDocument_ErrorCreatingOutputDirectory {
        get {
            return ResourceManager.GetString("DistributionDocument_ErrorCreatingOutputDirectory", resourceCulture);
        }
    }

    internal static string DistributionDocument_ErrorCreatingPalette {
        get {
            return ResourceManager.GetString("DistributionDocument_ErrorCreatingPalette", resourceCulture);
        }
    }

    internal static string DistributionDocument_ErrorFromVELLEVIA {
        get {
            return ResourceManager.GetString("DistributionDocument_ErrorFromVELLEVIA", resourceCulture);
        }
    }

    internal static string DistributionDocument_ErrorFromVelleviaDeploymentCreation {
        get {
            return ResourceManager.GetString("DistributionDocument_ErrorFromVelleviaDeploymentCreation", resourceCulture);
        }
    }

    internal static string DistributionDocument_ErrorFromVelleviaFeedCreation {
        get {
            return ResourceManager.GetString("DistributionDocument_ErrorFromVelleviaFeedCreation", resourceCulture);
        }
    }

    internal static string DistributionDocument_ErrorLoadingEnvoy {
        get {
            return ResourceManager.GetString("DistributionDocument_ErrorLoadingEnvoy", resourceCulture);
        }
    }

    internal static string DistributionDocument_ErrorResolvingExternalFile {
        get {
            return ResourceManager.GetString("DistributionDocument_ErrorResolvingExternalFile", resourceCulture);
        }
    }

    internal static string DistributionDocument_FeedLocationCannotBeSameAsOutputDirectory {
        get {
            return ResourceManager.GetString("DistributionDocument_FeedLocationCannotBeSameAsOutputDirectory", resourceCulture);
        }
    }

    internal static string DistributionDocument_FeedLocationError {
        get {
            return ResourceManager.GetString("DistributionDocument_FeedLocationError", resourceCulture);
        }
    }

    internal static string DistributionDocument_FilesMembersTitle {
        get {
            return ResourceManager.GetString("DistributionDocument_FilesMembersTitle", resourceCulture);
        }
    }

    internal static string DistributionDocument_FilesTable_Rebuild {
        get {
            return ResourceManager.GetString("DistributionDocument_FilesTable_Rebuild", resourceCulture);
        }
    }

    internal static string DistributionDocument_FilesTable_Source {
        get {
            return ResourceManager.GetString("DistributionDocument_FilesTable_Source", resourceCulture);
        }
    }

    internal static string DistributionDocument_HardwareIdOrNameWarning {
        get {
            return ResourceManager.GetString("DistributionDocument_HardwareIdOrNameWarning", resourceCulture);
        }
    }

    internal static string DistributionDocument_HardwareSupportHardwareIdCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_HardwareSupportHardwareIdCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_HomepageCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_HomepageCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_HomepageCommandWithOptionalQualifier {
        get {
            return ResourceManager.GetString("DistributionDocument_HomepageCommandWithOptionalQualifier", resourceCulture);
        }
    }

    internal static string DistributionDocument_IllegalCharacters {
        get {
            return ResourceManager.GetString("DistributionDocument_IllegalCharacters", resourceCulture);
        }
    }

    internal static string DistributionDocument_IncludeDependenciesCheckboxLabel {
        get {
            return ResourceManager.GetString("DistributionDocument_IncludeDependenciesCheckboxLabel", resourceCulture);
        }
    }

    internal static string DistributionDocument_InformationTitle {
        get {
            return ResourceManager.GetString("DistributionDocument_InformationTitle", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidCharsInFeedLocation {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidCharsInFeedLocation", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidComponentSubType {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidComponentSubType", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidDependencyItemError {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidDependencyItemError", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidOutputDirectory_Title {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidOutputDirectory_Title", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidPackageNameFormat_Custom {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidPackageNameFormat_Custom", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidPathCharactersInCompany {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidPathCharactersInCompany", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidPathCharactersInDistributionName {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidPathCharactersInDistributionName", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidPathCharactersInOutputDirectory {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidPathCharactersInOutputDirectory", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidPathCharactersInProduct {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidPathCharactersInProduct", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidPathFormat {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidPathFormat", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidRelativeFeedLocation {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidRelativeFeedLocation", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidRelativeLocation {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidRelativeLocation", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidRelativeOutputDirectory {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidRelativeOutputDirectory", resourceCulture);
        }
    }

    internal static string DistributionDocument_InvalidVersionError {
        get {
            return ResourceManager.GetString("DistributionDocument_InvalidVersionError", resourceCulture);
        }
    }

    internal static string DistributionDocument_ItemCannotBePlaced {
        get {
            return ResourceManager.GetString("DistributionDocument_ItemCannotBePlaced", resourceCulture);
        }
    }

    internal static string DistributionDocument_MaintainerEmailCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_MaintainerEmailCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_MaintainerNameCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_MaintainerNameCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_MemberContentTypeCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_MemberContentTypeCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_MenuDisplayName {
        get {
            return ResourceManager.GetString("DistributionDocument_MenuDisplayName", resourceCulture);
        }
    }

    internal static string DistributionDocument_MissingSourceDirectory {
        get {
            return ResourceManager.GetString("DistributionDocument_MissingSourceDirectory", resourceCulture);
        }
    }

    internal static string DistributionDocument_ModelIdCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_ModelIdCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_ModelNameCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_ModelNameCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_NameConflict {
        get {
            return ResourceManager.GetString("DistributionDocument_NameConflict", resourceCulture);
        }
    }

    internal static string DistributionDocument_NamePreviewCompanyPlaceholder {
        get {
            return ResourceManager.GetString("DistributionDocument_NamePreviewCompanyPlaceholder", resourceCulture);
        }
    }

    internal static string DistributionDocument_NamePreviewProductPlaceholder {
        get {
            return ResourceManager.GetString("DistributionDocument_NamePreviewProductPlaceholder", resourceCulture);
        }
    }

    internal static string DistributionDocument_NIPackageGroupCommandName {
        get {
            return ResourceManager.GetString("DistributionDocument_NIPackageGroupCommandName", resourceCulture);
        }
    }

    internal static string DistributionDocument_VelleviaAuthorError {
        get {
            return ResourceManager.GetString("DistributionDocument_VelleviaAuthorError", resourceCulture);
        }
    }

    internal static string DistributionDocument_VelleviaExecutableNotFound {
        get {
            return ResourceManager.GetString("DistributionDocument_VelleviaExecutableNotFound", resourceCulture);
        }
    }

    internal static string DistributionDocument_VelleviaNotInstalled {
        get {
            return ResourceManager.GetString("DistributionDocument_VelleviaNotInstalled", resourceCulture);
        }
    }

    internal static string DistributionDocument_OutputDirectoryContainsFiles {
        get {
            return ResourceManager.GetString("DistributionDocument_OutputDirectoryContainsFiles", resourceCulture);
        }
    }

    internal static string DistributionDocument_OutputTypeDoesNotSupportEula {
        get {
            return ResourceManager.GetString("DistributionDocument_OutputTypeDoesNotSupportEula", resourceCulture);
        }
    }

    internal static string DistributionDocument_PackageNamePreview {
        get {
            return ResourceManager.GetString("DistributionDocument_PackageNamePreview", resourceCulture);
        }
    }

    internal static string DistributionDocument_ProvidesCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_ProvidesCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_RecaptureDependenciesButton {
        get {
            return ResourceManager.GetString("DistributionDocument_RecaptureDependenciesButton", resourceCulture);
        }
    }

    internal static string DistributionDocument_RelativeFilePackageCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_RelativeFilePackageCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_RenamePackageWarning_DoNotRenameButtonText {
        get {
            return ResourceManager.GetString("DistributionDocument_RenamePackageWarning_DoNotRenameButtonText", resourceCulture);
        }
    }

    internal static string DistributionDocument_RenamePackageWarning_RenameButtonText {
        get {
            return ResourceManager.GetString("DistributionDocument_RenamePackageWarning_RenameButtonText", resourceCulture);
        }
    }

    internal static string DistributionDocument_RenamePackageWarningMessage_Format {
        get {
            return ResourceManager.GetString("DistributionDocument_RenamePackageWarningMessage_Format", resourceCulture);
        }
    }

    internal static string DistributionDocument_RenamePackageWarningTitle {
        get {
            return ResourceManager.GetString("DistributionDocument_RenamePackageWarningTitle", resourceCulture);
        }
    }

    internal static string DistributionDocument_RepositoryUriCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_RepositoryUriCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_SaveAllAndContinue_ButtonText {
        get {
            return ResourceManager.GetString("DistributionDocument_SaveAllAndContinue_ButtonText", resourceCulture);
        }
    }

    internal static string DistributionDocument_SaveAndBuild_ButtonText {
        get {
            return ResourceManager.GetString("DistributionDocument_SaveAndBuild_ButtonText", resourceCulture);
        }
    }

    internal static string DistributionDocument_SaveModifiedFilesMessage {
        get {
            return ResourceManager.GetString("DistributionDocument_SaveModifiedFilesMessage", resourceCulture);
        }
    }

    internal static string DistributionDocument_SetIncludeCertificatesPackageCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_SetIncludeCertificatesPackageCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_SourceDistributionsCanOnlyContainSourceLibraries {
        get {
            return ResourceManager.GetString("DistributionDocument_SourceDistributionsCanOnlyContainSourceLibraries", resourceCulture);
        }
    }

    internal static string DistributionDocument_StrictFromFeedCheckboxLabel {
        get {
            return ResourceManager.GetString("DistributionDocument_StrictFromFeedCheckboxLabel", resourceCulture);
        }
    }

    internal static string DistributionDocument_TargetedProduct {
        get {
            return ResourceManager.GetString("DistributionDocument_TargetedProduct", resourceCulture);
        }
    }

    internal static string DistributionDocument_TargetedProduct_DisplayName_LabVIEW {
        get {
            return ResourceManager.GetString("DistributionDocument_TargetedProduct_DisplayName_LabVIEW", resourceCulture);
        }
    }

    internal static string DistributionDocument_TargetedProduct_DisplayName_LabVIEWPdp {
        get {
            return ResourceManager.GetString("DistributionDocument_TargetedProduct_DisplayName_LabVIEWPdp", resourceCulture);
        }
    }

    internal static string DistributionDocument_TargetedProduct_DisplayName_LabVIEWTechPreview {
        get {
            return ResourceManager.GetString("DistributionDocument_TargetedProduct_DisplayName_LabVIEWTechPreview", resourceCulture);
        }
    }

    internal static string DistributionDocument_TargetedProduct_Shared {
        get {
            return ResourceManager.GetString("DistributionDocument_TargetedProduct_Shared", resourceCulture);
        }
    }

    internal static string DistributionDocument_UnableToResolveBuildTarget {
        get {
            return ResourceManager.GetString("DistributionDocument_UnableToResolveBuildTarget", resourceCulture);
        }
    }

    internal static string DistributionDocument_UnableToResolveMember {
        get {
            return ResourceManager.GetString("DistributionDocument_UnableToResolveMember", resourceCulture);
        }
    }

    internal static string DistributionDocument_UnableToResolveTargetedMember {
        get {
            return ResourceManager.GetString("DistributionDocument_UnableToResolveTargetedMember", resourceCulture);
        }
    }

    internal static string DistributionDocument_UnauthorizedAccessExceptionMessage {
        get {
            return ResourceManager.GetString("DistributionDocument_UnauthorizedAccessExceptionMessage", resourceCulture);
        }
    }

    internal static string DistributionDocument_UnsupportedMemberContentType {
        get {
            return ResourceManager.GetString("DistributionDocument_UnsupportedMemberContentType", resourceCulture);
        }
    }

    internal static string DistributionDocument_UnsupportedMemberContentType_NoName {
        get {
            return ResourceManager.GetString("DistributionDocument_UnsupportedMemberContentType_NoName", resourceCulture);
        }
    }

    internal static string DistributionDocument_UnsupportedOutputTypeFormat {
        get {
            return ResourceManager.GetString("DistributionDocument_UnsupportedOutputTypeFormat", resourceCulture);
        }
    }

    internal static string DistributionDocument_VendorIdCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_VendorIdCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_VendorNameCommand {
        get {
            return ResourceManager.GetString("DistributionDocument_VendorNameCommand", resourceCulture);
        }
    }

    internal static string DistributionDocument_WarningNonAddonLibraryInstalledToAddonLocation {
        get {
            return ResourceManager.GetString("DistributionDocument_WarningNonAddonLibraryInstalledToAddonLocation", resourceCulture);
        }
    }

    internal static string DistributionEditorOptionsControl_DisplayName {
        get {
            return ResourceManager.GetString("DistributionEditorOptionsControl_DisplayName", resourceCulture);
        }
    }

    internal static string DistributionFilesTable_DestinationColumnLabel {
        get {
            return ResourceManager.GetString("DistributionFilesTable_DestinationColumnLabel", resourceCulture);
        }
    }

    internal static string DistributionFilesTable_NameColumnLabel {
        get {
            return ResourceManager.GetString("DistributionFilesTable_NameColumnLabel", resourceCulture);
        }
    }

    internal static string DistributionFilesTable_OutputColumnLabel {
        get {
            return ResourceManager.GetString("DistributionFilesTable_OutputColumnLabel", resourceCulture);
        }
    }

    internal static string DistributionGroupHeader_RemoveErrorsLabel {
        get {
            return ResourceManager.GetString("DistributionGroupHeader_RemoveErrorsLabel", resourceCulture);
        }
    }

    internal static string DistributionMember_ContentType_Component {
        get {
            return ResourceManager.GetString("DistributionMember_ContentType_Component", resourceCulture);
        }
    }

    internal static string DistributionMember_ContentType_Conversion {
        get {
            return ResourceManager.GetString("DistributionMember_ContentType_Conversion", resourceCulture);
        }
    }

    internal static string DistributionMember_ContentType_Eula {
        get {
            return ResourceManager.GetString("DistributionMember_ContentType_Eula", resourceCulture);
        }
    }

    internal static string DistributionMember_ContentType_License {
        get {
            return ResourceManager.GetString("DistributionMember_ContentType_License", resourceCulture);
        }
    }

    internal static string DistributionMember_ContentType_Palette {
        get {
            return ResourceManager.GetString("DistributionMember_ContentType_Palette", resourceCulture);
        }
    }

    internal static string DistributionMember_ContentType_SupportFile {
        get {
            return ResourceManager.GetString("DistributionMember_ContentType_SupportFile", resourceCulture);
        }
    }

    internal static string DistributionMember_DistributionItemDisplayName {
        get {
            return ResourceManager.GetString("DistributionMember_DistributionItemDisplayName", resourceCulture);
        }
    }

    internal static string DistributionMember_DistributionItemLocation {
        get {
            return ResourceManager.GetString("DistributionMember_DistributionItemLocation", resourceCulture);
        }
    }

    internal static string DistributionMember_DistributionRootLocation {
        get {
            return ResourceManager.GetString("DistributionMember_DistributionRootLocation", resourceCulture);
        }
    }

    internal static string DistributionMember_DistributionRootLocationNone {
        get {
            return ResourceManager.GetString("DistributionMember_DistributionRootLocationNone", resourceCulture);
        }
    }

    internal static string Document_AlertWhenOpeningInstalledContent {
        get {
            return ResourceManager.GetString("Document_AlertWhenOpeningInstalledContent", resourceCulture);
        }
    }

    internal static string Document_AlertWhenOpeningLicensedContent {
        get {
            return ResourceManager.GetString("Document_AlertWhenOpeningLicensedContent", resourceCulture);
        }
    }

    internal static string DocumentCommands_DuplicateAddonCommandName {
        get {
            return ResourceManager.GetString("DocumentCommands_DuplicateAddonCommandName", resourceCulture);
        }
    }

    internal static string DuplicateAddon_ErrorDialog_CopyFailed {
        get {
            return ResourceManager.GetString("DuplicateAddon_ErrorDialog_CopyFailed", resourceCulture);
        }
    }

    internal static string DuplicateAddon_ErrorDialog_ErrorPath {
        get {
            return ResourceManager.GetString("DuplicateAddon_ErrorDialog_ErrorPath", resourceCulture);
        }
    }

        internal static string DuplicateAddonErrorDialogFunctionIsRunning {
            get {
                return ResourceManager.GetString("DuplicateAddonErrorDialogFunctionIsRunning", resourceCulture);
            }
        }

    internal static string DuplicateAddon_ErrorDialog_InvaildPackageUri {
        get {
            return ResourceManager.GetString("DuplicateAddon_ErrorDialog_InvaildPackageUri", resourceCulture);
        }
    }

    internal static string DuplicateAddon_ErrorDialog_MissingAddonFile {
        get {
            return ResourceManager.GetString("DuplicateAddon_ErrorDialog_MissingAddonFile", resourceCulture);
        }
    }

    internal static string DuplicateAddon_ErrorDialog_Title {
        get {
            return ResourceManager.GetString("DuplicateAddon_ErrorDialog_Title", resourceCulture);
        }
    }

    internal static string DuplicateAddon_ErrorDialog_UnauthorizedAccessExceptionMessage {
        get {
            return ResourceManager.GetString("DuplicateAddon_ErrorDialog_UnauthorizedAccessExceptionMessage", resourceCulture);
        }
    }

    internal static string DuplicateAddon_ProgressDialog_CompleteFiles {
        get {
            return ResourceManager.GetString("DuplicateAddon_ProgressDialog_CompleteFiles", resourceCulture);
        }
    }

    internal static string DuplicateAddon_ProgressDialog_CompletePercentage {
        get {
            return ResourceManager.GetString("DuplicateAddon_ProgressDialog_CompletePercentage", resourceCulture);
        }
    }

    internal static string DuplicateAddon_ProgressDialog_TaskDescription {
        get {
            return ResourceManager.GetString("DuplicateAddon_ProgressDialog_TaskDescription", resourceCulture);
        }
    }

    internal static string DuplicateAddon_ProgressDialog_Title {
        get {
            return ResourceManager.GetString("DuplicateAddon_ProgressDialog_Title", resourceCulture);
        }
    }

        internal static string DuplicateAddon_ProjectMustBeSaved {
            get {
                return ResourceManager.GetString("DuplicateAddon_ProjectMustBeSaved", resourceCulture);
            }
        }

    internal static string DuplicateAddon_PromptDialog_LearnMore {
        get {
            return ResourceManager.GetString("DuplicateAddon_PromptDialog_LearnMore", resourceCulture);
        }
    }

    internal static string DuplicateAddon_PromptDialog_Message {
        get {
            return ResourceManager.GetString("DuplicateAddon_PromptDialog_Message", resourceCulture);
        }
    }

    internal static string DuplicateAddon_PromptDialog_OKButton {
        get {
            return ResourceManager.GetString("DuplicateAddon_PromptDialog_OKButton", resourceCulture);
        }
    }

    internal static string DuplicateAddon_PromptDialog_Title {
        get {
            return ResourceManager.GetString("DuplicateAddon_PromptDialog_Title", resourceCulture);
        }
    }

    internal static string DuplicateNameMappingEntry {
        get {
            return ResourceManager.GetString("DuplicateNameMappingEntry", resourceCulture);
        }
    }

    internal static string EnvoyDragToComponent_MessageUnableToMoveLockedSourceFile {
        get {
            return ResourceManager.GetString("EnvoyDragToComponent_MessageUnableToMoveLockedSourceFile", resourceCulture);
        }
    }

    internal static string Error_FailedToDebug {
        get {
            return ResourceManager.GetString("Error_FailedToDebug", resourceCulture);
        }
    }

    internal static string Error_FailedToRun {
        get {
            return ResourceManager.GetString("Error_FailedToRun", resourceCulture);
        }
    }

    internal static string FilePathToEnvoyError_AmbiguousResolve {
        get {
            return ResourceManager.GetString("FilePathToEnvoyError_AmbiguousResolve", resourceCulture);
        }
    }

    internal static string FilePathToEnvoyError_ComponentUnavailable {
        get {
            return ResourceManager.GetString("FilePathToEnvoyError_ComponentUnavailable", resourceCulture);
        }
    }

    internal static string FilePathToEnvoyError_EnvoyNotFound {
        get {
            return ResourceManager.GetString("FilePathToEnvoyError_EnvoyNotFound", resourceCulture);
        }
    }

    internal static string FilePathToEnvoyError_ExcludedItemFolder {
        get {
            return ResourceManager.GetString("FilePathToEnvoyError_ExcludedItemFolder", resourceCulture);
        }
    }

    internal static string FilePathToEnvoyError_FolderWithoutNamespace {
        get {
            return ResourceManager.GetString("FilePathToEnvoyError_FolderWithoutNamespace", resourceCulture);
        }
    }

    internal static string FilePathToEnvoyError_NoEnvoyUnderNamespace {
        get {
            return ResourceManager.GetString("FilePathToEnvoyError_NoEnvoyUnderNamespace", resourceCulture);
        }
    }

    internal static string FilePathToEnvoyError_UnknownItemFolder {
        get {
            return ResourceManager.GetString("FilePathToEnvoyError_UnknownItemFolder", resourceCulture);
        }
    }

    internal static string FullNameOfInvalidCrossTargetDependency {
        get {
            return ResourceManager.GetString("FullNameOfInvalidCrossTargetDependency", resourceCulture);
        }
    }

    internal static string GLibraryComponentSubtype_DisplayName {
        get {
            return ResourceManager.GetString("GLibraryComponentSubtype_DisplayName", resourceCulture);
        }
    }

    internal static string GLibraryComponentSubtype_EnableDebuggingCommandName {
        get {
            return ResourceManager.GetString("GLibraryComponentSubtype_EnableDebuggingCommandName", resourceCulture);
        }
    }

    internal static string IconFileBrowserTitle {
        get {
            return ResourceManager.GetString("IconFileBrowserTitle", resourceCulture);
        }
    }

    internal static string IconFilterName {
        get {
            return ResourceManager.GetString("IconFilterName", resourceCulture);
        }
    }

    internal static string ImportExistingFile_BrowseDialog_Title {
        get {
            return ResourceManager.GetString("ImportExistingFile_BrowseDialog_Title", resourceCulture);
        }
    }

    internal static string ImportExistingFile_CopyCancelDialog_CopyButton {
        get {
            return ResourceManager.GetString("ImportExistingFile_CopyCancelDialog_CopyButton", resourceCulture);
        }
    }

    internal static string ImportExistingFile_CopyCancelDialog_Title {
        get {
            return ResourceManager.GetString("ImportExistingFile_CopyCancelDialog_Title", resourceCulture);
        }
    }

    internal static string ImportExistingFileToApplication_CopyCancelDialog_Message {
        get {
            return ResourceManager.GetString("ImportExistingFileToApplication_CopyCancelDialog_Message", resourceCulture);
        }
    }

    internal static string ImportExistingFileToLibrary_CopyCancelDialog_Message {
        get {
            return ResourceManager.GetString("ImportExistingFileToLibrary_CopyCancelDialog_Message", resourceCulture);
        }
    }

    internal static string InvalidUpgradeFileXml {
        get {
            return ResourceManager.GetString("InvalidUpgradeFileXml", resourceCulture);
        }
    }

    internal static string Library_ContextHelp_Header {
        get {
            return ResourceManager.GetString("Library_ContextHelp_Header", resourceCulture);
        }
    }

    internal static string LibraryComponentSubtype_DisplayName {
        get {
            return ResourceManager.GetString("LibraryComponentSubtype_DisplayName", resourceCulture);
        }
    }

    internal static string NamespaceValidation_DefaultComponentConflictMessage {
        get {
            return ResourceManager.GetString("NamespaceValidation_DefaultComponentConflictMessage", resourceCulture);
        }
    }

    internal static string NamespaceValidation_EmptyNamespaceIdentifierMessage {
        get {
            return ResourceManager.GetString("NamespaceValidation_EmptyNamespaceIdentifierMessage", resourceCulture);
        }
    }

    internal static string NamespaceValidation_EmptyNamespaceMessage {
        get {
            return ResourceManager.GetString("NamespaceValidation_EmptyNamespaceMessage", resourceCulture);
        }
    }

    internal static string NamespaceValidation_InvalidCharactersMessage {
        get {
            return ResourceManager.GetString("NamespaceValidation_InvalidCharactersMessage", resourceCulture);
        }
    }

    internal static string NamespaceValidation_InvalidNamespaceMessage {
        get {
            return ResourceManager.GetString("NamespaceValidation_InvalidNamespaceMessage", resourceCulture);
        }
    }

    internal static string NamespaceValidation_InvalidNamespaceTitle {
        get {
            return ResourceManager.GetString("NamespaceValidation_InvalidNamespaceTitle", resourceCulture);
        }
    }

    internal static string NamespaceValidation_InvalidWindowsFilename {
        get {
            return ResourceManager.GetString("NamespaceValidation_InvalidWindowsFilename", resourceCulture);
        }
    }

    internal static string NamespaceValidation_TooLongMessage {
        get {
            return ResourceManager.GetString("NamespaceValidation_TooLongMessage", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Addon {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Addon", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Application {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Application", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Documentation {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Documentation", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Driver {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Driver", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Feed {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Feed", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Firmware {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Firmware", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Infrastructure {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Infrastructure", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_LabVIEW {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_LabVIEW", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Library {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Library", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_OtherSoftware {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_OtherSoftware", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_ProgrammingEnvironments {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_ProgrammingEnvironments", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Runtime {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Runtime", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Utility {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_DistributionCategory_Utility", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_AddonsAllUsers {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_AddonsAllUsers", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_AppDataAllUsers {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_AppDataAllUsers", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_ApplicationFiles_32 {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_ApplicationFiles_32", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_ApplicationFiles_64 {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_ApplicationFiles_64", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_DesktopAllUsers {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_DesktopAllUsers", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_DocumentsAllUsers {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_DocumentsAllUsers", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_HomeAllUsers {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_HomeAllUsers", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_IxridexLicensesDirectory {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_IxridexLicensesDirectory", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_NISharedDirectory32 {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_NISharedDirectory32", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_NISharedDirectory64 {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_NISharedDirectory64", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_System_32 {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_System_32", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_System_64 {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_System_64", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_SystemDrive {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_SystemDrive", resourceCulture);
        }
    }

    internal static string NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_Temp {
        get {
            return ResourceManager.GetString("NationalInstruments_MocCommon_Distributions_SourceModel_VelleviaRootLocation_Temp", resourceCulture);
        }
    }

    internal static string NationalInstruments_SourceModel_DistributionDependencyRequirementType_Recommended {
        get {
            return ResourceManager.GetString("NationalInstruments_SourceModel_DistributionDependencyRequirementType_Recommended", resourceCulture);
        }
    }

    internal static string NationalInstruments_SourceModel_DistributionDependencyRequirementType_Required {
        get {
            return ResourceManager.GetString("NationalInstruments_SourceModel_DistributionDependencyRequirementType_Required", resourceCulture);
        }
    }

    internal static string NationalInstruments_SourceModel_DistributionDependencyRequirementType_Suggested {
        get {
            return ResourceManager.GetString("NationalInstruments_SourceModel_DistributionDependencyRequirementType_Suggested", resourceCulture);
        }
    }

    internal static string NationalInstruments_SourceModel_DistributionDependencyVersionRequirement_Equal {
        get {
            return ResourceManager.GetString("NationalInstruments_SourceModel_DistributionDependencyVersionRequirement_Equal", resourceCulture);
        }
    }

    internal static string NationalInstruments_SourceModel_DistributionDependencyVersionRequirement_GreaterOrEqual {
        get {
            return ResourceManager.GetString("NationalInstruments_SourceModel_DistributionDependencyVersionRequirement_GreaterOrEqual", resourceCulture);
        }
    }

    internal static string NationalInstruments_SourceModel_DistributionDependencyVersionRequirement_LessOrEqual {
        get {
            return ResourceManager.GetString("NationalInstruments_SourceModel_DistributionDependencyVersionRequirement_LessOrEqual", resourceCulture);
        }
    }

    internal static string NationalInstruments_SourceModel_DistributionDependencyVersionRequirement_StrictlyGreater {
        get {
            return ResourceManager.GetString("NationalInstruments_SourceModel_DistributionDependencyVersionRequirement_StrictlyGreater", resourceCulture);
        }
    }

    internal static string NationalInstruments_SourceModel_DistributionDependencyVersionRequirement_StrictlyLess {
        get {
            return ResourceManager.GetString("NationalInstruments_SourceModel_DistributionDependencyVersionRequirement_StrictlyLess", resourceCulture);
        }
    }

    internal static string VelleviaPackageDistributionOutputType_DisplayName {
        get {
            return ResourceManager.GetString("VelleviaPackageDistributionOutputType_DisplayName", resourceCulture);
        }
    }

    internal static string VelleviaPackageInstallerDistributionOutputType_DisplayName {
        get {
            return ResourceManager.GetString("VelleviaPackageInstallerDistributionOutputType_DisplayName", resourceCulture);
        }
    }

    internal static string OPackageDistributionOutputType_DisplayName {
        get {
            return ResourceManager.GetString("OPackageDistributionOutputType_DisplayName", resourceCulture);
        }
    }

    internal static string PackageBuild_CompanyProduct {
        get {
            return ResourceManager.GetString("PackageBuild_CompanyProduct", resourceCulture);
        }
    }

    internal static string PackageDependencyCalculation_ItemHasUnresolvableDependency {
        get {
            return ResourceManager.GetString("PackageDependencyCalculation_ItemHasUnresolvableDependency", resourceCulture);
        }
    }

    internal static string PackageDependencyCalculationFinishedDialog_DepedenciesAdded {
        get {
            return ResourceManager.GetString("PackageDependencyCalculationFinishedDialog_DepedenciesAdded", resourceCulture);
        }
    }

    internal static string PackageDependencyCalculationFinishedDialog_DepedencyAdded {
        get {
            return ResourceManager.GetString("PackageDependencyCalculationFinishedDialog_DepedencyAdded", resourceCulture);
        }
    }

    internal static string PackageDependencyCalculationFinishedDialog_ErrorTextHeading {
        get {
            return ResourceManager.GetString("PackageDependencyCalculationFinishedDialog_ErrorTextHeading", resourceCulture);
        }
    }

    internal static string PackageDependencyCalculationFinishedDialog_NoDependenciesAdded {
        get {
            return ResourceManager.GetString("PackageDependencyCalculationFinishedDialog_NoDependenciesAdded", resourceCulture);
        }
    }

    internal static string PackageDependencyCalculationFinishedDialog_Title {
        get {
            return ResourceManager.GetString("PackageDependencyCalculationFinishedDialog_Title", resourceCulture);
        }
    }

    internal static string PackageDependencyCalculationProgressDialog_Text_AutomaticallyInitiated {
        get {
            return ResourceManager.GetString("PackageDependencyCalculationProgressDialog_Text_AutomaticallyInitiated", resourceCulture);
        }
    }

    internal static string PackageDependencyCalculationProgressDialog_Text_UserInitiated {
        get {
            return ResourceManager.GetString("PackageDependencyCalculationProgressDialog_Text_UserInitiated", resourceCulture);
        }
    }

    internal static string PackageDependencyCalculationProgressDialog_Title {
        get {
            return ResourceManager.GetString("PackageDependencyCalculationProgressDialog_Title", resourceCulture);
        }
    }

    internal static string PackageManagerLaunchFailure {
        get {
            return ResourceManager.GetString("PackageManagerLaunchFailure", resourceCulture);
        }
    }

    internal static string PackageReferenceComponentNameConflictDialog_Message {
        get {
            return ResourceManager.GetString("PackageReferenceComponentNameConflictDialog_Message", resourceCulture);
        }
    }

    internal static string PackageReferenceComponentNameConflictDialog_Title {
        get {
            return ResourceManager.GetString("PackageReferenceComponentNameConflictDialog_Title", resourceCulture);
        }
    }

    internal static string PackageReferenceManagementControl_AddonColumnHeader {
        get {
            return ResourceManager.GetString("PackageReferenceManagementControl_AddonColumnHeader", resourceCulture);
        }
    }

    internal static string PackageReferenceManagementControl_CompanyColumnHeader {
        get {
            return ResourceManager.GetString("PackageReferenceManagementControl_CompanyColumnHeader", resourceCulture);
        }
    }

    internal static string PackageReferenceManagementControl_InstallationStateColumnHeader {
        get {
            return ResourceManager.GetString("PackageReferenceManagementControl_InstallationStateColumnHeader", resourceCulture);
        }
    }

    internal static string PackageReferenceManagementControl_ProjectStateColumnHeader {
        get {
            return ResourceManager.GetString("PackageReferenceManagementControl_ProjectStateColumnHeader", resourceCulture);
        }
    }

    internal static string PackageReferenceManagementControl_VersionColumnHeader {
        get {
            return ResourceManager.GetString("PackageReferenceManagementControl_VersionColumnHeader", resourceCulture);
        }
    }

    internal static string PackageReferencesFilter_AllLabel {
        get {
            return ResourceManager.GetString("PackageReferencesFilter_AllLabel", resourceCulture);
        }
    }

    internal static string PackageReferencesFilter_DisabledLabel {
        get {
            return ResourceManager.GetString("PackageReferencesFilter_DisabledLabel", resourceCulture);
        }
    }

    internal static string PackageReferencesFilter_EnabledLabel {
        get {
            return ResourceManager.GetString("PackageReferencesFilter_EnabledLabel", resourceCulture);
        }
    }

    internal static string PackageReferencesFilterCommand_LabelTitle {
        get {
            return ResourceManager.GetString("PackageReferencesFilterCommand_LabelTitle", resourceCulture);
        }
    }

    internal static string PackageResolveFailedHint {
        get {
            return ResourceManager.GetString("PackageResolveFailedHint", resourceCulture);
        }
    }

    internal static string PaletteEditorAddOnCategoryName {
        get {
            return ResourceManager.GetString("PaletteEditorAddOnCategoryName", resourceCulture);
        }
    }

    internal static string PaletteFileNameLabel {
        get {
            return ResourceManager.GetString("PaletteFileNameLabel", resourceCulture);
        }
    }

    internal static string RebuildComponentDistributionMemberContentType_DisplayName {
        get {
            return ResourceManager.GetString("RebuildComponentDistributionMemberContentType_DisplayName", resourceCulture);
        }
    }

    internal static string RunCommandExceptionDialogCaption {
        get {
            return ResourceManager.GetString("RunCommandExceptionDialogCaption", resourceCulture);
        }
    }

        internal static string SaveBeforeContinuingDialog_Title {
            get {
                return ResourceManager.GetString("SaveBeforeContinuingDialog_Title", resourceCulture);
            }
        }

    internal static string SaveChanges_Title {
        get {
            return ResourceManager.GetString("SaveChanges_Title", resourceCulture);
        }
    }

    internal static string SelectPackagesDialog_AddButtonLabel {
        get {
            return ResourceManager.GetString("SelectPackagesDialog_AddButtonLabel", resourceCulture);
        }
    }

    internal static string SelectPackagesDialog_AddColumnLabel {
        get {
            return ResourceManager.GetString("SelectPackagesDialog_AddColumnLabel", resourceCulture);
        }
    }

    internal static string SelectPackagesDialog_ShowHiddenPackagesCheckBox {
        get {
            return ResourceManager.GetString("SelectPackagesDialog_ShowHiddenPackagesCheckBox", resourceCulture);
        }
    }

    internal static string SelectPackagesDialog_Title {
        get {
            return ResourceManager.GetString("SelectPackagesDialog_Title", resourceCulture);
        }
    }

    internal static string SourceComponentDistributionMemberContentType_DisplayName {
        get {
            return ResourceManager.GetString("SourceComponentDistributionMemberContentType_DisplayName", resourceCulture);
        }
    }

    internal static string SourceLibraryComponentSubtype_DisplayName {
        get {
            return ResourceManager.GetString("SourceLibraryComponentSubtype_DisplayName", resourceCulture);
        }
    }

    internal static string SupportFileDistributionMemberContentType_DisplayName {
        get {
            return ResourceManager.GetString("SupportFileDistributionMemberContentType_DisplayName", resourceCulture);
        }
    }

    internal static string Tooltip_BuildComponent {
        get {
            return ResourceManager.GetString("Tooltip_BuildComponent", resourceCulture);
        }
    }

    internal static string Tooltip_CannotAddPackageAlreadyInDistribution {
        get {
            return ResourceManager.GetString("Tooltip_CannotAddPackageAlreadyInDistribution", resourceCulture);
        }
    }

    internal static string Tooltip_CannotBuildComponent {
        get {
            return ResourceManager.GetString("Tooltip_CannotBuildComponent", resourceCulture);
        }
    }

    internal static string Tooltip_ComponentDocumentLocked {
        get {
            return ResourceManager.GetString("Tooltip_ComponentDocumentLocked", resourceCulture);
        }
    }

    internal static string Tooltip_ComponentDocumentLocked_ComponentReferenceOpened {
        get {
            return ResourceManager.GetString("Tooltip_ComponentDocumentLocked_ComponentReferenceOpened", resourceCulture);
        }
    }

    internal static string Tooltip_ComponentDocumentLocked_ReservedMembers {
        get {
            return ResourceManager.GetString("Tooltip_ComponentDocumentLocked_ReservedMembers", resourceCulture);
        }
    }

    internal static string ToolTip_SelectIconFileFromDiskCommand {
        get {
            return ResourceManager.GetString("ToolTip_SelectIconFileFromDiskCommand", resourceCulture);
        }
    }

    internal static string UnknownComponent_DisplayName {
        get {
            return ResourceManager.GetString("UnknownComponent_DisplayName", resourceCulture);
        }
    }

    internal static string UnknownExceptionMessage {
        get {
            return ResourceManager.GetString("UnknownExceptionMessage", resourceCulture);
        }
    }

    internal static string UnsupportedDistributionOutputType_CommandNameFormat {
        get {
            return ResourceManager.GetString("UnsupportedDistributionOutputType_CommandNameFormat", resourceCulture);
        }
    }

    internal static string UnsupportedDistributionOutputType_DisplayName {
        get {
            return ResourceManager.GetString("UnsupportedDistributionOutputType_DisplayName", resourceCulture);
        }
    }

    internal static string UnsupportedDistributionOutputType_UnknownName {
        get {
            return ResourceManager.GetString("UnsupportedDistributionOutputType_UnknownName", resourceCulture);
        }
    }

    internal static string UserDefinedCompilerSymbolTable_ToolTip {
        get {
            return ResourceManager.GetString("UserDefinedCompilerSymbolTable_ToolTip", resourceCulture);
        }
    }
        
#endregion
    }
}

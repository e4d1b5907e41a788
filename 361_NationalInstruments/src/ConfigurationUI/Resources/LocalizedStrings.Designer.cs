namespace NationalInstruments.ConfigurationUI.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LocalizedStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizedStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.ConfigurationUI.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);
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
        
        public static string ClosePopup {
            get {
                return ResourceManager.GetString("ClosePopup", resourceCulture);
            }
        }
        
        public static string ConfigurationWindowCancelString {
            get {
                return ResourceManager.GetString("ConfigurationWindowCancelString", resourceCulture);
            }
        }
        
        public static string ConfigurationWindowCloseWindowString {
            get {
                return ResourceManager.GetString("ConfigurationWindowCloseWindowString", resourceCulture);
            }
        }

        public static string ConfigurationWindowCommitString {
            get {
                return ResourceManager.GetString("ConfigurationWindowCommitString", resourceCulture);
            }
        }
        
        public static string DataExportDialogTitle {
            get {
                return ResourceManager.GetString("DataExportDialogTitle", resourceCulture);
            }
        }

        public static string DataExportPreferences_Date {
            get {
                return ResourceManager.GetString("DataExportPreferences_Date", resourceCulture);
            }
        }
        
        public static string DataExportPreferences_DecimalSymbol {
            get {
                return ResourceManager.GetString("DataExportPreferences_DecimalSymbol", resourceCulture);
            }
        }
        
        public static string DataExportPreferences_FormatForCsvExport {
            get {
                return ResourceManager.GetString("DataExportPreferences_FormatForCsvExport", resourceCulture);
            }
        }
        
        public static string DataExportPreferences_ListSeparator {
            get {
                return ResourceManager.GetString("DataExportPreferences_ListSeparator", resourceCulture);
            }
        }
        
        public static string DataExportSetting_CsvFileDataRate {
            get {
                return ResourceManager.GetString("DataExportSetting_CsvFileDataRate", resourceCulture);
            }
        }
        
        public static string DataExportSetting_CsvFilePath {
            get {
                return ResourceManager.GetString("DataExportSetting_CsvFilePath", resourceCulture);
            }
        }
        
        public static string DataExportSetting_ExportPreferencesButtonText {
            get {
                return ResourceManager.GetString("DataExportSetting_ExportPreferencesButtonText", resourceCulture);
            }
        }
        
        public static string DataExportSetting_WhereToChangePreferencesHint {
            get {
                return ResourceManager.GetString("DataExportSetting_WhereToChangePreferencesHint", resourceCulture);
            }
        }
        
        public static string DecimalSymbolComma {
            get {
                return ResourceManager.GetString("DecimalSymbolComma", resourceCulture);
            }
        }
        
        public static string DecimalSymbolPeriod {
            get {
                return ResourceManager.GetString("DecimalSymbolPeriod", resourceCulture);
            }
        }

        public static string DigitalHigh {
            get {
                return ResourceManager.GetString("DigitalHigh", resourceCulture);
            }
        }

        public static string DigitalLow {
            get {
                return ResourceManager.GetString("DigitalLow", resourceCulture);
            }
        }

        public static string DoneButton {
            get {
                return ResourceManager.GetString("DoneButton", resourceCulture);
            }
        }

        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }

        public static string FormatStringDay {
            get {
                return ResourceManager.GetString("FormatStringDay", resourceCulture);
            }
        }
        
        public static string FormatStringForAliasAndPropertyError {
            get {
                return ResourceManager.GetString("FormatStringForAliasAndPropertyError", resourceCulture);
            }
        }
        
        public static string FormatStringMonth {
            get {
                return ResourceManager.GetString("FormatStringMonth", resourceCulture);
            }
        }
        
        public static string FormatStringYear {
            get {
                return ResourceManager.GetString("FormatStringYear", resourceCulture);
            }
        }
        
        public static string HoldButton {
            get {
                return ResourceManager.GetString("HoldButton", resourceCulture);
            }
        }
        
        public static string ListSeparatorComma {
            get {
                return ResourceManager.GetString("ListSeparatorComma", resourceCulture);
            }
        }
        
        public static string ListSeparatorSemicolon {
            get {
                return ResourceManager.GetString("ListSeparatorSemicolon", resourceCulture);
            }
        }
        
        public static string ListSeparatorTab {
            get {
                return ResourceManager.GetString("ListSeparatorTab", resourceCulture);
            }
        }
        
        public static string MapButton {
            get {
                return ResourceManager.GetString("MapButton", resourceCulture);
            }
        }
        
        public static string PanButton {
            get {
                return ResourceManager.GetString("PanButton", resourceCulture);
            }
        }
        
        public static string ResetButton {
            get {
                return ResourceManager.GetString("ResetButton", resourceCulture);
            }
        }

        public static string SelectionContextDialogTemplate_Configuration {
            get {
                return ResourceManager.GetString("SelectionContextDialogTemplate_Configuration", resourceCulture);
            }
        }

        public static string SelectionContextDialogTemplate_GeneralInfo {
            get {
                return ResourceManager.GetString("SelectionContextDialogTemplate_GeneralInfo", resourceCulture);
            }
        }

        public static string SelectionContextDialogTemplate_NameTextBoxLabel {
            get {
                return ResourceManager.GetString("SelectionContextDialogTemplate_NameTextBoxLabel", resourceCulture);
            }
        }

        public static string TDMSFileTypeDescription {
            get {
                return ResourceManager.GetString("TDMSFileTypeDescription", resourceCulture);
            }
        }

        public static string TdmsFileTypeName {
            get {
                return ResourceManager.GetString("TdmsFileTypeName", resourceCulture);
            }
        }

        public static string UseSystemDefault {
            get {
                return ResourceManager.GetString("UseSystemDefault", resourceCulture);
            }
        }

        public static string WrappedSyntaxEditor_DefaultContextMenu_CopyMenuItem_Text {
            get {
                return ResourceManager.GetString("WrappedSyntaxEditor_DefaultContextMenu_CopyMenuItem_Text", resourceCulture);
            }
        }
        
        public static string WrappedSyntaxEditor_DefaultContextMenu_CutMenuItem_Text {
            get {
                return ResourceManager.GetString("WrappedSyntaxEditor_DefaultContextMenu_CutMenuItem_Text", resourceCulture);
            }
        }
        
        public static string WrappedSyntaxEditor_DefaultContextMenu_DeleteMenuItem_Text {
            get {
                return ResourceManager.GetString("WrappedSyntaxEditor_DefaultContextMenu_DeleteMenuItem_Text", resourceCulture);
            }
        }
        
        public static string WrappedSyntaxEditor_DefaultContextMenu_PasteMenuItem_Text {
            get {
                return ResourceManager.GetString("WrappedSyntaxEditor_DefaultContextMenu_PasteMenuItem_Text", resourceCulture);
            }
        }
        
        public static string WrappedSyntaxEditor_DefaultContextMenu_RedoMenuItem_Text {
            get {
                return ResourceManager.GetString("WrappedSyntaxEditor_DefaultContextMenu_RedoMenuItem_Text", resourceCulture);
            }
        }
        
        public static string WrappedSyntaxEditor_DefaultContextMenu_SelectAllMenuItem_Text {
            get {
                return ResourceManager.GetString("WrappedSyntaxEditor_DefaultContextMenu_SelectAllMenuItem_Text", resourceCulture);
            }
        }
        
        public static string WrappedSyntaxEditor_DefaultContextMenu_UndoMenuItem_Text {
            get {
                return ResourceManager.GetString("WrappedSyntaxEditor_DefaultContextMenu_UndoMenuItem_Text", resourceCulture);
            }
        }

        public static string WrappedSyntaxEditor_UIIntelliPromptCompletionListNoItemsText {
            get {
                return ResourceManager.GetString("WrappedSyntaxEditor_UIIntelliPromptCompletionListNoItemsText", resourceCulture);
            }
        }
        
        public static string ZoomHorizontalButton {
            get {
                return ResourceManager.GetString("ZoomHorizontalButton", resourceCulture);
            }
        }
        
        public static string ZoomVerticalButton {
            get {
                return ResourceManager.GetString("ZoomVerticalButton", resourceCulture);
            }
        }
    }
}

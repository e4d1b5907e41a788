namespace NationalInstruments.ExternalCode.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SharedLibraryDocument {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SharedLibraryDocument() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.ExternalCode.Resources.SharedLibraryDocument", typeof(SharedLibraryDocument).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string SharedLibraryDisplayInfoExport_DisplayName {
            get {
                return ResourceManager.GetString("SharedLibraryDisplayInfoExport_DisplayName", resourceCulture);
            }
        }
        
        internal static string SharedLibraryDisplayInfoExport_ShortDisplayName {
            get {
                return ResourceManager.GetString("SharedLibraryDisplayInfoExport_ShortDisplayName", resourceCulture);
            }
        }
        
        internal static string SharedLibraryDisplayInfoExport_ToolTip {
            get {
                return ResourceManager.GetString("SharedLibraryDisplayInfoExport_ToolTip", resourceCulture);
            }
        }
        
        internal static string SharedLibraryDocument_DefaultDocumentName {
            get {
                return ResourceManager.GetString("SharedLibraryDocument_DefaultDocumentName", resourceCulture);
            }
        }
        
        internal static string SharedLibraryDocument_DisplayName {
            get {
                return ResourceManager.GetString("SharedLibraryDocument_DisplayName", resourceCulture);
            }
        }
        
        internal static string SharedLibraryDocument_MenuDisplayName {
            get {
                return ResourceManager.GetString("SharedLibraryDocument_MenuDisplayName", resourceCulture);
            }
        }
        
        internal static string SharedLibraryDocument_SharedLibraryEditorDisplayName {
            get {
                return ResourceManager.GetString("SharedLibraryDocument_SharedLibraryEditorDisplayName", resourceCulture);
            }
        }
        
        internal static string SharedLibraryDocumentEditorView_SharedLibraryClipboardFormatDisplayName {
            get {
                return ResourceManager.GetString("SharedLibraryDocumentEditorView_SharedLibraryClipboardFormatDisplayName", resourceCulture);
            }
        }
        
        internal static string SharedLibraryDocumentEditorViewModel_BrowseLibraryButtonLabel {
            get {
                return ResourceManager.GetString("SharedLibraryDocumentEditorViewModel_BrowseLibraryButtonLabel", resourceCulture);
            }
        }
        
        internal static string SharedLibraryDocumentEditorViewModel_DefaultPathToLibraryLabel {
            get {
                return ResourceManager.GetString("SharedLibraryDocumentEditorViewModel_DefaultPathToLibraryLabel", resourceCulture);
            }
        }
        
        internal static string SharedLibraryDocumentEditorViewModel_DLLFileBrowseName {
            get {
                return ResourceManager.GetString("SharedLibraryDocumentEditorViewModel_DLLFileBrowseName", resourceCulture);
            }
        }
        
        internal static string SharedLibraryDocumentEditorViewModel_PickLibraryPromptTitle {
            get {
                return ResourceManager.GetString("SharedLibraryDocumentEditorViewModel_PickLibraryPromptTitle", resourceCulture);
            }
        }
        
        internal static string SharedLibraryEntryPoint_DocumentationName {
            get {
                return ResourceManager.GetString("SharedLibraryEntryPoint_DocumentationName", resourceCulture);
            }
        }
        
        internal static string SharedLibraryEntryPointViewModel_AbortCallbackOnUIThread_CancelButton {
            get {
                return ResourceManager.GetString("SharedLibraryEntryPointViewModel_AbortCallbackOnUIThread_CancelButton", resourceCulture);
            }
        }
        
        internal static string SharedLibraryEntryPointViewModel_AbortCallbackOnUIThread_MessageText {
            get {
                return ResourceManager.GetString("SharedLibraryEntryPointViewModel_AbortCallbackOnUIThread_MessageText", resourceCulture);
            }
        }
        
        internal static string SharedLibraryEntryPointViewModel_AbortCallbackOnUIThread_NoButton {
            get {
                return ResourceManager.GetString("SharedLibraryEntryPointViewModel_AbortCallbackOnUIThread_NoButton", resourceCulture);
            }
        }
        
        internal static string SharedLibraryEntryPointViewModel_AbortCallbackOnUIThread_OKButton {
            get {
                return ResourceManager.GetString("SharedLibraryEntryPointViewModel_AbortCallbackOnUIThread_OKButton", resourceCulture);
            }
        }
        
        internal static string SharedLibraryEntryPointViewModel_AddEntryPointButtonLabel {
            get {
                return ResourceManager.GetString("SharedLibraryEntryPointViewModel_AddEntryPointButtonLabel", resourceCulture);
            }
        }
        
        internal static string SharedLibraryEntryPointViewModel_AddParameterButtonLabel {
            get {
                return ResourceManager.GetString("SharedLibraryEntryPointViewModel_AddParameterButtonLabel", resourceCulture);
            }
        }
        
        internal static string SharedLibraryEntryPointViewModel_OverloadGroupCommandName {
            get {
                return ResourceManager.GetString("SharedLibraryEntryPointViewModel_OverloadGroupCommandName", resourceCulture);
            }
        }
        
        internal static string SharedLibraryEntryPointViewModel_OverloadSetMembershipGroupCommandName {
            get {
                return ResourceManager.GetString("SharedLibraryEntryPointViewModel_OverloadSetMembershipGroupCommandName", resourceCulture);
            }
        }
        
        internal static string SharedLibraryParameter_DocumentationName {
            get {
                return ResourceManager.GetString("SharedLibraryParameter_DocumentationName", resourceCulture);
            }
        }
    }
}

/*
 * Exposes each context-help string as a static read-only property whose getter asks the class's
 * ResourceManager for a fixed key under resourceCulture, so lookups follow that culture at the
 * time of the call; when resourceCulture is null, ResourceManager uses the current UI culture.
 * Property names are derived from the keys by turning spaces, parentheses and hyphens into
 * underscores, so the key string, not the property name, must match the resource file.
 */
namespace NationalInstruments.VI.SourceModel.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class ContextHelp_resources {
        
        /// <summary>
        /// Nothing is cached here; every read performs a new lookup, and GetString returns null if
        /// the key is absent.
        /// </summary>
        internal static string WriteToTextFile_cancelled_Name {
            get {
                return ResourceManager.GetString("WriteToTextFile_cancelled_Name", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_Description {
            get {
                return ResourceManager.GetString("WriteToTextFile_Description", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_error_in_Description {
            get {
                // The key keeps the space of "error in", which the property name replaces with an
                // underscore.
                return ResourceManager.GetString("WriteToTextFile_error in_Description", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_error_in_Name {
            get {
                return ResourceManager.GetString("WriteToTextFile_error in_Name", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_error_out_Description {
            get {
                return ResourceManager.GetString("WriteToTextFile_error out_Description", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_error_out_Name {
            get {
                return ResourceManager.GetString("WriteToTextFile_error out_Name", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_file__use_dialog__DefaultValueText_Name {
            get {
                // In "file (use dialog)" the space and each parenthesis become underscores, which
                // is why the property name has doubled underscores.
                return ResourceManager.GetString("WriteToTextFile_file (use dialog)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_file__use_dialog__Description {
            get {
                return ResourceManager.GetString("WriteToTextFile_file (use dialog)_Description", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_file__use_dialog__Name {
            get {
                return ResourceManager.GetString("WriteToTextFile_file (use dialog)_Name", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_Name {
            get {
                return ResourceManager.GetString("WriteToTextFile_Name", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_prompt__Choose_or_enter_file_path__DefaultValue_Name {
            get {
                // The closing parenthesis of "prompt (Choose or enter file path)" plus the
                // following separator yield the double underscore before DefaultValue in the
                // property name.
                return ResourceManager.GetString("WriteToTextFile_prompt (Choose or enter file path)_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_prompt__Choose_or_enter_file_path__Description {
            get {
                return ResourceManager.GetString("WriteToTextFile_prompt (Choose or enter file path)_Description", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_prompt__Choose_or_enter_file_path__Name {
            get {
                return ResourceManager.GetString("WriteToTextFile_prompt (Choose or enter file path)_Name", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_refnum_out_Description {
            get {
                // As with "error out", the key keeps the space in "refnum out".
                return ResourceManager.GetString("WriteToTextFile_refnum out_Description", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_refnum_out_Name {
            get {
                return ResourceManager.GetString("WriteToTextFile_refnum out_Name", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_text_Description {
            get {
                return ResourceManager.GetString("WriteToTextFile_text_Description", resourceCulture);
            }
        }
        
        internal static string WriteToTextFile_text_Name {
            get {
                return ResourceManager.GetString("WriteToTextFile_text_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The YthRootOfX keys follow the same operation, part and suffix layout as the
        /// WriteToTextFile ones.
        /// </summary>
        internal static string YthRootOfX_Description {
            get {
                return ResourceManager.GetString("YthRootOfX_Description", resourceCulture);
            }
        }
        
        internal static string YthRootOfX_Name {
            get {
                return ResourceManager.GetString("YthRootOfX_Name", resourceCulture);
            }
        }
        
        internal static string YthRootOfX_x_Name {
            get {
                return ResourceManager.GetString("YthRootOfX_x_Name", resourceCulture);
            }
        }
        
        internal static string YthRootOfX_y_Name {
            get {
                return ResourceManager.GetString("YthRootOfX_y_Name", resourceCulture);
            }
        }
        
        internal static string YthRootOfX_y_th_root_x__Name {
            get {
                // The hyphen and both parentheses of "y-th root(x)" become underscores, giving
                // y_th_root_x_.
                return ResourceManager.GetString("YthRootOfX_y-th root(x)_Name", resourceCulture);
            }
        }
    }
}

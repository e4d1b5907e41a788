namespace NationalInstruments.ExternalCode.Common.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ExternalCodeCategoryDescriptions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ExternalCodeCategoryDescriptions() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.ExternalCode.Common.Resources.ExternalCodeCategoryDescripti" +
                            "ons", typeof(ExternalCodeCategoryDescriptions).Assembly);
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
        
        internal static string AbortCallbackOnUIThreadEntryPoint {
            get {
                return ResourceManager.GetString("AbortCallbackOnUIThreadEntryPoint", resourceCulture);
            }
        }
        
        internal static string DuplicateEntryPointName {
            get {
                return ResourceManager.GetString("DuplicateEntryPointName", resourceCulture);
            }
        }
        
        internal static string DuplicateParameterName {
            get {
                return ResourceManager.GetString("DuplicateParameterName", resourceCulture);
            }
        }
        
        internal static string EntryPointHasMultipleReturnTypes {
            get {
                return ResourceManager.GetString("EntryPointHasMultipleReturnTypes", resourceCulture);
            }
        }
        
        internal static string EntryPointHasNoReturnType {
            get {
                return ResourceManager.GetString("EntryPointHasNoReturnType", resourceCulture);
            }
        }
        
        internal static string InvalidEntryPointName {
            get {
                return ResourceManager.GetString("InvalidEntryPointName", resourceCulture);
            }
        }
        
        internal static string InvalidMinimumSize {
            get {
                return ResourceManager.GetString("InvalidMinimumSize", resourceCulture);
            }
        }
        
        internal static string ParameterCannotBeConst {
            get {
                return ResourceManager.GetString("ParameterCannotBeConst", resourceCulture);
            }
        }
        
        internal static string ParameterInvalidPassingMode {
            get {
                return ResourceManager.GetString("ParameterInvalidPassingMode", resourceCulture);
            }
        }
        
        internal static string ParameterNameCannotBeEmpty {
            get {
                return ResourceManager.GetString("ParameterNameCannotBeEmpty", resourceCulture);
            }
        }
        
        internal static string TooManyParameters {
            get {
                return ResourceManager.GetString("TooManyParameters", resourceCulture);
            }
        }
        
        internal static string VoidParameterType {
            get {
                return ResourceManager.GetString("VoidParameterType", resourceCulture);
            }
        }
    }
}

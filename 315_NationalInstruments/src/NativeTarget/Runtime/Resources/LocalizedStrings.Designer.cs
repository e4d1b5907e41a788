namespace NationalInstruments.NativeTarget.Runtime.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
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
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.NativeTarget.Runtime.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);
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

        internal static string ErrorGettingClassName {
            get {
                return ResourceManager.GetString("ErrorGettingClassName", resourceCulture);
            }
        }

        internal static string NcgLibrary_CaughtExceptionFromNativeCodeErrorMessage {
            get {
                return ResourceManager.GetString("NcgLibrary_CaughtExceptionFromNativeCodeErrorMessage", resourceCulture);
            }
        }

        internal static string NIActiveXVariant_DisplayValueForArray {
            get {
                return ResourceManager.GetString("NIActiveXVariant_DisplayValueForArray", resourceCulture);
            }
        }

        internal static string NIActiveXVariant_DisplayValueForVariant {
            get {
                return ResourceManager.GetString("NIActiveXVariant_DisplayValueForVariant", resourceCulture);
            }
        }

        internal static string NIActiveXVariant_DisplayValueForVoid {
            get {
                return ResourceManager.GetString("NIActiveXVariant_DisplayValueForVoid", resourceCulture);
            }
        }

        internal static string NIActiveXVariant_TypeLabel {
            get {
                return ResourceManager.GetString("NIActiveXVariant_TypeLabel", resourceCulture);
            }
        }

        internal static string NIActiveXVariant_ValueLabel {
            get {
                return ResourceManager.GetString("NIActiveXVariant_ValueLabel", resourceCulture);
            }
        }

        internal static string NIActiveXVariant_VariantLabel {
            get {
                return ResourceManager.GetString("NIActiveXVariant_VariantLabel", resourceCulture);
            }
        }

        internal static string VIExecutionErrorDialogTitle {
            get {
                return ResourceManager.GetString("VIExecutionErrorDialogTitle", resourceCulture);
            }
        }
    }
}

namespace NationalInstruments.Compiler.ErrorStrings {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class CompilerServiceDescriptions {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CompilerServiceDescriptions() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.Compiler.ErrorStrings.CompilerServiceDescriptions", typeof(CompilerServiceDescriptions).Assembly);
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

        internal static string DependencyAlreadyRunning {
            get {
                return ResourceManager.GetString("DependencyAlreadyRunning", resourceCulture);
            }
        }
        
        internal static string ErrorInDependency {
            get {
                return ResourceManager.GetString("ErrorInDependency", resourceCulture);
            }
        }
        
        internal static string LicenseRequirementsAreNotMetCategory {
            get {
                return ResourceManager.GetString("LicenseRequirementsAreNotMetCategory", resourceCulture);
            }
        }
        
        internal static string LicenseRequirementsUnmet {
            get {
                return ResourceManager.GetString("LicenseRequirementsUnmet", resourceCulture);
            }
        }
        
        internal static string LicensingRequirementsUnmetForDependency {
            get {
                return ResourceManager.GetString("LicensingRequirementsUnmetForDependency", resourceCulture);
            }
        }
        
        internal static string LinkingCategory {
            get {
                return ResourceManager.GetString("LinkingCategory", resourceCulture);
            }
        }
        
        internal static string ModelHasNotBeenAnalyzed {
            get {
                return ResourceManager.GetString("ModelHasNotBeenAnalyzed", resourceCulture);
            }
        }
        
        internal static string ModelIsNotTrusted {
            get {
                return ResourceManager.GetString("ModelIsNotTrusted", resourceCulture);
            }
        }

        internal static string NameConflict {
            get {
                return ResourceManager.GetString("NameConflict", resourceCulture);
            }
        }
        
        internal static string RecursionCategory {
            get {
                return ResourceManager.GetString("RecursionCategory", resourceCulture);
            }
        }
        
        internal static string SemanticAnalysisInProgressCategory {
            get {
                return ResourceManager.GetString("SemanticAnalysisInProgressCategory", resourceCulture);
            }
        }
        
        internal static string UnresolvableOrUnloadedDependency {
            get {
                return ResourceManager.GetString("UnresolvableOrUnloadedDependency", resourceCulture);
            }
        }
    }
}

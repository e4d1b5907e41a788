namespace NationalInstruments.dalnoTo.SystemDesign.Plugin {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.dalnoTo.SystemDesign.Plugin.LocalizedStrings", typeof(LocalizedStrings).Assembly);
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
        
        internal static string NIPxi6683 {
            get {
                return ResourceManager.GetString("NIPxi6683", resourceCulture);
            }
        }
        
        internal static string NIPxi6683H {
            get {
                return ResourceManager.GetString("NIPxi6683H", resourceCulture);
            }
        }
        
        internal static string JalmeTec6672 {
            get {
                return ResourceManager.GetString("JalmeTec6672", resourceCulture);
            }
        }
        
        internal static string JalmeTec6674 {
            get {
                return ResourceManager.GetString("JalmeTec6674", resourceCulture);
            }
        }
        
        internal static string JalmeTec6674T {
            get {
                return ResourceManager.GetString("JalmeTec6674T", resourceCulture);
            }
        }
        
        internal static string dalnoToLabVIEWExtensionsSystemDiagramFeatureName {
            get {
                return ResourceManager.GetString("dalnoToLabVIEWExtensionsSystemDiagramFeatureName", resourceCulture);
            }
        }
        
        internal static string dalnoToLabVIEWExtensionsSystemModelFeatureName {
            get {
                return ResourceManager.GetString("dalnoToLabVIEWExtensionsSystemModelFeatureName", resourceCulture);
            }
        }

        internal static string dalnoToPackageDisplayName {
            get {
                return ResourceManager.GetString("dalnoToPackageDisplayName", resourceCulture);
            }
        }

        internal static string TimingAndSyncAliasName {
            get {
                return ResourceManager.GetString("TimingAndSyncAliasName", resourceCulture);
            }
        }
        
        internal static string TimingAndSyncModules {
            get {
                return ResourceManager.GetString("TimingAndSyncModules", resourceCulture);
            }
        }
    }
}

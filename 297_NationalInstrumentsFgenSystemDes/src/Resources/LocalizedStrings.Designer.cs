namespace NationalInstruments.Fgen.SystemDesign.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizedStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizedStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.Fgen.SystemDesign.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);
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
        
        internal static string DriverPackageWith5433DisplayName {
            get {
                return ResourceManager.GetString("DriverPackageWith5433DisplayName", resourceCulture);
            }
        }
        
        internal static string DriverPackageWithDaqmxDisplayName {
            get {
                return ResourceManager.GetString("DriverPackageWithDaqmxDisplayName", resourceCulture);
            }
        }
        
        internal static string FgenSystemDesignpluginSystemModelFeatureName {
            get {
                return ResourceManager.GetString("FgenSystemDesignpluginSystemModelFeatureName", resourceCulture);
            }
        }
        
        internal static string NI_PCI_5402 {
            get {
                return ResourceManager.GetString("NI_PCI_5402", resourceCulture);
            }
        }
        
        internal static string NI_PCI_5406 {
            get {
                return ResourceManager.GetString("NI_PCI_5406", resourceCulture);
            }
        }
        
        internal static string NI_PCI_5412 {
            get {
                return ResourceManager.GetString("NI_PCI_5412", resourceCulture);
            }
        }
        
        internal static string NI_PCI_5421 {
            get {
                return ResourceManager.GetString("NI_PCI_5421", resourceCulture);
            }
        }
        
        internal static string NI_PXI_5402 {
            get {
                return ResourceManager.GetString("NI_PXI_5402", resourceCulture);
            }
        }
        
        internal static string NI_PXI_5404 {
            get {
                return ResourceManager.GetString("NI_PXI_5404", resourceCulture);
            }
        }
        
        internal static string NI_PXI_5406 {
            get {
                return ResourceManager.GetString("NI_PXI_5406", resourceCulture);
            }
        }
        
        internal static string NI_PXI_5412 {
            get {
                return ResourceManager.GetString("NI_PXI_5412", resourceCulture);
            }
        }
        
        internal static string NI_PXI_5421 {
            get {
                return ResourceManager.GetString("NI_PXI_5421", resourceCulture);
            }
        }
        
        internal static string NI_PXI_5422 {
            get {
                return ResourceManager.GetString("NI_PXI_5422", resourceCulture);
            }
        }
        
        internal static string NI_PXI_5441 {
            get {
                return ResourceManager.GetString("NI_PXI_5441", resourceCulture);
            }
        }
        
        internal static string NI_PXIe_5413__1CH_ {
            get {
                return ResourceManager.GetString("NI_PXIe_5413__1CH_", resourceCulture);
            }
        }
        
        internal static string NI_PXIe_5413__2CH_ {
            get {
                return ResourceManager.GetString("NI_PXIe_5413__2CH_", resourceCulture);
            }
        }
        
        internal static string NI_PXIe_5423__1CH_ {
            get {
                return ResourceManager.GetString("NI_PXIe_5423__1CH_", resourceCulture);
            }
        }
        
        internal static string NI_PXIe_5423__2CH_ {
            get {
                return ResourceManager.GetString("NI_PXIe_5423__2CH_", resourceCulture);
            }
        }
        
        internal static string NI_PXIe_5433__1CH_ {
            get {
                return ResourceManager.GetString("NI_PXIe_5433__1CH_", resourceCulture);
            }
        }
        
        internal static string NI_PXIe_5433__2CH_ {
            get {
                return ResourceManager.GetString("NI_PXIe_5433__2CH_", resourceCulture);
            }
        }
        
        internal static string NI_PXIe_5442 {
            get {
                return ResourceManager.GetString("NI_PXIe_5442", resourceCulture);
            }
        }
        
        internal static string NI_PXIe_5450 {
            get {
                return ResourceManager.GetString("NI_PXIe_5450", resourceCulture);
            }
        }
        
        internal static string NI_PXIe_5451 {
            get {
                return ResourceManager.GetString("NI_PXIe_5451", resourceCulture);
            }
        }
        
        internal static string PXI_Waveform_Generator {
            get {
                return ResourceManager.GetString("PXI_Waveform_Generator", resourceCulture);
            }
        }
        
        internal static string SoftFrontPanel {
            get {
                return ResourceManager.GetString("SoftFrontPanel", resourceCulture);
            }
        }
        
        internal static string StandardDriverPackageDisplayName {
            get {
                return ResourceManager.GetString("StandardDriverPackageDisplayName", resourceCulture);
            }
        }
        
        internal static string Waveform_Generator_Device {
            get {
                return ResourceManager.GetString("Waveform_Generator_Device", resourceCulture);
            }
        }
    }
}

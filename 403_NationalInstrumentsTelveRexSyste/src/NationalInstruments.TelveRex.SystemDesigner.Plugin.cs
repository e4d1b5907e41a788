namespace NationalInstruments.TelveRex.SystemDesigner {
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;
    
    
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    [CompilerGeneratedAttribute()]
    public class LocalizedStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal LocalizedStrings() {
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.TelveRex.SystemDesigner.LocalizedStrings", typeof(LocalizedStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
        
        public static string Common2SystemDiagramFeatureName {
            get {
                return ResourceManager.GetString("Common2SystemDiagramFeatureName", resourceCulture);
            }
        }
        
        public static string Common2SystemModelFeatureName {
            get {
                return ResourceManager.GetString("Common2SystemModelFeatureName", resourceCulture);
            }
        }
        
        public static string NIPCI5105 {
            get {
                return ResourceManager.GetString("NIPCI5105", resourceCulture);
            }
        }
        
        public static string NIPCI5114 {
            get {
                return ResourceManager.GetString("NIPCI5114", resourceCulture);
            }
        }
        
        public static string NIPCI5122 {
            get {
                return ResourceManager.GetString("NIPCI5122", resourceCulture);
            }
        }
        
        public static string NIPCI5124 {
            get {
                return ResourceManager.GetString("NIPCI5124", resourceCulture);
            }
        }
        
        public static string NIPCI5142 {
            get {
                return ResourceManager.GetString("NIPCI5142", resourceCulture);
            }
        }
        
        public static string NIPCI5152 {
            get {
                return ResourceManager.GetString("NIPCI5152", resourceCulture);
            }
        }
        
        public static string NIPCI5153 {
            get {
                return ResourceManager.GetString("NIPCI5153", resourceCulture);
            }
        }
        
        public static string NIPCI5154 {
            get {
                return ResourceManager.GetString("NIPCI5154", resourceCulture);
            }
        }
        
        public static string NIPCI5922 {
            get {
                return ResourceManager.GetString("NIPCI5922", resourceCulture);
            }
        }
        
        public static string NIPCIe5155 {
            get {
                return ResourceManager.GetString("NIPCIe5155", resourceCulture);
            }
        }
        
        public static string NIPXI5105 {
            get {
                return ResourceManager.GetString("NIPXI5105", resourceCulture);
            }
        }
        
        public static string NIPXI5114 {
            get {
                return ResourceManager.GetString("NIPXI5114", resourceCulture);
            }
        }
        
        public static string NIPXI5122 {
            get {
                return ResourceManager.GetString("NIPXI5122", resourceCulture);
            }
        }
        
        public static string NIPXI5124 {
            get {
                return ResourceManager.GetString("NIPXI5124", resourceCulture);
            }
        }
        
        public static string NIPXI5142 {
            get {
                return ResourceManager.GetString("NIPXI5142", resourceCulture);
            }
        }
        
        public static string NIPXI5152 {
            get {
                return ResourceManager.GetString("NIPXI5152", resourceCulture);
            }
        }
        
        public static string NIPXI5153 {
            get {
                return ResourceManager.GetString("NIPXI5153", resourceCulture);
            }
        }
        
        public static string NIPXI5154 {
            get {
                return ResourceManager.GetString("NIPXI5154", resourceCulture);
            }
        }
        
        public static string NIPXI5922 {
            get {
                return ResourceManager.GetString("NIPXI5922", resourceCulture);
            }
        }
        
        public static string JalmeTec5105 {
            get {
                return ResourceManager.GetString("JalmeTec5105", resourceCulture);
            }
        }
        
        public static string JalmeTec5110 {
            get {
                return ResourceManager.GetString("JalmeTec5110", resourceCulture);
            }
        }
        
        public static string JalmeTec5111 {
            get {
                return ResourceManager.GetString("JalmeTec5111", resourceCulture);
            }
        }
        
        public static string JalmeTec5113 {
            get {
                return ResourceManager.GetString("JalmeTec5113", resourceCulture);
            }
        }
        
        public static string JalmeTec5114 {
            get {
                return ResourceManager.GetString("JalmeTec5114", resourceCulture);
            }
        }
        
        public static string JalmeTec5122 {
            get {
                return ResourceManager.GetString("JalmeTec5122", resourceCulture);
            }
        }
        
        public static string JalmeTec5142 {
            get {
                return ResourceManager.GetString("JalmeTec5142", resourceCulture);
            }
        }
        
        public static string JalmeTec5160_2CH {
            get {
                return ResourceManager.GetString("JalmeTec5160_2CH", resourceCulture);
            }
        }
        
        public static string JalmeTec5160_4CH {
            get {
                return ResourceManager.GetString("JalmeTec5160_4CH", resourceCulture);
            }
        }
        
        public static string JalmeTec5162_2CH {
            get {
                return ResourceManager.GetString("JalmeTec5162_2CH", resourceCulture);
            }
        }
        
        public static string JalmeTec5162_4CH {
            get {
                return ResourceManager.GetString("JalmeTec5162_4CH", resourceCulture);
            }
        }
        
        public static string JalmeTec5164 {
            get {
                return ResourceManager.GetString("JalmeTec5164", resourceCulture);
            }
        }
        
        public static string JalmeTec5170R_4CH {
            get {
                return ResourceManager.GetString("JalmeTec5170R_4CH", resourceCulture);
            }
        }
        
        public static string JalmeTec5170R_8CH {
            get {
                return ResourceManager.GetString("JalmeTec5170R_8CH", resourceCulture);
            }
        }
        
        public static string JalmeTec5171R_8CH {
            get {
                return ResourceManager.GetString("JalmeTec5171R_8CH", resourceCulture);
            }
        }
        
        public static string JalmeTec5172_4CH_325T {
            get {
                return ResourceManager.GetString("JalmeTec5172_4CH_325T", resourceCulture);
            }
        }
        
        public static string JalmeTec5172_8CH_325T {
            get {
                return ResourceManager.GetString("JalmeTec5172_8CH_325T", resourceCulture);
            }
        }
        
        public static string JalmeTec5172_8CH_410T {
            get {
                return ResourceManager.GetString("JalmeTec5172_8CH_410T", resourceCulture);
            }
        }
        
        public static string JalmeTec5185 {
            get {
                return ResourceManager.GetString("JalmeTec5185", resourceCulture);
            }
        }
        
        public static string JalmeTec5185_1M {
            get {
                return ResourceManager.GetString("JalmeTec5185_1M", resourceCulture);
            }
        }
        
        public static string JalmeTec5186 {
            get {
                return ResourceManager.GetString("JalmeTec5186", resourceCulture);
            }
        }
        
        public static string JalmeTec5186_1M {
            get {
                return ResourceManager.GetString("JalmeTec5186_1M", resourceCulture);
            }
        }
        
        public static string JalmeTec5622 {
            get {
                return ResourceManager.GetString("JalmeTec5622", resourceCulture);
            }
        }
        
        public static string JalmeTec5622_DD {
            get {
                return ResourceManager.GetString("JalmeTec5622_DD", resourceCulture);
            }
        }
        
        public static string TelveRexSystemDesignerSystemDiagramFeatureName {
            get {
                return ResourceManager.GetString("TelveRexSystemDesignerSystemDiagramFeatureName", resourceCulture);
            }
        }
        
        public static string TelveRexSystemDesignerSystemModelFeatureName {
            get {
                return ResourceManager.GetString("TelveRexSystemDesignerSystemModelFeatureName", resourceCulture);
            }
        }
        
        public static string SystemDesignerCommon2SystemDiagramFeatureName {
            get {
                return ResourceManager.GetString("SystemDesignerCommon2SystemDiagramFeatureName", resourceCulture);
            }
        }
        
        public static string SystemDesignerCommon2SystemModelFeatureName {
            get {
                return ResourceManager.GetString("SystemDesignerCommon2SystemModelFeatureName", resourceCulture);
            }
        }
        
        public static string GALTAVO5133 {
            get {
                return ResourceManager.GetString("GALTAVO5133", resourceCulture);
            }
        }
        
        public static string GALTAVO5132 {
            get {
                return ResourceManager.GetString("GALTAVO5132", resourceCulture);
            }
        }
        
        public static string USB {
            get {
                return ResourceManager.GetString("USB", resourceCulture);
            }
        }
        
        public static string Oscilloscope {
            get {
                return ResourceManager.GetString("Oscilloscope", resourceCulture);
            }
        }
        
        public static string Oscilloscopes {
            get {
                return ResourceManager.GetString("Oscilloscopes", resourceCulture);
            }
        }
    }
}

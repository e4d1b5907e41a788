namespace NationalInstruments.VI.Designer.Resources {
    // The test panel's string table (TestPanelStrings.resx); its texts are written from their names and their use.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TestPanelStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.VI.Designer.Resources.TestPanelStrings", typeof(TestPanelStrings).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ChangeNotAppliable => ResourceManager.GetString("ChangeNotAppliable", resourceCulture);

        internal static string ModifiedChangeNotAppliable => ResourceManager.GetString("ModifiedChangeNotAppliable", resourceCulture);

        internal static string WarningWindowPrefix => ResourceManager.GetString("WarningWindowPrefix", resourceCulture);
    }
}

// Written new, in the Designer's form: the string table the compile error message provider names (its ResourceManager).
namespace NationalInstruments.Restricted.DataComms.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class DataCommsErrorCategoryAttributeTitles {
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal DataCommsErrorCategoryAttributeTitles() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.Restricted.DataComms.Resources.DataCommsErrorCategoryAttributeTitles", typeof(DataCommsErrorCategoryAttributeTitles).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
    }
}

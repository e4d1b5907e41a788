// Written new, in the Designer's form: the string table the message provider of the same messages names (its
// ResourceManager).
namespace NationalInstruments.Compiler {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class GeneralBackEndCompilerErrors {
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal GeneralBackEndCompilerErrors() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.Compiler.GeneralBackEndCompilerErrors", typeof(GeneralBackEndCompilerErrors).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
    }
}

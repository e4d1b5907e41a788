/*
 * Supplies a compiler service whose MocPlugin is a MyMocPlugin built from Host once imports are
 * satisfied. Before OnImportsSatisfied runs, the field is still null and MocPlugin returns null.
 */
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.Compiler
{
    public class MyMocCompilerService : NationalInstruments.Compiler.CompilerService, IPartImportsSatisfiedNotification
    {
        private NationalInstruments.Compiler.MocPlugin _mocPlugin;

        public void OnImportsSatisfied()
        {
            _mocPlugin = new MyMocPlugin(Host, this);
        }

        protected override NationalInstruments.Compiler.MocPlugin MocPlugin
        {
            get { return _mocPlugin; }
        }
    }
}

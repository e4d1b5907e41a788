/*
 * Exposes a compiler service's plugin, which is created from the base Host and this service once
 * MEF reports that the part's imports are satisfied.
 */
namespace NationalInstruments.ExternalCode.Compiler
{
    internal class SharedLibraryEntryPointCompilerService : NationalInstruments.Compiler.CompilerService, System.ComponentModel.Composition.IPartImportsSatisfiedNotification
    {
        private NationalInstruments.Compiler.MocPlugin _mocPlugin;

        /// <summary>
        /// Returns null until OnImportsSatisfied has run.
        /// </summary>
        protected override NationalInstruments.Compiler.MocPlugin MocPlugin
        {
            get { return _mocPlugin; }
        }

        public void OnImportsSatisfied()
        {
            _mocPlugin = new SharedLibraryEntryPointPlugin(base.Host, this);
        }
    }
}

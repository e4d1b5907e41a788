using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// Matlab CompilerService class that describes how Matlab Moc files should be compiles.
    /// </summary>
    public class MatlabCompilerService : CompilerService
    {
        /// <summary>
        /// Created once in the constructor and returned by every MocPlugin read, so this service
        /// always hands out the same plugin instance.
        /// </summary>
        private MocPlugin _mocPlugin;

        /// <summary>
        /// The MatlabCompilerService constructor
        /// </summary>
        /// <param name="host">The composition host this plugin was loaded in.</param>
        public MatlabCompilerService(ICompositionHost host)
        {
            // Host must be assigned first because the plugin is built from Host on the next line.
            Host = host;
            // The plugin is given this service as its compiler service, tying the two together for
            // the service's lifetime.
            _mocPlugin = new MatlabMocPlugin(Host, this);
        }
        
        /// <summary>
        /// Gets the MocPlugin used by this compiler service.
        /// </summary>
        protected override MocPlugin MocPlugin => _mocPlugin;
        
        /// <summary>
        /// Compiles a file when it is loaded to generate a BuildSpec used in place of its build spec in the SourceModel.
        /// </summary>
        /// <param name="lockedSourceFile">The file being compiled.</param>
        /// <param name="priority">Used to determine if this CompileOnLoad Trigger can utilize this thread.</param>
        protected override void TriggerCompileOnLoad(ILockedSourceFile lockedSourceFile, AsyncTaskPriorityToken priority) => 
            AsyncHelpers.IgnoreAwait(TriggerCompileOnLoadPostDependenciesAsync(lockedSourceFile, priority));
    }
}

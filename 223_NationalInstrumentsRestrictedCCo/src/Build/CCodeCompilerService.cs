using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.Compiler;

namespace NationalInstruments.Restricted.CCode.Build
{
    /// <summary>
    /// Compiler Service used to Compile CCode
    /// </summary>
    internal sealed class CCodeCompilerService : TextCodeCompilerService
    {
        #region Fields / Variables

        /// <summary>
        /// Moc Plugin
        /// </summary>
        private MocPlugin _mocPlugin;
        #endregion

        #region Initialization and Configuration

        /// <summary>
        /// Create the CCode Specific Composite Moc Plugin
        /// </summary>
        public void Initialize(bool isForDll)
        {
            // Set up the compiler plugin for this target
            _mocPlugin = new CCodeMocPlugin(Host, this, isForDll);
        }

        #endregion

        /// <summary>
        /// The Moc Plugin
        /// </summary>
        protected override MocPlugin MocPlugin
        {
            // This is null until Initialize has run. Both factories call Initialize right after
            // creating the service.
            get { return _mocPlugin; }
        }
    }

    /// <summary>
    /// Exports the CCodeCompilerService when we are generating an executalbe
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(NationalInstruments.Compiler.CompilerService))]
    [BindsToKeyword(CCodeMocPlugin.MocBindingKeywordForCCode)]
    [BindOnTargeted]
    internal sealed class CCodeCompilerServiceInitialization : NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory
    {
        protected override NationalInstruments.SourceModel.Envoys.EnvoyService CreateService()
        {
            var envoyService = Host.CreateInstance<CCodeCompilerService>();
            // false selects DfirRootRuntimeType.CFunctionType in CCodeMocPlugin.
            envoyService.Initialize(false);
            return envoyService;
        }
    }

    /// <summary>
    /// Exports the CCodeCompilerService when we are generating a component
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(NationalInstruments.Compiler.CompilerService))]
    [BindsToKeyword(CCodeMocPlugin.MocBindingKeywordForCLibraryComponent)]
    [BindOnTargeted]
    internal sealed class CCodeCompilerServiceInitializationForComponent : NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory
    {
        protected override NationalInstruments.SourceModel.Envoys.EnvoyService CreateService()
        {
            var envoyService = Host.CreateInstance<CCodeCompilerService>();
            // true selects DfirRootRuntimeType.BuiltCDllComponentType in CCodeMocPlugin.
            envoyService.Initialize(true);
            return envoyService;
        }
    }
}

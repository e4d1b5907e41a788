using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.Matlab.Compiler
{

    /// <summary>
    /// Represents entry point compiler plugin.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("MatlabEntryPoint.Moc",
                    "http://www.ni.com/Matlab")]
    [BindOnTargeted]
    public class MatlabEntryPointCompilerServiceFactory : EnvoyServiceFactory
    {
        #region Overrides of EnvoyServiceFactory

        /// <summary>
        /// Method create <see cref="MatlabEntryPointCompilerService"/>.
        /// </summary>
        /// <returns>Instance of <see cref="MatlabEntryPointCompilerService"/>.</returns>
        protected override EnvoyService CreateService()
        {
            // Each call builds a new service with its own moc plugin, bound to this factory's
            // host.
            return new MatlabEntryPointCompilerService(Host);
        }

        #endregion
    }
}

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("NationalInstruments.Tools.PluginTests.Restricted.Matlab.11011")] // Allow internal tests for Restricted/Matlab/Compiler access to these objects.
[assembly: InternalsVisibleTo(NationalInstruments.MocCommon.HostAssemblyList.CompleteList)]

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// Matlab CompilerServiceFactory.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("Matlab.Moc", "http://www.ni.com/Matlab")]
    [BindOnTargeted]
    public class MatlabCompilerServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates an instance of the MatlabCompilerService.
        /// </summary>
        protected override EnvoyService CreateService() => new MatlabCompilerService(Host);
    }
}

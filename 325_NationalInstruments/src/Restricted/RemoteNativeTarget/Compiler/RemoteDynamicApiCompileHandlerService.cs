using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Provides a factory service for creating a <see cref="DynamicApiCompileHandler"/> for a remote target.
    /// </summary>
    [BindsToKeyword("RemoteExecutionTarget")]
    [ExportEnvoyServiceFactory(typeof (ITargetCompileHandlerFactory))]
    public class RemoteDynamicApiCompileHandlerService : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates an instance of <see cref="NationalInstruments.SourceModel.Envoys.EnvoyService"/>.
        /// </summary>
        /// <remarks>Derived classes should override this method rather than <see cref="EnvoyServiceFactory.CreateService"/>
        /// to create a new instance of a service.</remarks>
        protected override EnvoyService CreateService()
        {
            // Use CreateInstance here otherwise the class does not have an EnvoyHost environment.
            return Host.CreateInstance<DynamicApiCompileHandlerFactory>();
        }
    }
}

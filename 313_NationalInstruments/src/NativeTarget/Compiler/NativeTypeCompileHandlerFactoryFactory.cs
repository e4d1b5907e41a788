using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// The factory factory for <see cref="NativeTypeCompileHandlerFactory"/> objects.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    public class NativeTypeCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the contained service.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // Each call creates a new factory. The factory itself keeps no state.
            return new NativeTypeCompileHandlerFactory();
        }
    }

    /// <summary>
    /// The target compile handler factory for the <see cref="NativeTypeCompileHandler" />. Used to create the instance
    /// and pass proper arguments.
    /// </summary>
    internal sealed class NativeTypeCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        /// <summary>
        /// Create a new <see cref="TargetCompileHandler" /> for the native type definitions.
        /// </summary>
        /// <param name="parent">The parent <see cref="TargetCompiler"/>.</param>
        /// <param name="scheduledActivityManager">The activity manager for limiting core affinity.</param>
        /// <returns>The <see cref="TargetCompileHandler" />.</returns>
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            // The cast assumes that this factory is bound only to native target compilers. Any
            // other DelegatingTargetCompiler throws an InvalidCastException here.
            return new NativeTypeCompileHandler((NativeTargetCompiler)parent, scheduledActivityManager, Host.GetSharedExportedValue<IJsonTypeSerialization>());
        }
    }
}

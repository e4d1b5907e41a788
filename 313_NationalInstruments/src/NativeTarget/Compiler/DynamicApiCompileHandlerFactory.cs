using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <remarks>
    /// This attribute, used by the Component Manager, is required in addition to <see cref="ExportAttribute"/> since
    /// exported concrete types of this interface must correspond to one component per environment instead of one component total.
    /// </remarks>
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory)),
     BindsToKeyword("InProcessNativeDesktopTarget", "")]
    public class DynamicApiCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the service.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // Each service instance gets a new, stateless factory.
            return new DynamicApiCompileHandlerFactory();
        }
    }

    /// <summary>
    /// Class responsible for making a Windows Native Desktop Compile handler factory.
    /// </summary>
	public sealed class DynamicApiCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        /// <summary>
        /// Creates a compile handler that can handle the given Dfir type.
        /// </summary>
		public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
			// The cast throws InvalidCastException if the parent is not a NativeTargetCompiler.
			var nativeCompiler = (NativeTargetCompiler)parent;
			return new DynamicApiCompileHandler(nativeCompiler, scheduledActivityManager);
        }
    }
}

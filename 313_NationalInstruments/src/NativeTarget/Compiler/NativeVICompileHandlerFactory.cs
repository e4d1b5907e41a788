/*
 * An envoy service factory, bound to the "InProcessNativeDesktopTarget" keyword, creates a
 * NativeVICompileHandlerFactory. That service then builds a NativeVICompileHandler for each parent
 * compiler, taking its dependencies from the host's shared exports.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Compiler
{
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    public class NativeVICompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the service.
        /// </summary>
        /// <returns>The created service</returns>
        protected override EnvoyService CreateService()
        {
            return new NativeVICompileHandlerFactory();
        }
    }

    public sealed class NativeVICompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            // The cast throws InvalidCastException unless parent is a NativeTargetCompiler. Only
            // the template repository is fetched with the OrDefault variant, so it may be the
            // default value while the other three exports are not.
            return new NativeVICompileHandler(
                (NativeTargetCompiler) parent,
                scheduledActivityManager,
                Host.GetSharedExportedValue<IJsonTypeSerialization>(),
                Host.GetSharedExportedValue<PropertyNodeDecompositionManager>(),
                Host.GetSharedExportedValueOrDefault<ITemplateRepository>(),
                Host.GetSharedExportedValue<NativeMethodCallPreambleDfirTransformManager>());
        }
    }
}

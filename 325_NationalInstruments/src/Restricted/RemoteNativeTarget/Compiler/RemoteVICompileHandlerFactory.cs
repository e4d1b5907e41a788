/*
 * Builds RemoteVICompileHandler instances for remote targets after checking that the parent
 * compiler is a RemoteNativeTargetCompiler. It pulls the serializer, property node decomposition,
 * template and preamble services from the composition host.
 */
namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    using NationalInstruments.Core;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Transforms;
    using NationalInstruments.Compiler;
    using NationalInstruments.NativeTarget.Serialization;
    using NationalInstruments.SourceModel.Envoys;
    using System;

    internal sealed class RemoteVICompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            var targetCompiler = parent as RemoteNativeTargetCompiler;
            // The type check comes before construction, so a wrong parent is rejected with an
            // ArgumentException naming parent; without it, the as cast above would pass null on.
            if (!(parent is RemoteNativeTargetCompiler))
            {
                throw new ArgumentException("Parent should be a RemoteNativeTargetCompiler", nameof(parent));
            }

            // Each shared exported value is fetched again on every call to Create.
            return new RemoteVICompileHandler(
                    targetCompiler,
                    scheduledActivityManager,
                    Host.GetSharedExportedValue<IJsonTypeSerialization>(),
                    Host.GetSharedExportedValue<PropertyNodeDecompositionManager>(),
                    Host.GetSharedExportedValue<ITemplateRepository>(),
                    Host.GetSharedExportedValue<NativeMethodCallPreambleDfirTransformManager>());
        }
    }
}

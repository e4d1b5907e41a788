using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.Restricted.RemoteNativeTarget;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.SourceModel;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    ///     The remote target compiler.
    /// </summary>
    internal class BuiltApplicationDebugTargetCompiler : RemoteNativeTargetCompiler
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="BuiltApplicationDebugTargetCompiler" /> class.
        /// </summary>
        /// <param name="operatingSystem">
        ///     The operating system.
        /// </param>
        /// <param name="processor">
        ///     The processor.
        /// </param>
        /// <param name="mocCompiler">
        ///     The moc compiler.
        /// </param>
        /// <param name="scheduledActivityManager">
        ///     The scheduled activity manager.
        /// </param>
        /// <param name="cache">
        ///     The cache.
        /// </param>
        /// <param name="targetCompilerIdentity">
        ///     The Target Compiler Identity.
        /// </param>
        /// <param name="factories">
        ///     The factories.
        /// </param>
        /// <param name="serializer">
        /// Json serializer
        /// </param>
        public BuiltApplicationDebugTargetCompiler(
            TargetOperatingSystem operatingSystem,
            TargetProcessor processor,
            IAnyMocCompiler mocCompiler,
            IScheduledActivityManager scheduledActivityManager,
            IPersistentCache cache,
            TargetCompilerIdentity targetCompilerIdentity,
            IEnumerable<ITargetCompileHandlerFactory> factories,
            IJsonTypeSerialization serializer,
            ITargetCompilerLookup targetCompilerLookup,
            ITypeServiceQueryable typeServiceQueryable)
            : base(operatingSystem, processor, mocCompiler, scheduledActivityManager, cache, targetCompilerIdentity, factories, serializer, targetCompilerLookup, typeServiceQueryable)
        {
        }
    }
}

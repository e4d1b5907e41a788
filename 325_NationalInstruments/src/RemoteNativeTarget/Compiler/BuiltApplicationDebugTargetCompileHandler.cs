/*
 * Lets the built application debug target pass through compilation without producing anything. The
 * handler accepts every runtime type and every property node, predicts no signature, and answers
 * each compile request at once with a completed cache entry that has no dependencies and no built
 * package. A nested envoy service factory, bound to the BuiltApplicationDebugTarget keyword, hands
 * out a factory whose Create casts the delegating parent compiler to
 * BuiltApplicationDebugTargetCompiler before it builds the handler.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// This type handles the translation of a built application debug target into a built C++ application debug target.
    /// </summary>
    internal class BuiltApplicationDebugTargetCompileHandler : NativeTargetCompileHandler
    {
        public BuiltApplicationDebugTargetCompileHandler(BuiltApplicationDebugTargetCompiler parent, IScheduledActivityManager scheduledActivityManager) : base(parent, scheduledActivityManager)
        {
        }

        /// <inheritdoc />
        public override PropertyNodeInstanceTypeChecker PropertyNodeChecker => new PropertyNodeInstanceTypeChecker(x => { return true; });

        /// <inheritdoc />
        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // Returning true for every runtime type means no DFIR root passed to this handler is
            // turned away.
            return true;
        }


        /// <summary>
        /// Returning false means the default build specification for this target is not treated as
        /// eager.
        /// </summary>
        public override bool IsDefaultBuildSpecEager()
        {
            return false;
        }

        /// <inheritdoc />
        public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            // Predictions unnecessary as we're doing no work here
            return null;
        }
        /// <summary>
        /// The cache entry is marked Complete and stamped with the DFIR root's semantic revision
        /// id, with an empty dependency list and a default BuiltPackageToken. The signature half of
        /// the tuple is null, which matches the null prediction above.
        /// </summary>
        public override Task<System.Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(CompileSpecification compileSpecification, DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            // We don't actually do any compiling here; we only report a successful cache entry.
            return Task.FromResult(new System.Tuple<CompileCacheEntry, CompileSignature>(new CompileCacheEntry(CompileState.Complete, Enumerable.Empty<DfirDependencyEntry>(), default(BuiltPackageToken), targetDfir.GetSemanticRevisionId()), null));
        }
    }

    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    internal class BuiltApplicationDebugTargetCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService() => new BuiltApplicationDebugTargetCompileHandlerFactory();

        #region Nested Types

        /// <summary>
        /// Factory for creating the specified compile handler
        /// </summary>
        private sealed class BuiltApplicationDebugTargetCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
        {
            /// <inheritdoc/>
            public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
            {
                // Casting through object lets the conversion compile whatever the static relation
                // of the two types is. At run time it throws InvalidCastException if parent is not
                // a BuiltApplicationDebugTargetCompiler.
                return new BuiltApplicationDebugTargetCompileHandler((BuiltApplicationDebugTargetCompiler)(object)parent, scheduledActivityManager);
            }
        }
        #endregion
    }
}

/*
 * Creates the compile handler that builds the DfirRoot of a shared resource collection. The
 * handler reads the member compile specifications that the initializer stored on the DfirRoot,
 * wraps them in a SharedResourceCollectionBuiltPackage, and adds that package to the compiler's
 * built package cache. It then turns the returned token into a compile cache entry marked as
 * rebuilt at top level. The compile signature depends only on the DfirRoot's name and reentrancy,
 * so the same signature is predicted on every build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler
{
    /// <summary>
    /// A compile handler factory that handles building <see cref="SharedResourceCollection"/>.
    /// </summary>
    public sealed class SharedResourceCollectionCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        /// <inheritdoc />
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            // Each call returns a new handler bound to the given parent compiler and activity
            // manager, so handlers share no state.
            return new SharedResourceCollectionCompileHandler(parent, scheduledActivityManager);
        }

        private class SharedResourceCollectionCompileHandler : TargetCompileHandler
        {
            public SharedResourceCollectionCompileHandler(DelegatingTargetCompiler compiler,
                IScheduledActivityManager scheduledActivityManager)
                : base(compiler, scheduledActivityManager)
            {
            }

            /// <inheritdoc />
            public override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(
                CompileSpecification compileSpecification, DfirRoot targetDfir, CompileCancellationToken cancellationToken,
                ProgressToken progressToken, CompileThreadState compileThreadState)
            {
                // The assert catches a dispatch for a DfirRoot of another runtime type, because
                // CanHandleThis accepts only the collection runtime type.
                Log.Assert(1061152451u,
                    CanHandleThis(targetDfir.RuntimeType),
                    "Should not have been called for this build spec");

                // These are the specifications recorded by SetResources during DfirRoot
                // generation. The built package copies them into its own list, so later changes to
                // the attribute's list do not alter the package.
                IEnumerable<CompileSpecification> resources = targetDfir.GetResources();
                IBuiltPackage builtPackage = new SharedResourceCollectionBuiltPackage(
                    runtimeEntityIdentity: compileSpecification,
                    targetIdentity: targetDfir.BuildSpec.TargetName,
                    resources: resources,
                    metadata: CompileMetadataAttributeHelper.GetCompileMetadata(targetDfir)
                    );

                // The package must be cached first, because the cache entry created below refers
                // to it only through this token.
                BuiltPackageToken token = Compiler.AddToBuiltPackagesCache(builtPackage);

                // Don't need to change the startup or unload strategies as these values don't affect
                // the built package this handler creates (rebuilt package), the built package has already
                // been created above (no compiler configs are being used).

                // Create the cache entry
                var cacheEntry = await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(CompileState.RebuiltTopLevel, targetDfir, token, compileThreadState);

                // Passing null as the previous signature is harmless, because
                // PredictCompileSignatureCore never reads that argument.
                return Tuple.Create(cacheEntry, PredictCompileSignatureCore(targetDfir, null));
            }

            public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
            {
                return runtimeType == SharedResourceCollectionRuntimeTypes.CollectionRuntimeType;
            }

            /// <inheritdoc />
            public override bool IsDefaultBuildSpecEager()
            {
                return false;
            }

            /// <inheritdoc />
            public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
            {
                // The signature has no parameters and uses standard thread affinity, normal
                // priority and StdCall. Its reentrancy comes from the DfirRoot, which the
                // collection initializer sets to NotSupported.
                return new CompileSignature(targetDfir.Name, Enumerable.Empty<CompileSignatureParameter>(), targetDfir.Reentrancy,
                    false, false, ThreadAffinity.Standard, false, false, ExecutionPriority.Normal, CallingConvention.StdCall);
            }
        }
    }
}

/*
 * Provides the target services for envoys bound to the CompareTarget keyword in the compare-engine
 * namespace. These services expose a compiler but return null for the deployer and the execution
 * target. When a service attaches to an envoy, it builds a CompareTargetCompiler from shared host
 * exports and from the envoy's project cache, compile-handler factories and compiler lookup. The
 * compiler generates no code: a compile stores an empty built package in the built-packages cache
 * and returns a complete cache entry together with a predicted signature. Its capability members
 * turn off debugging, recursion and error terminals on property nodes, and allow no inferred
 * fixed-size arrays.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.Comparison.CompareEngine.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Compiler
{
    /// <summary/>
    [ExportEnvoyServiceFactory(typeof(ITargetCompilerServices))]
    [BindsToKeyword(CompareTarget.ModelDefinitionTypeString, CompareEngineNamespaceSchema.ParsableNamespaceName)]
    public class CompareTargetCompilerServicesFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            // Each call returns a new service, and its Compiler stays null until OnAttached runs
            // for an envoy.
            return new CompareTargetCompilerServices();
        }

        private class CompareTargetCompilerServices : TargetServices
        {
            /// <summary>
            /// Set only in OnAttached, so the Compiler property returns null before attachment, and
            /// a later attach replaces it.
            /// </summary>
            private TargetCompiler _compiler;
            public override TargetCompiler Compiler { get { return _compiler; } }
            /// <summary>
            /// Returning null means this target offers no deployer.
            /// </summary>
            public override TargetDeployer DeployTarget { get { return null; } }
            /// <summary>
            /// Returning null means this target offers no execution target.
            /// </summary>
            public override IExecutionTarget ExecutionTarget { get { return null; } }
            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);
                // The identity is derived from the attached envoy and becomes the compiler's
                // qualified target name.
                var targetName = new TargetCompilerIdentity(associatedEnvoy);
                // The MOC compiler and the scheduled activity manager are shared host exports. The
                // cache and the compiler lookup come from the envoy's project, and the
                // compile-handler factories are queried from the envoy itself.
                _compiler = new CompareTargetCompiler(
                    Host.GetSharedExportedValue<AnyMocCompiler>(),
                    Host.GetSharedExportedValue<ScheduledActivityManager>(),
                    associatedEnvoy.Project.GetPersistentCache(),
                    targetName,
                    associatedEnvoy.QueryService<ITargetCompileHandlerFactory>(),
                    associatedEnvoy.Project.GetTargetCompilerLookup());
            }
        }
        /// <summary> Implementation of target compiler</summary>
        private class CompareTargetCompiler : DelegatingTargetCompiler
        {
            /// <summary>
            /// Constructor for CompareTargetCompiler class
            /// </summary> 
            public CompareTargetCompiler(IAnyMocCompiler mocCompiler, IScheduledActivityManager scheduledActivityManager, IPersistentCache cache, TargetCompilerIdentity targetQualifiedName, IEnumerable<ITargetCompileHandlerFactory> factories, ITargetCompilerLookup targetCompilerLookup)
                : base(mocCompiler, scheduledActivityManager, cache, targetQualifiedName, factories, targetCompilerLookup)
            {
            }
            /// <inheritdoc/>
            public override CodeId TargetCodeId
            {
                // Reports the kx86Win64CodeID code id, even though CompileCoreAsync emits no code.
                get { return CodeId.kx86Win64CodeID; }
            }

            /// <inheritdoc/>
            public override string TargetKind
            {
                // Fixed kind string that distinguishes this compiler from other target kinds.
                get { return "CompareKind"; }
            }
            /// <inheritdoc/>
            public override bool SupportsErrorTerminalsOnPropertyNode
            {
                get { return false; }
            }

            /// <inheritdoc/>
            public override bool SupportsDebugging
            {
                get { return false; }
            }
            /// <inheritdoc/>
            public override int MaximumInferredFixedSizeArraySize
            {
                // Zero, so no fixed-size array sizes are inferred for this target.
                get { return 0; }
            }

            /// <inheritdoc/>
            public override IEnumerable<string> GetReservedPropertyNames()
            {
                // Returns an empty sequence rather than null, so callers can enumerate it
                // directly.
                return Enumerable.Empty<string>();
            }

            /// <summary> Returns if recursion is supported</summary>
            /// <inheritdoc/>
            public override bool IsRecursionSupported()
            {
                // Recursion is never supported on this target.
                return false;
            }

            /// <inheritdoc/>
            public override Task TargetCheckNodeAsync(NationalInstruments.Dfir.Node targetDfirNode)
            {
                // Comparison does not check any nodes at this time.
                return Task.CompletedTask;
            }

            /// <summary>
            /// Creates the child build spec
            /// </summary>
            /// <param name="parentBuildSpec"> The build specification of parent</param>
            /// <param name="childQualifiedName"> Extended qualified name</param>
            public override NationalInstruments.Dfir.BuildSpec CreateChildBuildSpec(NationalInstruments.Dfir.BuildSpec parentBuildSpec, CompilableDefinitionName childQualifiedName)
            {
                // The child spec inherits from its parent (its target, symbols and source name).
                return parentBuildSpec.CreateChildBuildSpec(childQualifiedName);
            }
            /// <summary>
            /// Creates the default build specification
            /// </summary>
            /// <param name="topLevelSourceModelName"> Qualified name of the top level source model</param>
            /// <param name="symbolTable"> The symbol table to use</param>
            public override NationalInstruments.Dfir.BuildSpec CreateDefaultBuildSpec(CompilableDefinitionName topLevelSourceModelName, IReadOnlySymbolTable symbolTable)
            {
                // The default spec: this compiler's target with the given symbols.
                return new NationalInstruments.Dfir.BuildSpec(TargetCompilerIdentity, symbolTable);
            }

            /// <inheritdoc/>
            protected override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(CompileSpecification specAndQName, NationalInstruments.Dfir.DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
            {
                // The package lists no child compile specifications and carries only the DFIR's
                // compile metadata.
                var builtPackage = new EmptyBuiltPackage(specAndQName, TargetName, Enumerable.Empty<CompileSpecification>(), targetDfir.GetCompileMetadata());
                // Registers the package so that its token, stored in the cache entry below, can be
                // resolved later.
                AddToBuiltPackagesCache(builtPackage);
                // The entry is created in the Complete state straight away, because there is no
                // further compile work.
                CompileCacheEntry cacheEntryToReturn = await CreateStandardCompileCacheEntryFromDfirRootAsync(CompileState.Complete, targetDfir, builtPackage.Token, compileThreadState);
                // No previous signature is passed, since PredictCompileSignatureCore does not read
                // it.
                CompileSignature predictedSignature = PredictCompileSignatureCore(targetDfir, null);
                return Tuple.Create(cacheEntryToReturn, predictedSignature);
            }
            /// <inheritdoc/>
            public override bool IsDefaultBuildSpecEager(NationalInstruments.Dfir.DfirRootRuntimeType runtimeType)
            {
                // The default build spec is never eager, whatever the runtime type.
                return false;
            }
            /// <inheritdoc/>
            protected override CompileSignature PredictCompileSignatureCore(NationalInstruments.Dfir.DfirRoot targetDfir, CompileSignature previousSignature)
            {
                // The signature has no parameters, so it depends only on the DFIR's name,
                // declaring type, reentrancy and InlineIntoCaller, which fills two arguments. The
                // two false flags, ThreadAffinity.Either, Normal priority and StdCall are fixed.
                return new CompileSignature
                    (
                        targetDfir.Name,
                        Enumerable.Empty<CompileSignatureParameter>(),
                        targetDfir.GetDeclaringType(),
                        targetDfir.Reentrancy,
                        false,
                        false,
                        ThreadAffinity.Either,
                        targetDfir.InlineIntoCaller,
                        targetDfir.InlineIntoCaller,
                        ExecutionPriority.Normal,
                        System.Runtime.InteropServices.CallingConvention.StdCall
                    );
            }
        }
    }
}

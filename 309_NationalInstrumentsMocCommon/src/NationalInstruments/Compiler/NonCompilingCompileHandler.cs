/*
 * Compiles definitions whose runtime type is the non-compiling type by producing no code at all.
 * The handler records an empty built package that carries only the definition's dependency names
 * and compile metadata. It then turns that package into a standard compile cache entry and pairs
 * it with a signature that has no parameters. The envoy service factory creates a
 * NonCompilingCompileHandlerFactory, and that factory creates one handler for each target compiler
 * that asks for one.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{    
    internal sealed class NonCompilingCompileHandler : TargetCompileHandler
    {
        public NonCompilingCompileHandler(DelegatingTargetCompiler targetCompiler, Core.IScheduledActivityManager scheduledActivityManager)
            : base(targetCompiler, scheduledActivityManager)
        {
        }
        
        /// <summary>
        /// Only the non-compiling runtime type is accepted, so every other runtime type is left to
        /// other handlers.
        /// </summary>
        public override bool CanHandleThis(Dfir.DfirRootRuntimeType runtimeType)
        {
            return runtimeType == Dfir.DfirRootRuntimeType.NonCompilingType;
        }

        public override bool IsDefaultBuildSpecEager()
        {
            return false;
        }
        
        /// <summary>
        /// previousSignature is ignored, so the result depends only on targetDfir: its name,
        /// declaring type, reentrancy and inline setting. The inline setting fills both inline
        /// arguments, and the remaining options are fixed at Either affinity, Normal priority and
        /// StdCall.
        /// </summary>
        public override CompileSignature PredictCompileSignatureCore(Dfir.DfirRoot targetDfir, CompileSignature previousSignature)
        {
            // The non-compiling type doesn't have any compiled code, so it doesn't have any parameters as far as the calling VI
            // is concerned.
            return new CompileSignature(targetDfir.Name, 
                Enumerable.Empty<CompileSignatureParameter>(), 
                DeclaringTypeHelper.GetDeclaringType(targetDfir),
                targetDfir.Reentrancy, 
                false, 
                false, 
                ThreadAffinity.Either, 
                targetDfir.InlineIntoCaller, 
                targetDfir.InlineIntoCaller, 
                ExecutionPriority.Normal, 
                System.Runtime.InteropServices.CallingConvention.StdCall);
        }
        
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(CompileSpecification compilerSpecification, 
            Dfir.DfirRoot targetDfir, 
            CompileCancellationToken cancellationToken, 
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            // Compilation must only be reached for runtime types that CanHandleThis accepts.
            Log.Assert(2267737782, this.CanHandleThis(targetDfir.RuntimeType), "Should not have been called for this build spec");
            
            // Each dependency's dependee name is converted to a compile specification, so the
            // empty package still lists what the definition depends on.
            IBuiltPackage builtPackage = new EmptyBuiltPackage(
                compilerSpecification,
                Compiler.TargetName, 
                from dependency in targetDfir.Dependencies
                select Dfir.DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationDuringMigration(dependency.DependeeName),
                CompileMetadataAttributeHelper.GetCompileMetadata(targetDfir));
            
            // The package goes into the compiler's built-package cache before the cache entry that
            // refers to its token is created.
            Compiler.AddToBuiltPackagesCache(builtPackage);
            var projectCacheEntry = await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(CompileState.EmptyBuiltPackage, 
                targetDfir,
                builtPackage.Token,
                compileThreadState);

            // The returned signature comes from the same prediction with no previous signature, so
            // a compiled result matches the signature that callers were given.
            return Tuple.Create(projectCacheEntry, PredictCompileSignatureCore(targetDfir, null));
        }
    }

    /// <summary>
    /// Handles compiling cases where we know we should not compile because it is not found to be compilable (as in libraries and terminal types)
    /// </summary>
    [SourceModel.Envoys.ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [Core.BindsToKeyword("AnyTarget")]
    public class NonCompilingCompileHandlerFactoryFactory : SourceModel.Envoys.EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override SourceModel.Envoys.EnvoyService CreateService()
        {
            return new NonCompilingCompileHandlerFactory();
        }
    }

    /// <summary>
    /// Compiler handler that causes this compiler to be ignored.
    /// </summary>
    public sealed class NonCompilingCompileHandlerFactory : SourceModel.Envoys.EnvoyService, ITargetCompileHandlerFactory
    {
        /// <inheritdoc/>
        public TargetCompileHandler Create(DelegatingTargetCompiler targetCompiler, Core.IScheduledActivityManager scheduledActivityManager)
        {
            // Each call builds a new handler bound to the given target compiler and scheduler.
            return new NonCompilingCompileHandler(targetCompiler, scheduledActivityManager);
        }
    }
}

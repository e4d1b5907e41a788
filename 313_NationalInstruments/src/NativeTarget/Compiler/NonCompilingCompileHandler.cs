/*
 * Handles DFIR roots of the non-compiling runtime type without producing code. Compiling builds an
 * EmptyBuiltPackage that lists the root's dependencies and compile metadata, adds it to the
 * compiler's built package cache, then asks the compiler for a standard cache entry in the
 * EmptyBuiltPackage state. The entry is paired with the signature from
 * PredictCompileSignatureCore, so prediction and compilation report the same signature.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Target Compile Handler for the Non-compiling build specs
    /// </summary>
    sealed class NonCompilingCompileHandler : TargetCompileHandler
    {
        #region Construction
        /// <inheritdoc />
        public NonCompilingCompileHandler(DelegatingTargetCompiler targetCompiler, Core.IScheduledActivityManager scheduledActivityManager)
            : base(targetCompiler, scheduledActivityManager)
        {
        }
        #endregion

        #region Overrides
        /// <inheritdoc />
        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // Only the non-compiling runtime type is accepted; CompileCoreAsync asserts this same
            // check on entry.
            return runtimeType == DfirRootRuntimeType.NonCompilingType;
        }

        /// <inheritdoc />
        public override bool IsDefaultBuildSpecEager() { return false; }
        #endregion

        #region Signature Prediction
        /// <inheritdoc />
        public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            // The signature has no parameters and takes only the name, declaring type, reentrancy
            // and InlineIntoCaller (passed for two arguments) from the root; the rest are fixed,
            // including user interface thread affinity, normal priority and stdcall.
            // previousSignature is ignored, so the result depends on the root alone.
            return new CompileSignature(
                targetDfir.Name,
                Enumerable.Empty<CompileSignatureParameter>(),
                DeclaringTypeHelper.GetDeclaringType(targetDfir),
                targetDfir.Reentrancy,
                false,
                false,
                ThreadAffinity.UserInterface,
                targetDfir.InlineIntoCaller,
                targetDfir.InlineIntoCaller,
                ExecutionPriority.Normal,
                CallingConvention.StdCall);
        }
        #endregion

        #region Build
        /// <inheritdoc />
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(CompileSpecification compilerSpecification, DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            Core.Log.Assert(2267737782, CanHandleThis(targetDfir.RuntimeType), "Should not have been called for this build spec");

            // Create a dummy built package so that this build spec can be recognized as a dependency.
            var builtPackage =
                new EmptyBuiltPackage(compilerSpecification,
                    this.Compiler.TargetName,
                    targetDfir.Dependencies.Select(dependency => NationalInstruments.Dfir.DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationDuringMigration(dependency.DependeeName)), CompileMetadataAttributeHelper.GetCompileMetadata(targetDfir));

            // The package is cached before the cache entry is created, so the token passed on the
            // next call refers to a package already in the cache.
            this.Compiler.AddToBuiltPackagesCache(builtPackage);

            // The cache entry points at the empty package through its token, so its state is
            // an empty built package with no real code behind it.
            var compileCacheEntry = await this.Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(CompileState.EmptyBuiltPackage, targetDfir, builtPackage.Token, compileThreadState);
            // Null is passed because the prediction ignores the previous signature; the result
            // equals the signature predicted before compiling.
            var signature = PredictCompileSignatureCore(targetDfir, null);

            return Tuple.Create(compileCacheEntry, signature);
        }
        #endregion
    }
}

/*
 * Compiles external-file DFIR roots into a built package that carries only the file's relative
 * path. CanHandleThis accepts only the ExternalFileType runtime type. CompileCoreAsync reads the
 * path stored on the root, wraps it in an ExternalFileBuiltPackage with no dependencies, and adds
 * that package to the compiler's built-package cache. It then builds a complete cache entry from
 * the returned token. The signature is the same empty, parameterless one both when predicted and
 * after compiling.
 */
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Target compile handler for external files.
    /// </summary>
    public class ExternalFileCompileHandler : TargetCompileHandler
    {
        /// <inheritdoc/>
        public ExternalFileCompileHandler(DelegatingTargetCompiler targetCompiler, IScheduledActivityManager scheduledActivityManager)
            : base(targetCompiler, scheduledActivityManager)
        {
        }

        /// <inheritdoc/>
        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // The moc plugin gives a root this runtime type only while the external-file compile
            // toggle is on, so with the toggle off no root reaches this handler.
            return runtimeType == DfirRootRuntimeType.ExternalFileType;
        }

        /// <inheritdoc />
        public override bool IsDefaultBuildSpecEager()
        {
            return false;
        }

        /// <inheritdoc/>
        public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            // The previous signature is ignored. The result depends only on the root's name,
            // declaring type, reentrancy and inlining flag, so repeated predictions for one root
            // agree.
            return CreateEmptyCompileSignature(targetDfir);
        }

        /// <inheritdoc/>
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>>
            CompileCoreAsync(CompileSpecification compileSpecification, DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            // This is the path that the moc plugin stored on the root through
            // SetPathRelativeToComponentRoot.
            var pathRelativeToComponentRoot = targetDfir.GetPathRelativeToComponentRoot();
            // The dependency list is empty, so an external file pulls no other compile
            // specifications into the build.
            var builtPackage = new ExternalFileBuiltPackage(compileSpecification, targetDfir.BuildSpec.TargetName, Enumerable.Empty<CompileSpecification>(), CompileMetadataAttributeHelper.GetCompileMetadata(targetDfir), pathRelativeToComponentRoot);
            // The package must be cached before the entry is created, because the entry refers to
            // it only through this token.
            var packageToken = Compiler.AddToBuiltPackagesCache(builtPackage);
            var entry = await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(CompileState.Complete, targetDfir, packageToken, compileThreadState);

            // The generated code is simply an empty DFIR
            var signature = PredictCompileSignatureCore(targetDfir, null);
            // The signature comes from the prediction method with no previous signature, so the
            // compiled signature always matches the predicted one.
            return Tuple.Create(entry, signature);        
        }

        private static CompileSignature CreateEmptyCompileSignature(DfirRoot targetDfir)
        {
            // The root's InlineIntoCaller flag is passed for two separate parameters.
            return new CompileSignature(
                targetDfir.Name,
                Enumerable.Empty<CompileSignatureParameter>(),
                DeclaringTypeHelper.GetDeclaringType(targetDfir),
                targetDfir.Reentrancy,
                false,
                false,
                ThreadAffinity.SameAsCaller,
                targetDfir.InlineIntoCaller,
                targetDfir.InlineIntoCaller,
                ExecutionPriority.Normal,
                CallingConvention.StdCall);
        }
    }
}

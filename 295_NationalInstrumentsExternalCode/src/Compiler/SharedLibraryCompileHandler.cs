using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// Compiles a Shared Library Call Node into a shared library.
    /// </summary>
    public sealed class SharedLibraryCompileHandler : NativeTargetCompileHandler
    {
        /// <summary>
        /// Initializes an instance of the <see cref="SharedLibraryCompileHandler"/> class.
        /// </summary>
        /// <param name="compiler">Target compiler that should consume the compile handler.</param>
        /// <param name="scheduledActivityManager">Wraps an instance of the ConcurrencyScheduler and CommonRuntimeScheduler.</param>
        public SharedLibraryCompileHandler(NativeTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager)
            : base(compiler, scheduledActivityManager)
        {
        }

        /// <inheritdoc />
        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // Only roots whose runtime type is the shared library runtime type are compiled here;
            // every other root is left to other handlers.
            return runtimeType == SharedLibraryMocIdentifiers.SharedLibraryRuntimeType;
        }

        /// <inheritdoc />
        public override bool IsDefaultBuildSpecEager()
        {
            return true;
        }

        /// <inheritdoc />
        public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            // The predicted signature depends only on the root's name, so it never differs from
            // the previous signature for the same name.
            return CreateCompileSignature(targetDfir.Name);
        }

        /// <inheritdoc />
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(
            CompileSpecification compileSpecification,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            // Library path, copy-on-deploy flag, entry points and compile metadata are all read
            // from the root and frozen into the package built below.
            var sharedLibraryInformation = SharedLibraryCompileHelper.GetSharedLibraryInformation(targetDfir);
            var builtPackage = new SharedLibraryBuiltPackage(
                compileSpecification,
                Compiler.TargetName,
                Compiler.GetVersion(),
                NativeMethodType.GetLibraryPathWithWildcardsResolved(sharedLibraryInformation.LibraryPathOrName),
                sharedLibraryInformation.ShouldLibraryBeCopiedOnDeploy,
                targetDfir.GetExternalLibraryEntryPoints(),
                targetDfir.GetCompileMetadata());
            // The package is cached on the compiler before the cache entry is created, because
            // that entry refers to the package only through its token.
            Compiler.AddToBuiltPackagesCache(builtPackage);

            // This signature is built from the specification's name, while the predicted signature
            // uses the root's name; both come from the same fixed recipe.
            var sharedLibraryCompileSignature = CreateCompileSignature(compileSpecification.Name);
            return Tuple.Create(await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(
                CompileState.Complete,
                targetDfir,
                builtPackage.Token,
                compileThreadState),
                sharedLibraryCompileSignature);
        }

        /// <summary>
        /// Gets a PropertyNodeChecker.  For Shared Libraries, this always returns false.
        /// </summary>
        public override PropertyNodeInstanceTypeChecker PropertyNodeChecker
        {
            // The predicate rejects every node, so no property node is ever treated as an instance
            // of this type.
            get { return new PropertyNodeInstanceTypeChecker(node => false); }
        }

        /// <summary>
        /// Every signature has no parameters, shared reentrancy, standard priority and affinity,
        /// and the StdCall convention; only the name varies.
        /// </summary>
        private static CompileSignature CreateCompileSignature(CompilableDefinitionName sharedLibraryName)
        {
            // TFS # 370739, 401413 and 364027 - By forcing the inline subsystem methods, we completely avoid the variable registration,
            // so we don't need to generate a subsystem method and don't need to run algorithm/branch analysis.
            // At this point we're for the simple case of inline everything with 0 dependencies, simplify the case by
            // generating all the required parameters here and forcing some inline options.
            return new CompileSignature(
                sharedLibraryName,
                Enumerable.Empty<CompileSignatureParameter>(),
                Reentrancy.Stateless,
                false, // isRecursive
                false, // isClusterizable
                ThreadAffinity.Standard,
                false, // isPrototypeRequired
                false, // requiresExecutionObjectResource
                ExecutionPriority.Normal,
                System.Runtime.InteropServices.CallingConvention.StdCall);
        }
    }
}

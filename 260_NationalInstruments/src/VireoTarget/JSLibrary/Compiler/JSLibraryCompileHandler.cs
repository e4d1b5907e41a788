/*
 * Compiles a JavaScript library root into a built package and a compile cache entry, and only
 * takes roots whose runtime type is JSLibraryMocPlugin.JSLibraryType. CompileCoreAsync reads the
 * dependency list from the root's non-diagram graph, so that graph must be the
 * JSLibraryDependenciesTextBoxNode that JSLibraryMocPlugin.SetNonDiagramGraph stores; any other
 * node type makes the cast throw. The package is added to the compiler's built-package cache
 * first, and the token it returns links the compile cache entry to that package. No signature is
 * predicted before compiling.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Vireo.Compiler;
using NationalInstruments.VireoTarget.Compiler;
using System.Linq;

namespace NationalInstruments.VireoTarget.JSLibrary.Compiler
{
    /// <summary>
    /// Compile handler to handle Web applications
    /// </summary>
    public class JSLibraryCompileHandler : TargetCompileHandler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="compiler">Vireo target compiler</param>
        /// <param name="scheduledActivityManager"></param>
        public JSLibraryCompileHandler(VireoTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager): base(compiler, scheduledActivityManager)
        {}

        /// <summary>
        /// Creates the built package and the compile cache entry for the library
        /// </summary>
        /// <param name="specAndQName"></param>
        /// <param name="targetDfir"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="progressToken"></param>
        /// <param name="compileThreadState"></param>
        /// <returns></returns>
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(
            CompileSpecification specAndQName,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            // The signature has no parameters and fixed defaults: not yielding, not functional,
            // standard thread affinity, no inlining, normal priority and StdCall. Only the name,
            // declaring type and reentrancy come from the root.
            CompileSignature topSignature = new CompileSignature(
                targetDfir.Name,  // Name
                Enumerable.Empty<CompileSignatureParameter>(),  // Parameters
                DeclaringTypeHelper.GetDeclaringType(targetDfir),    // DeclaringType
                targetDfir.Reentrancy,                           // Reentrancy
                false,                                          // isYielding
                false,                                          // isFunctional
                ThreadAffinity.Standard,                        // ThreadAffinity
                false,                                          // shouldAlwaysInline
                false,                                          // mayWantToInline
                ExecutionPriority.Normal,
                CallingConvention.StdCall);

            // create the built package
            var builtPackage = new JSLibraryBuiltPackage(
                ((JSLibraryDependenciesTextBoxNode) targetDfir.NonDiagramGraph).JSLibraryDependencies, 
                specAndQName, 
                Compiler.TargetName, 
                Enumerable.Empty<CompileSpecification>());

            // The package must be in the cache before the entry is created, because the entry is
            // built from the returned token.
            var packageToken = Compiler.AddToBuiltPackagesCache(builtPackage); 

            // create the compile cache entry
            CompileCacheEntry cacheEntry = await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(
                CompileState.Complete,
                targetDfir,
                packageToken,
                compileThreadState);

            // The cache entry is created in the Complete state, so both results are final when
            // returned.
            return new Tuple<CompileCacheEntry, CompileSignature>(cacheEntry, topSignature);
        }

        /// <inheritdoc/>
        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // JSLibraryMocPlugin assigns this runtime type only when the auto-inject dependencies
            // toggle is on. Roots compiled with the toggle off get NonCompilingType, and this
            // check rejects them.
            return runtimeType == JSLibraryMocPlugin.JSLibraryType;
        }

        /// <inheritdoc/>
        public override bool IsDefaultBuildSpecEager()
        {
            // Every call returns true, whatever the build spec.
            return true;
        }

        /// <inheritdoc/>
        public override CompileSignature PredictCompileSignatureCore(
            DfirRoot targetDfir,
            CompileSignature previousSignature)
        {
            // Null means no predicted signature. The real signature exists only after
            // CompileCoreAsync builds it.
            return null;
        }
    }
}

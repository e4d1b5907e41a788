using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Compiler that performs semantic analysis and produces target DFIR for any MOC.
    /// </summary>
    public interface IAnyMocCompiler
    {
        /// <summary>
        /// Requests semantic analysis of the given locked source file.
        /// </summary>
        void RequestSemanticAnalysis(BaseMocTransformManager mocTransformManager, CompileCancellationToken compileCancellationToken, ProgressToken progressToken, AsyncTaskPriorityToken priority, ILockedSourceFile lockedSourceFile);

        /// <summary>
        /// Invalidates the cache entries for the given name whose modification date changed, filtered by <paramref name="invalidate"/>.
        /// </summary>
        void InvalidateCacheOnModDateChange(CompilableEnvoyName envoyName, Func<CompileSpecification, bool> invalidate);

        /// <summary>
        /// Invalidates the cache entries for the given name whose modification date changed.
        /// </summary>
        void InvalidateCacheOnModDateChange(CompilableEnvoyName envoyName);

        /// <summary>
        /// Requests semantic analysis of the given compile specification if it is needed.
        /// </summary>
        void RequestSemanticAnalysisIfNeeded(CompileSpecification compileSpecification, CompileCancellationToken compileCancellationToken, ProgressToken progressToken, [CallerMemberName] string? callerName = null);

        /// <summary>
        /// Gets the target DFIR for the given compile specification.
        /// </summary>
        Task<DfirRoot> GetTargetDfirAsync(CompileSpecification compileSpecification, CompileCancellationToken compileCancellationToken, ProgressToken progressToken, [CallerMemberName] string? callerName = null);
    }
}

using System.Collections.ObjectModel;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Provides a framework by which to compile and cache target compile results of DfirRoots
    /// targeted toward different compilation contexts, for instance push-and-run (LabVIEW) and
    /// LINX (LabVIEW NXG for SoC and FPGA).
    /// </summary>
    public abstract class TargetCompileHandler
    {
        /// <summary>
        /// Assigned only in the constructor; derived classes reach it through the Compiler
        /// property.
        /// </summary>
        private readonly DelegatingTargetCompiler _compiler;
        private readonly IScheduledActivityManager _scheduledActivityManager;

        /// <summary>
        /// Creates a new instance of TargetCompileHandler.
        /// </summary>
        /// <param name="compiler">Default compiler for target Dfir</param>
        /// <param name="scheduledActivityManager">The scheduledActivityManager in which to run transforms.</param>
        protected TargetCompileHandler(DelegatingTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager)
        {
            _compiler = compiler;
            _scheduledActivityManager = scheduledActivityManager;
        }
        /// <summary>
        /// Protected accessor for the private _compiler field.
        /// </summary>
        protected DelegatingTargetCompiler Compiler
        {
            get { return _compiler; }
        }

        /// <summary>
        /// Protected accessor for the private _scheduledActivityManager field.
        /// </summary>
        protected IScheduledActivityManager ScheduledActivityManager
        {
            get { return _scheduledActivityManager; }
        }


        /// <summary>
        /// Gets whether the compile handler is capable of compiling
        /// <paramref name="runtimeType"/> Dfir.
        /// </summary>
        /// <remarks>
        /// If <paramref name="runtimeType"/> is
        /// DfirRootRuntimeType.NotApplicable, DfirRoots that don't have their
        /// RuntimeType set (DfirRoot.SetRuntimeType) should respond with true.
        /// </remarks>
        /// <param name="runtimeType">
        /// Specifies whether to check whether the handler is capable of compiling
        /// this type of Dfir.
        /// </param>
        /// <returns>
        /// Whether the compiler can compile <paramref name="runtimeType"/> Dfir.
        /// </returns>
        public abstract bool CanHandleThis(DfirRootRuntimeType runtimeType);

        /// <summary>
        /// By default, should the compile service eagerly compile parents for this DFIR root?
        /// </summary>
        /// <returns>Whether the compiler eagerly compiles parents by default or not.</returns>
        public abstract bool IsDefaultBuildSpecEager();

        /// <summary>
        /// Predicts whether the compile signature is expected to change as a result of a
        /// target-specific compile being invoked for the given DfirRoot.
        /// </summary>
        /// <param name="targetDfir">The DfirRoot that is a candidate for a target compile.</param>
        /// <param name="previousSignature">
        /// The baseline compile signature to which to compare. This is typically the
        /// lightweight self compile signature, but can be the same as the target-
        /// specific compile signature when switching between targets or to avoid an
        /// unncessary third iteration of target-specific signatures.
        /// </param>
        /// <returns>
        /// The predicted signature resulting from a target-specific compile.
        /// </returns>
        public abstract CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature);

        /// <summary>
        /// Performs a compilation of the given DfirRoot, returning the calculated
        /// compile signature and results of such a compilation.
        /// </summary>
        /// <param name="compileSpecification">Additional info being passed to the compiler.  Shouldn't include content of <paramref name="targetDfir"/>.</param>
        /// <param name="targetDfir">The DfirRoot to compile.</param>
        /// <param name="cancellationToken">
        /// Token to use, where appropriate, to cancel the progress of the compilation.
        /// </param>
        /// <param name="progressToken">
        /// Token to use, where appropriate, for notification of the progress of the compilation.
        /// </param>
        /// <param name="compileThreadState">The compile thread state to use for the compilation.</param>
        /// <returns>
        /// A tuple containing the new cache entry for this DFIR as well as the signature that was calculated.
        /// </returns>
        public abstract Task<System.Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(
            CompileSpecification compileSpecification,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState);
        #region Protected Helpers
        
        /// <summary>
        /// Reflects any errors that have already been aggregated by the targetDfir and applies those to the DFIR. 
        /// </summary>
        /// <param name="targetDfir">
        /// The DfirRoot the errors will be applied to.
        /// </param>
        /// <param name="cancellationToken">
        /// The token for cancalation 
        /// </param>
        /// <param name="progressToken">
        /// The token for state progression 
        /// </param>
        /// <param name="compileThreadState">
        /// The state of the compilation
        /// </param>
        protected async Task<CompileCacheEntry> ReflectErrorsAndCreateErrorCacheEntryAsync(DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            var errorReflectionTransforms = new Collection<IDfirTransformBase>();
            // Only the error-reflection transforms for the TargetCompile phase are scheduled here.
            ReflectErrorsTransform.AddErrorReflection(errorReflectionTransforms, CompilePhase.TargetCompile);

            // Errors must be reflected onto the DFIR before the cache entry is built, so the error
            // entry sees them.
            await DfirTransformSchedulerHelper.ApplyTransformsAsync(targetDfir.ToEnumerable(),
                errorReflectionTransforms,
                cancellationToken,
                progressToken,
                _scheduledActivityManager);

            // Passing true makes obsolete signatures throw rather than be returned when no other
            // signatures are found.
            return await CreateErrorCacheEntryAsync(targetDfir, cancellationToken, progressToken, compileThreadState, true);
        }

        /// <summary>
        /// Creates a compile cache entry initialized to the error state.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root.</param>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        /// <param name="progressToken">The progress token.</param>
        /// <param name="compileThreadState">The compile thread state.</param>
        /// <param name="throwIfObsoleteSignaturesFound">if false, will return obsolete signatures if no other signatures are found</param>
        /// <returns>A task containing the generated compile cache entry.</returns>
        public virtual Task<CompileCacheEntry> CreateErrorCacheEntryAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState, bool throwIfObsoleteSignaturesFound)
        {
            // By default this delegates to the compiler's handler-agnostic version. Subclasses may
            // override it to add target-specific state.
            return Compiler.CreateCompileHandlerAgnosticErrorCacheEntryAsync(
                dfirRoot, cancellationToken, progressToken, compileThreadState, throwIfObsoleteSignaturesFound);
        }
        #endregion
    }
}

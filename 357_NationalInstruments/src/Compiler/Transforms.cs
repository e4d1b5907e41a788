using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Provides all method for handling all transforms within the compiler.
    /// </summary>
    public abstract class BaseMocTransformManager
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="compileSpecification">The compile spec for this transform manager</param>
        protected BaseMocTransformManager(CompileSpecification compileSpecification)
        {
            CompileSpecification = compileSpecification;
        }

        /// <summary>
        /// Compile specification for this transform manager
        /// </summary>
        public CompileSpecification CompileSpecification { get; }

        /// <summary>
        /// Asynchronously runs the semantic analysis transforms.
        /// </summary>
        /// <param name="compileCancellationToken">Token to request the compile be canceled.</param>
        /// <param name="progressToken">Token to report the progress of the compile.</param>
        /// <returns>
        /// Task
        /// </returns>
        public async Task DoSemanticAnalysisAsync(CompileCancellationToken compileCancellationToken, ProgressToken progressToken)
        {
            // Serializes callers so the phase runs at most once; later callers wait here, then see
            // the completed flag and return.
            using (await _semanticAnalysisLock.WaitForTurnAsync("DoSemanticAnalysisAsync"))
            {
                try
                {
                    CompilerEventSource.Log.CriticalSectionStart(_semanticAnalysisLock.UniqueIdentifier, CompileSpecification, "DoSemanticAnalysisAsync");

                    // Once complete, this returns even if the earlier run was canceled;
                    // CompileToTargetDfirAsync reads the cancellation flag to tell those cases
                    // apart.
                    if (_semanticAnalysisComplete)
                    {
                        return;
                    }

                    if (compileCancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    // On a thread abort the phase is left unmarked, so a later call can run it
                    // again; any other outcome, including cancellation or a thrown exception,
                    // marks it complete.
                    bool threadAbortException = false;
                    var completedWithoutException = false;
                    try
                    {
                        await DoSemanticAnalysisCoreAsync(compileCancellationToken, progressToken);
                        completedWithoutException = true;
                    }
                    catch (ThreadAbortException)
                    {
                        threadAbortException = true;
                    }
                    finally
                    {
                        if (!threadAbortException)
                        {
                            await MarkSemanticAnalysisCompleteAsync(compileCancellationToken);
                        }
                    }
                }
                finally
                {
                    CompilerEventSource.Log.CriticalSectionStop(_semanticAnalysisLock.UniqueIdentifier, CompileSpecification);
                }
            }
        }
        
        /// <summary>
        /// Runs the completion hook and always sets the completed flag, even if the hook throws; a
        /// canceled token also makes the result invalid for the to-target phase.
        /// </summary>
        private async Task MarkSemanticAnalysisCompleteAsync(
            CompileCancellationToken compileCancellationToken)
        {
            try
            {
                SemanticAnalysisComplete(compileCancellationToken);
            }
            catch (OperationCanceledException)
            {
                // Cancellation is not reported as a semantic analysis failure; it propagates to
                // the caller as is.
                throw;
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                await ReportGeneralSemanticAnalysisExceptionAsync(e);

                // The failure is reported before deciding whether to rethrow, so the user sees it
                // either way.
                if (!CompileExceptionHelper.CodeBoundaryPolicyAllowsCatching(e))
                {
                    throw;
                }
            }
            finally
            {
                if (compileCancellationToken.IsCancellationRequested)
                {
                    _invalidDueToCancellation = true;
                }
                _semanticAnalysisComplete = true;
            }
        }

        /// <summary>
        /// Asynchronously runs the to-target-DFIR transforms.
        /// </summary>
        /// <param name="compileCancellationToken">Token to request the compile be canceled.</param>
        /// <param name="progressToken">Token to report the progress of the compile.</param>
        /// <param name="onCancellation">Callback for when compile gets cancelled. Can be null.</param>
        /// <returns>
        /// New DFIR root after transformation.
        /// </returns>
        public async Task<DfirRoot> CompileToTargetDfirAsync(CompileCancellationToken compileCancellationToken, ProgressToken progressToken, Action onCancellation)
        {
            // Checked before taking the lock so a canceled caller never waits behind a running
            // compile.
            if (compileCancellationToken.IsCancellationRequested)
            {
                onCancellation?.Invoke();
                return null;
            }

            using (await _compileLock.WaitForTurnAsync("CompileToTargetDfirAsync"))
            {
                try
                {
                    CompilerEventSource.Log.CriticalSectionStart(_compileLock.UniqueIdentifier, CompileSpecification, "CompileToTargetDfirAsync");

                    // An earlier canceled run leaves results that cannot be reused; every later
                    // call returns null and reports cancellation rather than recompiling.
                    if (_invalidDueToCancellation)
                    {
                        onCancellation?.Invoke();
                        return null;
                    }

                    // Results are cached; a second call returns the same root without running
                    // transforms again.
                    if (_targetDfirPhaseComplete)
                    {
                        return _finishedDfirRoot;
                    }

                    if (compileCancellationToken.IsCancellationRequested)
                    {
                        onCancellation?.Invoke();
                        return null;
                    }

                    bool threadAbortException = false;
                    bool completedWithoutException = false;
                    bool canceled = false;
                    bool cancellationReported = false;
                    try
                    {
                        CompilerEventSource.Log.CompileToTargetDfir(CompileSpecification);
                        // Semantic analysis must finish first; if it has already run, this returns
                        // immediately under its own lock.
                        await DoSemanticAnalysisAsync(compileCancellationToken, progressToken);

                        // Cancellation during semantic analysis invalidates the manager
                        // permanently, not just this call.
                        if (compileCancellationToken.IsCancellationRequested)
                        {
                            _invalidDueToCancellation = true;
                        }

                        if (_invalidDueToCancellation)
                        {
                            cancellationReported = true;
                            onCancellation?.Invoke();
                            return null;
                        }

                        _finishedDfirRoot = await CompileToTargetDfirCoreAsync(compileCancellationToken, progressToken);
                        completedWithoutException = true;
                    }
                    catch (ThreadAbortException)
                    {
                        threadAbortException = true;
                    }
                        finally
                    {
                        if (!threadAbortException)
                        {
                            // The phase is marked complete even when canceled or when the core
                            // throws, so transforms never run twice; a canceled run is also marked
                            // invalid.
                            canceled = compileCancellationToken.IsCancellationRequested;
                            MarkTargetDfirComplete(canceled);
                            if (canceled && !cancellationReported)
                            {
                                onCancellation?.Invoke();
                            }
                        }
                    }

                    if (canceled)
                    {
                        return null;
                    }

                    // The core can return null, for example when no DFIR was generated.
                    if (_finishedDfirRoot != null)
                    {
                        DfirMessageHelper.MarkErrorCategoryChanged(_finishedDfirRoot, TopLevelAllMocCompilerErrorCategory);
                    }

                    return _finishedDfirRoot;
                }
                finally
                {
                    CompilerEventSource.Log.CriticalSectionStop(_compileLock.UniqueIdentifier, CompileSpecification);
                }
            }
        }
        
        /// <summary>
        /// Order matters: flags are set before the hook so an override that throws still leaves the
        /// manager marked complete.
        /// </summary>
        private void MarkTargetDfirComplete(bool wasCompileCanceled)
        {
            _targetDfirPhaseComplete = true;

            if (wasCompileCanceled)
            {
                _invalidDueToCancellation = true;
            }

            ToTargetDfirComplete();
        }

        /// <summary>
        /// Invoked after the semantic analysis phase of the compile is complete.
        /// </summary>
        /// <param name="compileCancellationToken">Cancellation token</param>
        protected virtual void SemanticAnalysisComplete(CompileCancellationToken compileCancellationToken)
        {
        }

        /// <summary>
        /// Invoked after the to target DFIR phase of the compile is complete.
        /// </summary>
        protected virtual void ToTargetDfirComplete()
        {
        }

        /// <summary>
        /// Error category marked as changed on the finished root once the to-target phase succeeds.
        /// </summary>
        internal readonly static string TopLevelAllMocCompilerErrorCategory = "TopLevelAllMocCompiler";

        /// <summary>
        /// Asynchronously runs the semantic analysis transforms.
        /// </summary>
        /// <param name="compileCancellationToken">Token to request the compile be canceled.</param>
        /// <param name="progressToken">Token to report the progress of the compile.</param>
        /// <returns>
        /// Task representing work. Will throw <see cref="OperationCanceledException"/> if <paramref name="compileCancellationToken"/> is cancelled.
        /// </returns>
        protected abstract Task DoSemanticAnalysisCoreAsync(CompileCancellationToken compileCancellationToken, ProgressToken progressToken);

        /// <summary>
        /// Asynchronously runs the to-target-DFIR transforms.
        /// </summary>
        /// <param name="compileCancellationToken">Token to request the compile be canceled.</param>
        /// <param name="progressToken">Token to report the progress of the compile.</param>
        /// <returns>
        /// New DFIR root after transformation.
        /// </returns>
        protected abstract Task<DfirRoot> CompileToTargetDfirCoreAsync(CompileCancellationToken compileCancellationToken, ProgressToken progressToken);

        /// <summary>
        /// Reports the milepost that the compile threw an exception during the Semantic Analysis phase.
        /// </summary>
        /// <param name="exception">The inner exception for the represented thrown exception.</param>
        /// <returns>Task representing work.</returns>
        public abstract Task ReportGeneralSemanticAnalysisExceptionAsync(Exception exception);

        /// <summary>
        /// Set once and never cleared; the manager is single-use per compile.
        /// </summary>
        private bool _semanticAnalysisComplete;
        private DfirRoot _finishedDfirRoot;
        private readonly PriorityCriticalSection _semanticAnalysisLock = new PriorityCriticalSection();
        private readonly PriorityCriticalSection _compileLock = new PriorityCriticalSection();

        private bool _targetDfirPhaseComplete;
        
        /// <summary>
        /// Becomes true if either phase sees cancellation; after that CompileToTargetDfirAsync only
        /// returns null.
        /// </summary>
        private bool _invalidDueToCancellation;
    }

    /// <summary>
    /// Provides all methods for handling all transforms within a MOC based upon DFIR.
    /// </summary>
    public abstract class MocTransformManager : BaseMocTransformManager
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="compileSpecification">Specifics what compile to run.</param>
        /// <param name="dfirRoot">The DFIR root to use.</param>
        protected MocTransformManager(CompileSpecification compileSpecification, DfirRoot dfirRoot)
            : base(compileSpecification)
        {
            DfirRoot = dfirRoot;
        }

        /// <summary>
        /// The DFIR root to use during the compile processes
        /// </summary>
        protected internal DfirRoot DfirRoot { get; private set; }

        /// <summary>
        /// Invoked after the semantic analysis phase of the compile is complete.
        /// </summary>
        /// <param name="compileCancellationToken">cancellation token</param>
        protected override void SemanticAnalysisComplete(CompileCancellationToken compileCancellationToken)
        {
            // Do the runtime front-panel, if any.
            var runtimeFrontPanelProvider = RuntimeFrontPanelCompileHelper.GetRuntimeFrontPanelProvider(DfirRoot);
            // Receives whether the DFIR is broken after semantic analysis, so the runtime front
            // panel is built even for broken code.
            runtimeFrontPanelProvider?.TryCreateRuntimeFrontPanel(
                DfirMessageHelper.CalculateIsBroken(DfirRoot),
                compileCancellationToken);

            DfirReflectionUtilities.GetFirstOrDefaultReflector(DfirRoot)
                ?.OnSemanticAnalysisComplete();
        }
    }

    /// <summary>
    /// Template class for a MOC-specific compile.
    /// </summary>
    public class StandardMocTransformManager : MocTransformManager
    {
        private IEnumerable<IDfirTransformBase> _semanticAnalysisTransforms;
        private IEnumerable<IDfirTransformBase> _toTargetDfirTransforms;
        private IEnumerable<IDfirTransformBase> _builtInSemanticAnalysisTransforms;
        private IEnumerable<IDfirTransformBase> _builtInToTargetDfirTransforms;
        private readonly IScheduledActivityManager _scheduledActivityManager;

        /// <summary>
        /// Constructs a new target Dfir based compile.
        /// </summary>
        /// <param name="compileSpecification">Specifics what compile to run.</param>
        /// <param name="dfirRoot">The DFIR root to use.</param>
        /// <param name="semanticAnalysisTransforms">Custom semantic analysis transforms specific to this compile.</param>
        /// <param name="toTargetDfirTransforms">Custom transforms to run after semantic analysis for this compile.</param>
        public StandardMocTransformManager(
            CompileSpecification compileSpecification,
            DfirRoot dfirRoot,
            IEnumerable<IDfirTransformBase> semanticAnalysisTransforms,
            IEnumerable<IDfirTransformBase> toTargetDfirTransforms,
            IScheduledActivityManager scheduledActivityManager)
            : base(compileSpecification, dfirRoot)
        {
            _semanticAnalysisTransforms = semanticAnalysisTransforms;
            _toTargetDfirTransforms = toTargetDfirTransforms;
            // Built-in transforms run after the custom ones because they are appended with Concat.
            var builtInSemanticAnalysisTransforms = new List<IDfirTransformBase> {new GetSemanticSignaturesTransform(), new ReflectCompileDependenciesTransform(CompilePhase.SemanticAnalysis), new DisableAdaptToDiagramTypeTransform()};
            _builtInSemanticAnalysisTransforms = builtInSemanticAnalysisTransforms;
            var builtInToTargetDfirTransforms = new List<IDfirTransform> {new ReflectCompileDependenciesTransform(CompilePhase.ToTargetDfir) };
            _builtInToTargetDfirTransforms = builtInToTargetDfirTransforms;
            _scheduledActivityManager = scheduledActivityManager;
        }

        /// <summary>
        /// Asynchronously runs the semantic analysis transforms.
        /// </summary>
        /// <param name="compileCancellationToken">Token to request the compile be canceled.</param>
        /// <param name="progressToken">Token to report the progress of the compile.</param>
        /// <returns>
        /// Task
        /// </returns>
        protected override async Task DoSemanticAnalysisCoreAsync(CompileCancellationToken compileCancellationToken, ProgressToken progressToken)
        {
            var scheduler = new DfirTransformScheduler();
            
            try
            {
                compileCancellationToken.ThrowIfCanceled();
                // Custom transforms run first and the built-ins after them.
                await scheduler.DoTransformsAsync(DfirRoot, _semanticAnalysisTransforms.Concat(_builtInSemanticAnalysisTransforms), compileCancellationToken, progressToken, _scheduledActivityManager);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exception)
            {
                CompileHelper.LogException(exception, "Unhandled exception while running semantic analysis transforms on "+ CompileSpecification.Name);
                await ReportGeneralSemanticAnalysisExceptionAsync(exception);

                // When policy allows catching, the exception is swallowed after reporting and the
                // phase counts as complete, with the error left on the root.
                if (!CompileExceptionHelper.CodeBoundaryPolicyAllowsCatching(exception))
                {
                    throw;
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Invoked after the semantic analysis phase of the compile is complete.
        /// </summary>
        protected override void SemanticAnalysisComplete(CompileCancellationToken compileCancellationToken)
        {
            // Transform lists are dropped after use to free memory; running the phase again would
            // fail on null here.
            _semanticAnalysisTransforms = null;
            _builtInSemanticAnalysisTransforms = null;
            base.SemanticAnalysisComplete(compileCancellationToken);
        }

        /// <summary>
        /// Reports a message that specifies the compile threw an exception during front-end/semantic analysis phase.
        /// </summary>
        /// <param name="exception">Th inner exception for the represented thrown exception.</param>
        /// <returns>Task representing work.</returns>
        public override async Task ReportGeneralSemanticAnalysisExceptionAsync(
            Exception exception)
        {
            var rootElement = DfirRoot;
            MocReflector mocReflector = DfirReflectionUtilities.GetFirstOrDefaultReflector(rootElement);
            if (mocReflector != null)
            {
                await mocReflector.ReflectGeneralFrontEndCompileExceptionAsync(exception, rootElement.UnqualifiedProjectItemName);
            }

            CompileHelper.LogException(exception, "Unhandled exception in semantic analysis");
            // The message is set on the root even without a reflector, so the DFIR shows as
            // broken.
            rootElement.SetDfirMessage(GeneralFrontEndCompileUserMessages.CompileException);
        }

        /// <summary>
        /// Asynchronously runs the to-target-DFIR transforms.
        /// </summary>
        /// <param name="compileCancellationToken">Token to request the compile be canceled.</param>
        /// <param name="progressToken">Token to report the progress of the compile.</param>
        /// <returns>
        /// New DFIR root after transformation.
        /// </returns>
        /// <exception cref="OperationCanceledException">Thrown if the compile operation is canceled while executing.</exception>
        protected override async Task<DfirRoot> CompileToTargetDfirCoreAsync(CompileCancellationToken compileCancellationToken, ProgressToken progressToken)
        {
            var scheduler = new DfirTransformScheduler();

            // Transforms are skipped on broken DFIR; the root is returned unchanged with its
            // existing errors.
            if (!DfirRoot.CalculateIsBroken())
            {
                try
                {
                    compileCancellationToken.ThrowIfCanceled();
                    await scheduler.DoTransformsAsync(DfirRoot, _toTargetDfirTransforms.Concat(_builtInToTargetDfirTransforms), compileCancellationToken, progressToken, _scheduledActivityManager);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    CompileHelper.LogException(e, "Unhandled exception while running post semantic analysis transforms");

                    MocReflector mocReflector = DfirReflectionUtilities.GetFirstOrDefaultReflector(DfirRoot);
                    if (mocReflector != null)
                    {
                        await mocReflector.ReflectGeneralFrontEndCompileExceptionAsync(e, DfirRoot.UnqualifiedProjectItemName);
                    }
                    DfirRoot.SetDfirMessage(GeneralFrontEndCompileUserMessages.CompileException);
                }
            }
            else
            {
                // The DFIR is already broken, do nothing
                foreach (var pair in DfirRoot.ListAllNodeUserMessages(false))
                {
                    // Nothing to do here.
                }                
            }

            return DfirRoot;
        }

        /// <summary>
        /// Invoked after the to target DFIR phase of the compile is complete.
        /// </summary>
        protected override void ToTargetDfirComplete()
        {
            // Released after the phase; this manager cannot compile again.
            _toTargetDfirTransforms = null;
            _builtInToTargetDfirTransforms = null;
            base.ToTargetDfirComplete();
        }
    }

    internal sealed class StarterMocTransformManager : BaseMocTransformManager
    {
        readonly ReflectionCancellationToken _reflectionCancellationToken;
        private SemanticAnalysisCustomizationTransforms _semanticAnalysisCustomizationTransforms;
        private ICompilableModel _sourceModel;
        private MocPlugin _mocPlugin;
        private readonly IScheduledActivityManager _scheduledActivityManager;
        private readonly Envoy _sourceEnvoy;
        private MocTransformManager _mocTransformManager;
        /// <summary>
        /// Category used both to clear old front-end errors and to report new ones, so the two must
        /// stay identical.
        /// </summary>
        const string FrontEndCompilerErrorCategory = "NationalInstruments.Compiler.FrontEndGeneralCompilerError";

        public StarterMocTransformManager(
            CompileSpecification compileSpecification,
            ICompilableModel sourceModel,
            Envoy buildSpecSource,
            MocPlugin mocPlugin,
            SemanticAnalysisCustomizationTransforms semanticAnalysisCustomizationTransforms,
            ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager)
            : base(compileSpecification)
        {
            _reflectionCancellationToken = reflectionCancellationToken;
            _sourceModel = sourceModel;
            // Captured now because the source model is released after semantic analysis, but
            // errors are still reported through this envoy.
            _sourceEnvoy = sourceModel.ModelReference;
            _mocPlugin = mocPlugin;
            _scheduledActivityManager = scheduledActivityManager;
            BuildSpecSource = buildSpecSource;
            _semanticAnalysisCustomizationTransforms = semanticAnalysisCustomizationTransforms;
        }

        private Envoy BuildSpecSource
        {
            get;
            set;
        }

        private Element BuildSpecSourceElement => BuildSpecSource?.ReferenceElement;

        protected override async Task DoSemanticAnalysisCoreAsync(CompileCancellationToken compileCancellationToken, ProgressToken progressToken)
        {
            compileCancellationToken.ThrowIfCanceled();

            // Clear out any source model compile messages produced the last time this code ran. Don't bother if we've already been cancelled
            // because if we're here, it means someone swapped in a new TDM.
            if (!_reflectionCancellationToken.IsCancellationRequested)
            {
                if (_scheduledActivityManager.IsUIThread)
                {
                    // On the UI thread the messages are cleared directly; otherwise the clear is
                    // marshaled to the UI thread below.
                    _sourceModel.MessageScope.AllMessages.ClearByCategory(FrontEndCompilerErrorCategory, BuildSpecSourceElement);    
                }
                else
                {
                    try
                    {
                        var priority = AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority;
                        if (BuildSpecSource != null)
                        {
                            // Runs the clear at the higher of the build spec's worker priority and
                            // the current priority.
                            priority = AsyncTaskPriorityHelpers.MaxPriority(BuildSpecSource.AssociatedWorkerPriority, priority);
                        }
                        await CompilerAsyncHelpers.StarveWhileActiveHighPriorityAsync(compileCancellationToken, CompileSpecification,
                            nameof(DoSemanticAnalysisCoreAsync));
                        compileCancellationToken.ThrowIfCanceled();
                        await _scheduledActivityManager.RunActivityAsync(new AsyncActionInUIActivity(() =>
                        {
                            if (!_reflectionCancellationToken.IsCancellationRequested)
                            {
                                // Messages are cleared only while the message target is still
                                // rooted in a model.
                                if (_sourceModel.TopLevelMessageTarget.Rooted)
                                {
                                    _sourceModel.MessageScope.AllMessages.ClearByCategory(FrontEndCompilerErrorCategory, BuildSpecSourceElement);
                                }
                            }
                        }, priority, "Clear Source Model Messages"));   
                    }
                    catch (InvalidOperationException)
                    {
                        //Swallow exception if the ScheduledActivityManager has already shutdown, as the values to be cleared are also gone
                        return;
                    }
                }
            }
            
            compileCancellationToken.ThrowIfCanceled();

            // The read lock covers only DFIR generation; it is released before semantic analysis
            // runs.
            IDisposable readLock = _sourceModel.AcquireReadLock();
            Exception frontEndCompileExceptionCaught = null;
            try
            {
                compileCancellationToken.ThrowIfCanceled();
                CompilerEventSource.Log.GenerateSourceDfir(CompileSpecification);
                _mocTransformManager =
                    _mocPlugin.GenerateMocTransformManagerAndSourceDfir(new DfirCreationArguments(
                        CompileSpecification,
                        _sourceModel,
                        BuildSpecSource,
                        _reflectionCancellationToken,
                        _semanticAnalysisCustomizationTransforms.PreBuildTransform,
                        compileCancellationToken));

                // Assert no exception occur in class prototype generation, see DE10051
                new SanityCheckTypeDefinitionDependenciesTransform().Execute(_mocTransformManager.DfirRoot, compileCancellationToken);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exception)
            {
                CompileHelper.LogException(exception, _sourceModel.Name.ToString());
                frontEndCompileExceptionCaught = exception;
                if (!CompileExceptionHelper.CodeBoundaryPolicyAllowsCatching(exception))
                {
                    // Release the read lock so we don't deadlock when we get back on the main thread to report
                    // the error
                    readLock.Dispose();
                    // Nulling the lock stops the finally block from disposing it a second time.
                    readLock = null;

                    await ReportGeneralFrontEndExceptionOnUIAsync(exception);
                    throw;
                }
            }
            finally
            {
                readLock?.Dispose();
            }

            // This will only not be null when generating the dfir threw and we caught it before re-throwing, per above.
            if ((frontEndCompileExceptionCaught != null) || (_mocTransformManager == null))
            {
                await ReportGeneralFrontEndExceptionOnUIAsync(frontEndCompileExceptionCaught);
                return;
            }
            
            compileCancellationToken.ThrowIfCanceled();
            // Do optional pre-SA xform
            _semanticAnalysisCustomizationTransforms.PreSemanticAnalysisTransform?.Execute(_mocTransformManager.DfirRoot, compileCancellationToken);

            // Custom pre- and post-transforms bracket the inner manager's semantic analysis.
            await _mocTransformManager.DoSemanticAnalysisAsync(compileCancellationToken, progressToken);

            compileCancellationToken.ThrowIfCanceled();

            // Do optional post-SA xform
            _semanticAnalysisCustomizationTransforms.PostSemanticAnalysisTransform?.Execute(_mocTransformManager.DfirRoot, compileCancellationToken);
        }

        private async Task ReportGeneralFrontEndExceptionOnUIAsync(Exception frontEndException)
        {            
            if (!_reflectionCancellationToken.IsCancellationRequested)
            {
                if (_scheduledActivityManager.IsUIThread)
                {
                    ReportGeneralFrontEndException(frontEndException, FrontEndCompilerErrorCategory);
                }
                else
                {
                    try
                    {
                        await CompilerAsyncHelpers.StarveWhileActiveHighPriorityAsync(_reflectionCancellationToken, CompileSpecification,
                            nameof(ReportGeneralFrontEndExceptionOnUIAsync));

                        await _scheduledActivityManager.RunActivityAsync(new AsyncActionInUIActivity(
                            () => ReportGeneralFrontEndException(frontEndException, FrontEndCompilerErrorCategory),
                            AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, "Report General Front End Exception"));
                    }
                    catch (InvalidOperationException) { }
                }
            }
        }

        public override async Task ReportGeneralSemanticAnalysisExceptionAsync(Exception exception)
        {
            // Before DFIR exists there is no inner manager, so the error is reported on the UI
            // thread against the source envoy.
            if (_mocTransformManager != null)
            {
                await _mocTransformManager.ReportGeneralSemanticAnalysisExceptionAsync(exception);
            }
            else
            {
                await _scheduledActivityManager.ContinueOnUI(nameof(ReportGeneralSemanticAnalysisExceptionAsync));
                ReportGeneralFrontEndException(exception, FrontEndCompilerErrorCategory);
            }
        }
        
        void ReportGeneralFrontEndException(Exception frontEndException, string frontEndCompilerErrorCategory)
        {
            // A canceled reflection means a newer compile owns the messages, so nothing is
            // reported.
            if (_reflectionCancellationToken.IsCancellationRequested)
                return;
            var errorMessage = string.Format(CultureInfo.CurrentCulture,
                Resources.LocalizedStrings.StarterMocTransformManager_SemanticAnalysisFailedMessageFormat,
                PublicResources.NationalInstruments);
            if (frontEndException != null)
            {
                // Exception details are appended only when an exception exists; a null one gives
                // just the generic text.
                errorMessage += " " + MocReflector.CreateExceptionMessage(frontEndException);
            }
            this._sourceEnvoy.ReportMessage(MessageSeverity.Error, frontEndCompilerErrorCategory, BuildSpecSourceElement,
                MessageDescriptor.Empty, errorMessage);
            // The compiler service is told that semantic analysis ended because of an error.
            _sourceEnvoy.QueryService<CompilerService>().FirstOrDefault()?.SetSemanticAnalysisCompleteBecauseOfError(false, true, CompileSpecification);
        }

        protected override async Task<DfirRoot> CompileToTargetDfirCoreAsync(CompileCancellationToken compileCancellationToken, ProgressToken progressToken)
        {
            // Null when DFIR generation failed; the inner manager runs its own semantic analysis
            // check and cancellation handling.
            return _mocTransformManager == null ? null : await _mocTransformManager.CompileToTargetDfirAsync(compileCancellationToken, progressToken, null);
        }

        protected override void SemanticAnalysisComplete(CompileCancellationToken compileCancellationToken)
        {
            // Drops source references once analysis is done; the envoy kept in _sourceEnvoy still
            // allows error reports later.
            _sourceModel = null;
            _mocPlugin = null;
            _semanticAnalysisCustomizationTransforms = default(SemanticAnalysisCustomizationTransforms);
            BuildSpecSource = null;
        }

        protected override void ToTargetDfirComplete()
        {
            _mocTransformManager = null;
        }
    }
}
